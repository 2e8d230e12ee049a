using BestHTTP.SignalR.Messages;

namespace BestHTTP.SignalR.Hubs
{
    /// <summary>
    /// Implementations must track sent ids so HasSentMessageId can answer for any message this hub
    /// sent, and OnMessage must accept an 'H' field that is a string, bool or number.
    /// </summary>
    public interface IHub
    {
        /// <summary>
        /// The <see cref="Connection"/> instance that the hub sends and receives message on.
        /// </summary>
        Connection Connection { get; set; }

        /// <summary>
        /// Send a ClientMessage.
        /// </summary>
        bool Call(ClientMessage msg);

        /// <summary>
        /// It will return true if the hub already sent a message with id.
        /// </summary>
        bool HasSentMessageId(ulong id);

        /// <summary>
        /// Stops the hub, it no more listens for server side method calls and removes itself from Connection's hub listener list.
        /// </summary>
        void Close();

        /// <summary>
        /// Will called when a method coming from the server.
        /// </summary>
        void OnMethod(MethodCallMessage msg);

        /// <summary>
        /// It will be called on every message that has a 'H' field ('H' can be string, bool or numeric value).
        /// </summary>
        void OnMessage(IServerMessage msg);
    }
}
