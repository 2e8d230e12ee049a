using BestHTTP.SignalR.Authentication;

namespace BestHTTP.SignalR.Authentication
{
    /// <summary>
    /// Both events hand back the provider, so one handler can serve several providers.
    /// </summary>
    public delegate void OnAuthenticationSuccededDelegate(IAuthenticationProvider provider);
    public delegate void OnAuthenticationFailedDelegate(IAuthenticationProvider provider, string reason);

    /// <summary>
    /// When IsPreAuthRequired is true, a provider that never raises OnAuthenticationSucceded leaves
    /// the hub unconnected.
    /// </summary>
    public interface IAuthenticationProvider
    {
        /// <summary>
        /// If true, the authentication provider needs to be finished authenticating (<see cref="OnAuthenticationSucceded"/> is called) before connecting and/or authorizing thehub.
        /// </summary>
        bool IsPreAuthRequired { get; }

        /// <summary>
        /// Called by <see cref="Connection"/> to start the authentication process.
        /// </summary>
        void StartAuthentication();

        /// <summary>
        /// Called by <see cref="Connection"/> before sending any requests.
        /// </summary>
		void PrepareRequest(BestHTTP.HTTPRequest request, RequestTypes type);

        /// <summary>
        /// Event to signal the Connection that the authentication was successful.
        /// </summary>
        event OnAuthenticationSuccededDelegate OnAuthenticationSucceded;

        /// <summary>
        /// Event to signal the Connection that the authentication was unsuccessful.
        /// </summary>
        event OnAuthenticationFailedDelegate OnAuthenticationFailed;
    }
}
