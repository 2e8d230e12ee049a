/// <summary>
/// Declares boss weapon kinds for cannon and laser bosses, numbered from 1.
/// </summary>
public enum GunTypeBossCanon
  {
  ASSAULT = 1, CANON = 2
}

public enum GunTypeBossLazer
{
    LAZER = 1,THROW = 2,CALL = 3
}
