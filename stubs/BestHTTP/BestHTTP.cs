// Stand-in for the BestHTTP library: only the types its files in src/BestHTTP name in delegates
// and interfaces; nothing calls a member, so they are empty. Not the library.
namespace BestHTTP
{
    public class HTTPRequest
    {
    }

    public class HTTPResponse
    {
    }

    public class ConnectionBase
    {
    }
}

namespace BestHTTP.ServerSentEvents
{
    public class EventSource
    {
    }

    public class Message
    {
    }
}

namespace BestHTTP.SignalR
{
    public class Connection
    {
    }
}

namespace BestHTTP.SignalR.Hubs
{
    public class Hub
    {
    }
}

namespace BestHTTP.SignalR.Messages
{
    public interface IServerMessage
    {
    }

    public class ClientMessage
    {
    }

    public class MethodCallMessage : IServerMessage
    {
    }

    public class ResultMessage : IServerMessage
    {
    }

    public class FailureMessage : IServerMessage
    {
    }

    public class ProgressMessage : IServerMessage
    {
    }
}
