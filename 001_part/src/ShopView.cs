public class ShopView : View
{
}
