/*
 * Lets a collection notify subscribers of changes through a single CollectionChanged event.
 */
namespace PlatformSupport.Collections.Specialized
{
	public interface INotifyCollectionChanged
	{
		event PlatformSupport.Collections.Specialized.NotifyCollectionChangedEventHandler CollectionChanged;
	}
}
