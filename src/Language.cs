/// <summary>
/// Lists four languages numbered 1 to 4, so zero matches none.
/// </summary>
public enum Language
{
    Vietnam = 1,
    English = 2,
    Chiness_S = 3,
    Chiness_T = 4,
}
