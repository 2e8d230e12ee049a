/*
 * Handler signature for collection-change events: the raising object plus the change's event
 * arguments.
 */
namespace PlatformSupport.Collections.Specialized
{
	public delegate void NotifyCollectionChangedEventHandler(object sender, PlatformSupport.Collections.Specialized.NotifyCollectionChangedEventArgs e);
}
