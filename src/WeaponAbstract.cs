using PathologicalGames;
using UnityEngine;

/// <summary>
/// A gun in the player's hands: its camera, muzzle, accuracy and crosshair, and the action that
/// fires it.
/// </summary>
public class WeaponAbstract : MonoBehaviour
{
    public Camera mainCamera;
    public Transform projectileSpawnSpot;
    public Transform bulletPrefab;
    public Transform[] impactPrefabs;
    public X15Gun gunData;
    public float currentAccuracy;
    public float accuracyViewportDrop;
    public float currentCrosshairSize;
    public bool isOnZoomMode;
    public WeaponActionInterface ialgorithm;

    public void SetActionAlgorithm(WeaponActionInterface algorithm)
    {
        ialgorithm = algorithm;
    }

    /// <summary>
    /// Takes the gun's stats.
    /// </summary>
    public virtual void StartWeapon(X15Gun data)
    {
        gunData = data;
        currentAccuracy = data.accuracy;
        accuracyViewportDrop = data.accuracyViewportDrop;
        currentCrosshairSize = data.crosshairSize;
        UpdateCrosshair();
    }

    public virtual void UpdateCrosshair(bool isTarget = false)
    {
    }

    public virtual void FireHandle()
    {
        UpdateCrosshair();
    }

    /// <summary>
    /// Spawns the impact of that type (impactPrefabs is indexed by ImpactType) at the hit point,
    /// facing back along the shot.
    /// </summary>
    public void PlayImpact(ImpactType type, Vector3 point, Vector3 forward, Transform hitTransform)
    {
        PoolManager.Pools["PoolBulletPlayer"].Spawn(impactPrefabs[(int)type], point, Quaternion.LookRotation(-forward));
    }
}
