using System;
using System.Collections.Generic;


namespace BestHTTP
{
	internal delegate void HTTPConnectionRecycledDelegate(ConnectionBase conn);

	/// <summary>
	/// The original request is passed so one handler can serve many requests.
	/// </summary>
	public delegate void OnRequestFinishedDelegate(HTTPRequest originalRequest, HTTPResponse response);
	/// <summary>
	/// The bool result is the handler's decision about this redirect.
	/// </summary>
	public delegate bool OnBeforeRedirectionDelegate(HTTPRequest originalRequest, HTTPResponse response, Uri redirectUri);
	public delegate void OnBeforeHeaderSendDelegate(HTTPRequest req);

	/// <summary>
	/// Progress counts are long, so sizes beyond int.MaxValue (about 2 GB) fit without overflow.
	/// </summary>
	public delegate void OnDownloadProgressDelegate(HTTPRequest originalRequest, long downloaded, long downloadLength);
	public delegate void OnUploadProgressDelegate(HTTPRequest originalRequest, long uploaded, long uploadLength);

	public delegate void OnHeaderEnumerationDelegate(string header, List<string> values);

	/// <summary>
	/// Possible HTTP Methods.
	/// </summary>
	public enum HTTPMethods : byte
	{
		/// <summary>
		/// The GET method.
		/// </summary>
		Get,
		/// <summary>
		/// The HEAD method.
		/// </summary>
		Head,
		/// <summary>
		/// The POST method.
		/// </summary>
		Post,
		/// <summary>
		/// The PUT method.
		/// </summary>
		Put,
		/// <summary>
		/// The DELETE method.
		/// </summary>
		Delete,
		/// <summary>
		/// The PATCH method.
		/// </summary>
		Patch,
		/// <summary>
		/// The MERGE method
		/// </summary>
		Merge,
		/// <summary>
		/// The OPTIONS method.
		/// </summary>
		Options
	}

	public enum HTTPRequestStates
	{
		/// <summary>
		/// Initial state of HTTPRequests.
		/// </summary>
		Initial,
		/// <summary>
		/// Set by a HTTPManager a request first time.
		/// </summary>
		Queued,
		/// <summary>
		/// The request is being processed.
		/// </summary>
		Processing,
		/// <summary>
		/// Request finished. The result is an error or a successful download, use HTTPResponse's property to determine is it an error or not.
		/// </summary>
		Finished,
		/// <summary>
		/// Internal error while processing the request.
		/// </summary>
		Error,
		/// <summary>
		/// Will be set if the request is cancelled.
		/// </summary>
		Aborted,
		/// <summary>
		/// Set by the plugin to know it a request is timed out.
		/// </summary>
		ConnectionTimedOut,
		/// <summary>
		/// Time out is handled internally by the request.
		/// </summary>
		TimedOut
	}

	/// <summary>
	/// Unknown is 0, so an unset value means no protocol has been chosen.
	/// </summary>
	public enum SupportedProtocols
	{
		Unknown,
		HTTP,
		WebSocket,
		ServerSentEvents
	}

	/// <summary>
	/// Internal interface to abstract web socket, server sent events and other protocols.
	/// </summary>
	public interface IProtocol
	{
		bool IsClosed { get; }

		void HandleEvents();
	}

	/// <summary>
	/// None is 0, the default, meaning no retry is pending.
	/// </summary>
	internal enum RetryCauses
	{
		None,
		Reconnect,
		Authenticate,
		ProxyAuthenticate
	}

	/// <summary>
	/// Values are implicit and ordered; inserting one renumbers every state after it.
	/// </summary>
	internal enum HTTPConnectionStates
	{
		Initial,
		Processing,
		Redirected,
		Upgraded,
		WaitForProtocolShutdown,

		WaitForRecycle,
		Free,
		AbortRequested,
		TimedOut,
		Closed
	}
}
