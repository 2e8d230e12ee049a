/*
 * Builds a first-person shooting setup: a camera at eye height with a child collider tagged
 * Player, and an assault weapon firing pooled bullets from a spawn spot. It adds one impact prefab
 * for each impact type, a HUD crosshair, and two targets ahead of the player. StartWeapon comes
 * after the camera, spawn spot, bullet and impacts are assigned, and it receives the gun's damage
 * and accuracy numbers.
 */
using UnityEngine;
using UnityEngine.UI;

public static partial class Scene
{
    /// <summary>The player's camera with its own collider, the assault weapon with its bullet and
    /// impacts in PoolBulletPlayer, the crosshair, a cover and a patch of dirt.</summary>
    static partial void BuildWeapon()
    {
        var eye = new GameObject("PlayerCamera");
        eye.transform.position = new Vector3(0, 1.3f, 0);
        var player = Child<SphereCollider>(eye.transform, "Player");
        player.gameObject.tag = "Player";

        var bullet = EngineHost.Prefab("Weapon/Bullet", () =>
        {
            var go = new GameObject("Bullet");
            go.AddComponent<Rigidbody>();
            go.AddComponent<BulletPlayer>();
            return go;
        });

        var weapon = new GameObject("Weapon").AddComponent<AssaultWeapon>();
        weapon.mainCamera = eye.AddComponent<Camera>();
        weapon.projectileSpawnSpot = Child<Transform>(eye.transform, "SpawnSpot");
        // With the eye at (0, 1.3, 0) and no rotation, the spawn spot sits at world (0, 1.2, 0.6),
        // just below and ahead of the eye.
        weapon.projectileSpawnSpot.localPosition = new Vector3(0, -0.1f, 0.6f);
        weapon.bulletPrefab = bullet.transform;
        // The array is sized 4 and indexed by each ImpactType's integer value, so the enum's
        // values must lie in 0 to 3.
        weapon.impactPrefabs = new Transform[4];
        foreach (ImpactType type in System.Enum.GetValues(typeof(ImpactType)))
        {
            weapon.impactPrefabs[(int)type] = EngineHost.Prefab("Weapon/" + type, () =>
            {
                var go = new GameObject(type.ToString());
                var effect = go.AddComponent<BulletImpactEffect>();
                effect.emits = new[] { go.AddComponent<ParticleSystem>() };
                effect.time = 0.5f;
                return go;
            }).transform;
        }

        var hud = new GameObject("InGameUI").AddComponent<InGameUI>();
        hud.crosshair = Child<RectTransform>(hud.transform, "Crosshair");
        hud.crosshairImage = hud.crosshair.gameObject.AddComponent<Image>();

        weapon.StartWeapon(new X15Gun
        {
            headDamage = 60, bodyDamage = 25, vehicleDamage = 30, coverDamage = 40,
            accuracy = 100, accuracyViewportDrop = 0.1f, crosshairSize = 64,
        });

        // Both targets stand 12 ahead at eye height and are told apart by tag. Only the cover gets
        // a component that loses hit points when damaged.
        Target("Cover", new Vector3(4, 1.3f, 12)).AddComponent<CoverObjectOndamage>();
        Target("Dirt", new Vector3(-4, 1.3f, 12));
    }

    static GameObject Target(string tag, Vector3 position)
    {
        var go = new GameObject(tag);
        go.tag = tag;
        go.transform.position = position;
        go.AddComponent<SphereCollider>().radius = 1;
        return go;
    }
}
