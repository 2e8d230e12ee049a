using System;

using BestHTTP.SignalR.Hubs;
using BestHTTP.SignalR.Messages;

namespace BestHTTP.SignalR.Hubs
{
    /// <summary>
    /// Legacy version of the OnMethodCallCallbackDelegate's signature.
    /// </summary>
    public delegate void OnMethodCallDelegate(Hub hub, string method, params object[] args);

    /// <summary>
    /// This delegate signature represents a method call in a nicer form, where you can access to every parts of the call.
    /// </summary>
    public delegate void OnMethodCallCallbackDelegate(Hub hub, MethodCallMessage methodCall);

    /// <summary>
    /// This delegate signature represents a result message sent by the server as a result of a method call.
    /// </summary>
    public delegate void OnMethodResultDelegate(Hub hub, ClientMessage originalMessage, ResultMessage result);

    /// <summary>
    /// This delegate signature represents a failure message sent by the server as a result of an error during a call.
    /// </summary>
    public delegate void OnMethodFailedDelegate(Hub hub, ClientMessage originalMessage, FailureMessage error);

    /// <summary>
    /// This delegate signature represents a progress message sent by the server if the method's return value is an IObservable<T>, and it is already subscribed to.
    /// </summary>
    public delegate void OnMethodProgressDelegate(Hub hub, ClientMessage originialMessage, ProgressMessage progress);
}
