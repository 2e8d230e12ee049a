/// <summary>
/// Lists effect target kinds; None is the zero value.
/// </summary>
public enum TypeTargetEffect
{
    None, Cover_Metal, Cover_Dirt, Cover_Wood, Character
}
