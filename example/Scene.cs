// The scene: the objects and references a scene file of the game would hold. Each part of the
// game adds its objects in its own file.
public static partial class Scene
{
    /// <summary>Builds every part's objects, in the order the parts came into the build.</summary>
    public static void Build()
    {
        BuildBridge();
        BuildTower();
        BuildWidgets();
        BuildPools();
        BuildZombie();
        BuildWeapon();
    }

    static partial void BuildBridge();
    static partial void BuildTower();
    static partial void BuildWidgets();
    static partial void BuildPools();
    static partial void BuildZombie();
    static partial void BuildWeapon();
}
