/// <summary>
/// Declares enums for character kinds, crosshairs, effects, zombie node actions and zombie
/// movement; only the crosshair and movement enums set explicit values.
/// </summary>
public enum TypeCharacter
{
    Player, Sniper, Shotgun, Assault, Machine, NormalBoss, Boss, Drone, Crab, ObjectDestroy, Healer, Zombie
}

public enum TypeCrossHair
{
    Normal = 1, Sniper = 2,
}

public enum F3DFXType
{
    Vulcan, SoloGun, Sniper, ShotGun, Seeker, RailGun, PlasmaGun, PlasmaBeam, PlasmaBeamHeavy,
    LightningGun, FlameRed, LaserImpulse
}

public enum TypeActionNodeZombie
{
    CLIMB,
    CLIMB_FAST,
    CREEP,
    JUMP,
    DROP,
    ATTACK,
    JUMP_OUT
}

public enum TypeZombieMove
{
    /// <summary>
    /// NONE is -1, so a zero TypeZombieMove is CREEP.
    /// </summary>
    NONE = -1,
    CREEP = 0,
    WALK = 1,
    Walk_Fast = 2,
    RUN = 3,
}
