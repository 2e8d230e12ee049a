/*
 * Builds two straight waypoint paths along z, a placeholder zombie model prefab and a zombie
 * prefab. It then spawns one zombie and sets it up with a wave and a stats record. The wave walks
 * PathZombie, climbs an obstacle between its waypoints 2 and 4, and lists PathNav to follow from
 * the end. PathZombie ends at z 12 where PathNav starts. The game manager's current mission is set
 * to MissionTower row 3 before the zombie's Settup runs.
 */
using System.Collections.Generic;
using Candlelight.Physics;
using SWS;
using UnityEngine;
using UnityEngine.AI;

public static partial class Scene
{
    /// <summary>The zombie's paths, its placeholder model and its prefab, and one zombie set up
    /// with a wave and a zombie record the way the game's spawner would.</summary>
    static partial void BuildZombie()
    {
        // Waypoints fall from z 30 to z 12, so the zombie walks toward the player camera at the
        // origin.
        Path("PathZombie", 30, 26, 25, 24, 20, 12);
        Path("PathNav", 12, 8, 4);

        // Art is not here: a blank model with the bones, ragdoll parts and colliders the code finds.
        EngineHost.Prefab("Enemy/Zombies/Model/Zombie_1", () =>
        {
            var model = new GameObject("Zombie_1");
            model.AddComponent<Animator>().avatar = new Avatar { name = "ZombieAvatar" };
            model.AddComponent<HumanoidRagdoll>();
            model.AddComponent<Renderer>().sharedMaterial = new Material { name = "ZombieSkin" };
            Child<Transform>(model.transform, "player_shadow");
            Transform bone = model.transform;
            foreach (var name in new[] { "Bip001", "Bip001 Pelvis", "Bip001 Spine", "Bip001 Spine1", "Bip001 Spine2", "Bip001 Neck", "Bip001 Head", "noel_hat" })
            {
                bone = Child<Transform>(bone, name);
                // Each bone is a child of the previous one, so heights add up: Bip001 at 0.9, then
                // 1.05, 1.2, 1.35 for Spine1, up to 1.8 for the head and 1.95 for the hat.
                bone.localPosition = new Vector3(0, name == "Bip001" ? 0.9f : 0.15f, 0);
            }
            BodyPart(model.transform.Find("Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1"), 0.4f, false, TypeBodyHit.UP);
            // After the loop, bone is the hat, so its parent is the head bone.
            BodyPart(bone.parent, 0.2f, true, TypeBodyHit.HEAD);
            // A shield the zombie carries low: an enemy object, which takes vehicle damage.
            var shield = Child<Transform>(model.transform, "Shield");
            shield.localPosition = new Vector3(0, 0.4f, 0);
            BodyPart(shield, 0.3f, false, TypeBodyHit.NORMAL);
            // The tag is set after BodyPart, replacing the Enemy tag BodyPart gave the shield.
            shield.gameObject.tag = "EnemyObject";
            return model;
        });

        var prefab = EngineHost.Prefab("Enemy/Zombies/ZombieNormal", () =>
        {
            var go = new GameObject("ZombieNormal");
            go.AddComponent<Animator>();
            go.AddComponent<ZombieNormalDatabiding>();
            go.AddComponent<splineMove>();
            var zombie = go.AddComponent<ZombieNormalControl>();
            zombie.naMove = go.AddComponent<navMove>();
            zombie.agent = go.AddComponent<NavMeshAgent>();
            zombie.sound = go.AddComponent<AudioSource>();
            zombie.hitClips = new[] { new AudioClip { name = "zombie_hit", length = 0.5f } };
            zombie.modelTrans = Child<Transform>(go.transform, "Model");
            zombie.nameModel = "Zombie";
            zombie.numberModel = 1;
            zombie.isCreateHatNoel = true;
            zombie.pauseEndOver = true;
            return go;
        });

        // GetRecord returns null when the MissionTower table has no row with id 3.
        SingletonMono<GameManager>.instance.currentMissionRecord = ConfigManager.configMissionTower.GetRecord(3);
        var wave = new ConfigZombieWaveRecord { Path_Name = "PathZombie", lsPathEnds = new List<string> { "PathNav" } };
        // The indexes are 1-based, so the climb starts at z 26, slows at z 25 and ends at z 24.
        wave.lsEvents.Add(new EventNodeZombie { indexNode_Start = 2, indexNode_Middle = 3, indexNode_End = 4, typeActionNodeZombie = TypeActionNodeZombie.CLIMB });
        // GetEnemyHp gives 100 + 20 × (level − 1), for example 140 at enemy level 3.
        var record = new ConfigZombiesRecord { hp = 100, hp_up = 20, damage = 10 };
        var spawned = Object.Instantiate(prefab).GetComponent<ZombieNormalControl>();
        // The clone is renamed so commands can reach it by the name "Zombie".
        spawned.name = "Zombie";
        spawned.Settup(wave, record);
    }

    /// <summary>A path whose waypoints stand along the z axis at those distances.</summary>
    static void Path(string name, params float[] zs)
    {
        var path = new GameObject(name).AddComponent<PathManager>();
        foreach (var z in zs)
        {
            // Each waypoint is named after its path and distance, for example "PathZombie_30".
            Child<Transform>(path.transform, name + "_" + z).position = new Vector3(0, 0, z);
        }
    }

    /// <summary>
    /// Makes a bone hittable: it gets the Enemy tag, a sphere collider of the given radius, a
    /// rigidbody, a ragdoll part, and a damage handler marked as head or not with its hit type.
    /// </summary>
    static void BodyPart(Transform bone, float radius, bool isHead, TypeBodyHit typeBody)
    {
        bone.gameObject.tag = "Enemy";
        bone.gameObject.AddComponent<SphereCollider>().radius = radius;
        bone.gameObject.AddComponent<Rigidbody>();
        bone.gameObject.AddComponent<RagdollPart>();
        var onDamage = bone.gameObject.AddComponent<EnemyOnDamage>();
        onDamage.isHead = isHead;
        onDamage.typeBody = typeBody;
    }
}
