/// <summary>
/// Holds one instance of T, created by the static field initializer.
/// </summary>
public class Singleton<T> where T : class, new()
{
    private static readonly T singleton = new T ();
    public static T instance
    {
        get
        {
            return singleton;
        }
    }
}
