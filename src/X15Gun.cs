using System;

/// <summary>
/// A gun's stats: damage by what the bullet hits, critical rate, force, bullet speed, accuracy and
/// crosshair size.
/// </summary>
[Serializable]
public class X15Gun
{
    public int headDamage;
    public int bodyDamage;
    public int headCritDamage;
    public int bodyCritDamage;
    public int vehicleDamage;
    public int coverDamage;
    public int vehicleCritDamage;
    public int coverCritDamage;
    public float critRate;
    public float force = 3000;
    public float bulletSpeed = 100;
    public float accuracy = 100;
    public float accuracyViewportDrop;
    public float crosshairSize = 64;
}
