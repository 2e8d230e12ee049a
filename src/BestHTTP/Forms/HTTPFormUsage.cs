namespace BestHTTP.Forms
{
	/// <summary>
	/// Determines how BestHTTP will handle the HTTPRequest's Fields, <see cref="BestHTTP.HTTPRequest.FormUsage" />.
	/// </summary>
	public enum HTTPFormUsage
	{
		/// <summary>
		/// It will automatically determine the form's type. If it doesn't contain any binary data field it fill be UrlEncoded, and Multipart otherwise.
		/// </summary>
		Automatic,

		/// <summary>
		/// URL Encoded form (application/x-www-form-urlencoded). The easiest form type, the fields are separated with an ampersand ('&') and key-value are separated by equal sign ('='). It doesn't support binary data.
		/// </summary>
		UrlEncoded,

		/// <summary>
		/// Multipart form (multipart/form-data). All datas are send as distinct pieces of data. It's somehow binary.
		/// </summary>
		Multipart,

		/// <summary>
		/// It simply sends the HTTPRequest.RawData to the server. If no RawData set Fields are sent in UrlEncoded form.
		/// </summary>
		RawJSon,

		/// <summary>
		/// It will assemble a WWWForm and send it in HTTPRequest.RawData. Fallback to UrlEncoded if HTTPRequest is not a POST request!
		/// </summary>
		Unity
	}
}
