// Stand-in for the HTTP library's PlatformSupport collections: the event arguments type its
// NotifyCollectionChangedEventHandler names; nothing reads a member. Not the library.
using System;

namespace PlatformSupport.Collections.Specialized
{
    public class NotifyCollectionChangedEventArgs : EventArgs
    {
    }
}
