/*
 * Holds an achievement identifier as a compile-time string constant that other code refers to by
 * name.
 */
namespace Rescue
{
	public static class GPGSIds
	{
		public const string achievement_welcome = "YOUR_ACHIEVEMENT_ID";
	}
}
