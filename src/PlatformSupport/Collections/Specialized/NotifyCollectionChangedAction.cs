/*
 * Names the kinds of change that a collection-changed event reports, numbered zero to four.
 */
namespace PlatformSupport.Collections.Specialized
{
	public enum NotifyCollectionChangedAction
	{
		Add = 0,
		Remove = 1,
		Replace = 2,
		Move = 3,
		Reset = 4
	}
}
