namespace BestHTTP.SignalR
{
    /// <summary>
    /// Specifies the protocol level message type of a <see cref="Message"/> instance.
    /// </summary>
    public enum MessageTypes
    {
        /// <summary>
        /// The message is used to keep the connection alive.
        /// </summary>
        KeepAlive,

        /// <summary>
        /// The message { ["G"]: invocationId, ["M"]: nethodName, ["A"]: [args], ["S"]: stateChanges } is sent by the server.
        /// </summary>
        Data,

        /// <summary>
        /// The message [{ messages }, { stateChanges }] is sent by the server.
        /// </summary>
        Multiple,

        /// <summary>
        /// The message is the previously sent request's result.
        /// </summary>
        Result,

        /// <summary>
        /// The message is the previously sent request's failure info.
        /// </summary>
        Failure,

        /// <summary>
        /// The message is a method call.
        /// </summary>
        MethodCall,

        /// <summary>
        /// The message is a progress report.
        /// </summary>
        Progress
    }
}
