/// <summary>
/// A main UI screen that MainUIControl finds by this class name; it keeps every View default.
/// </summary>
public class ShopView : View
{
}
