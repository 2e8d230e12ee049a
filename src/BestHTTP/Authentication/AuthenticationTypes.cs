namespace BestHTTP.Authentication
{
	/// <summary>
	/// Supported Authentication types.
	/// <see cref="http://tools.ietf.org/html/rfc2617"/>
	/// </summary>
	public enum AuthenticationTypes
	{
		/// <summary>
		/// An unknown authentication type. It indicates an error while parsing the credentials.
		/// </summary>
		Unknown,
		/// <summary>
		/// Basic authentication type.
		/// </summary>
		Basic,
		/// <summary>
		/// Digest authentication type.
		/// </summary>
		Digest
	}
}
