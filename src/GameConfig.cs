public class GameConfig
{
    /// <summary>
    /// The chance that a zombie that can wear a noel hat wears one.
    /// </summary>
    public static float rateCreatehatNoel = 0.1f;
}
