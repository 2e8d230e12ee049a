namespace BestHTTP.SignalR
{
    /// <summary>
    /// Indicates the current state of a <see cref="Connection"/> instance.
    /// </summary>
    public enum ConnectionStates
    {
        /// <summary>
        /// The initial state.
        /// </summary>
        Initial,

        /// <summary>
        /// The connection sent an authentication request to the server and waits for it's success or failure.
        /// </summary>
        Authenticating,

        /// <summary>
        /// The connection sent the negotiation request and waits for it's response.
        /// </summary>
        Negotiating,

        /// <summary>
        /// The connection is trying to connect with the selected transport(s).
        /// </summary>
        Connecting,

        /// <summary>
        /// The connection successfully connected and opened with the given transport.
        /// </summary>
        Connected,

        /// <summary>
        /// The connection has reconnecting with the server.
        /// </summary>
        Reconnecting,

        /// <summary>
        /// The connection is closed and won't send or receive more messages.
        /// </summary>
        Closed
    }

	/// <summary>
	/// Internal states for a transport.
	/// </summary>
	public enum TransportStates
	{
		/// <summary>
		/// Closing precedes Closed, giving a distinct state while shutdown is in progress.
		/// </summary>
		Initial,
		Connecting,
		Reconnecting,
		Starting,
		Started,
		Closing,
		Closed
	}

	/// <summary>
	/// Indeitifies the type of a request.
	/// </summary>
	public enum RequestTypes
	{
		/// <summary>
		/// Passed to PrepareRequest and OnPrepareRequestDelegate so handlers can treat each request
		/// kind differently.
		/// </summary>
		Negotiate,
		Connect,
		Start,
		Poll,
		Send,
		Reconnect,
		Abort,
		Ping
	}

	/// <summary>
	/// Supported SignalR Hubs protocol version.
	/// </summary>
	public enum ProtocolVersions : byte
	{
		/// <summary>
		/// Explicit byte values 0 to 2 follow the minor protocol version; keep them fixed.
		/// </summary>
		Protocol_2_0 = 0x00,
		Protocol_2_1 = 0x01,
		Protocol_2_2 = 0x02
	}

	/// <summary>
	/// Transfer mode used for the connection.
	/// </summary>
	public enum TransportTypes
	{
		/// <summary>
		/// Implicit values: WebSocket is 0, the default for an unset TransportTypes field.
		/// </summary>
		WebSocket,
		ServerSentEvents,
		LongPoll
	}
}
