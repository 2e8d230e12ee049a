/*
 * Follows the scene's normal zombie through its state machine: walking its first path, crossing
 * the obstacle, handing over to the navigation agent and attacking. It also covers the zombie's
 * reactions to hits and death. Hit damages the head or body part through EnemyOnDamage, with a
 * callback that counts kills in the static killed. EndAnimation and EndAnimationTransform are
 * called directly to finish the hit and crossing steps.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ZombieTests : World
{
    static ZombieNormalControl Zombie { get { return EngineHost.FindAny("Zombie").GetComponent<ZombieNormalControl>(); } }
    static Animator Anim { get { return Zombie.GetComponent<Animator>(); } }
    /// <summary>
    /// First returns the first child part whose isHead matches, so any further part of the same
    /// kind is never hit.
    /// </summary>
    static EnemyOnDamage Part(bool head) { return Zombie.GetComponentsInChildren<EnemyOnDamage>().First(p => p.isHead == head); }

    /// <summary>
    /// Static, so it carries over between tests unless reset, which the dying test does first.
    /// </summary>
    static int killed;

    static void Hit(bool head, int damage)
    {
        // The force points along +z at 3000, which later shows as the head's rigidbody moving
        // forward after death.
        Part(head).ApplyDamage(Vector3.forward * 3000, Part(head).transform.position, damage, id => killed++);
    }

    /// <summary>Another zombie of the scene's prefab, set up as the game's spawner does.</summary>
    static ZombieNormalControl Spawn(ConfigZombieWaveRecord wave)
    {
        // Instantiated from Resources rather than copied from the scene zombie, then configured by
        // Settup with the wave and the scene zombie's enemy config.
        var zombie = ((GameObject)Object.Instantiate(Resources.Load("Enemy/Zombies/ZombieNormal"))).GetComponent<ZombieNormalControl>();
        zombie.Settup(wave, Zombie.cfEnemy);
        return zombie;
    }

    [Fact]
    public void ZombieWalksItsPathCrossesTheObstacleThenTakesTheNavPath()
    {
        // Start state, walking, from the first frame. Crossing at 2.1 s with the shadow hidden,
        // then stopped at z about 24.8 by 2.9 s until EndAnimationTransform. After that it reaches
        // z 24 and moves on with the shadow by 3.8 s. It is on the navigation agent by 10.8 s and
        // attacking at z 4 by 15.8 s.
        Assert.Equal(140, Zombie.currentHP);
        Assert.Contains(Zombie.transform, SingletonMono<IndicatorManager>.instance.offScreenArrow.indicators.Keys);
        Assert.IsType<FSM_ZNStartState>(Zombie.CurrentState);
        Assert.True(Anim.GetBool("IsMove"));
        EngineHost.Run(2.1f);
        Assert.IsType<FSM_ZNOverObjectState>(Zombie.CurrentState);
        Assert.True(Anim.GetBool("Over"));
        Assert.False(Zombie.shadowObject.gameObject.activeSelf);
        EngineHost.Run(0.8f);
        Assert.Equal(0f, Zombie.spMove.speed);
        Assert.Equal(24.8f, Zombie.transform.position.z, 1);
        Zombie.EndAnimationTransform();
        EngineHost.Run(0.5f);
        Assert.Equal(24f, Zombie.transform.position.z, 1);
        Assert.IsType<FSM_ZNOverObjectState>(Zombie.CurrentState);
        EngineHost.Run(0.4f);
        Assert.IsType<FSM_ZNMoveState>(Zombie.CurrentState);
        Assert.True(Anim.GetBool("IsEndOver") && Zombie.shadowObject.gameObject.activeSelf);
        Assert.False(Anim.GetBool("Over"));
        EngineHost.Run(7);
        Assert.IsType<FSM_ZNMoveMeshState>(Zombie.CurrentState);
        Assert.False(Zombie.spMove.enabled);
        Assert.True(Zombie.naMove.enabled && Zombie.agent.enabled);
        EngineHost.Run(5);
        Assert.IsType<FSM_ZNAttackState>(Zombie.CurrentState);
        Assert.True(Anim.GetBool("Attack"));
        Assert.Equal(4f, Zombie.transform.position.z, 1);
    }

    [Fact]
    public void HitsReactUntilTheKillingHitThenTheBodyDissolvesAndGoes()
    {
        // A body hit of 25 sets Hit to 2 and holds the zombie in place for a second. A head hit of
        // 30 (115 to 85) sets Hit to 1. EndAnimation returns it to the start state, and it walks
        // on toward lower z.
        killed = 0;
        EngineHost.Run(1);
        float z = Zombie.transform.position.z;
        Hit(false, 25);
        Assert.Equal(115, Zombie.currentHP);
        Assert.IsType<FSM_ZNHitState>(Zombie.CurrentState);
        Assert.Equal(2, Anim.GetInteger("Hit"));
        EngineHost.Run(1);
        Assert.Equal(z, Zombie.transform.position.z, 3);
        Hit(true, 30);
        Assert.Equal(1, Anim.GetInteger("Hit"));
        Zombie.EndAnimation();
        Assert.IsType<FSM_ZNStartState>(Zombie.CurrentState);
        EngineHost.Run(0.5f);
        Assert.True(Zombie.transform.position.z < z);
        Assert.Equal(0, killed);

        var zombie = Zombie;
        var skin = zombie.GetComponentInChildren<Renderer>().material;
        // The head hit of 85 takes the remaining 85 to 0; the following body hit adds no second
        // kill. Death disables the animator, removes the indicator and counts no hat. By 3.25 s
        // the dissolve threshold is midway, and the object is gone by 4.55 s.
        Hit(true, 85);
        Hit(false, 10);
        Assert.Equal(1, killed);
        Assert.IsType<FSM_ZNDeadState>(zombie.CurrentState);
        Assert.Equal(1, Anim.GetInteger("Dead"));
        Assert.False(Anim.enabled);
        Assert.True(Part(true).GetComponent<Rigidbody>().velocity.z > 0);
        Assert.DoesNotContain(zombie.transform, SingletonMono<IndicatorManager>.instance.offScreenArrow.indicators.Keys);
        Assert.Equal(0, DataMissionManager.instance.numberhat);
        EngineHost.Run(3.25f);
        Assert.InRange(skin.GetFloat("_Threshold"), 0.4f, 0.6f);
        Assert.True(zombie);
        EngineHost.Run(1.3f);
        Assert.False(zombie);
    }

    [Fact]
    public void HitsWhileCrossingDoNotInterruptIt()
    {
        // At 2.2 s the zombie is crossing: the damage still lands, but the hit state does not
        // replace the crossing state.
        EngineHost.Run(2.2f);
        Hit(false, 25);
        Assert.Equal(115, Zombie.currentHP);
        Assert.IsType<FSM_ZNOverObjectState>(Zombie.CurrentState);
    }

    [Fact]
    public void WithoutAHitAnimationAHitPlaysASoundInstead()
    {
        // With isNoneAnimationDamage set, hits leave the start state in place, and two hits play
        // the zombie_hit sound only once.
        Zombie.isNoneAnimationDamage = true;
        Hit(false, 25);
        Hit(false, 25);
        Assert.IsType<FSM_ZNStartState>(Zombie.CurrentState);
        Assert.Equal(1, CountLogged("plays zombie_hit once"));
    }

    [Fact]
    public void WithoutAPathChangeTheZombieAttacksAtThePathsEnd()
    {
        // With isNoneChangePath the zombie never switches to the navigation agent and attacks at z
        // 12 instead.
        Zombie.isNoneChangePath = true;
        EngineHost.Run(3);
        Zombie.EndAnimationTransform();
        EngineHost.Run(9);
        Assert.IsType<FSM_ZNAttackState>(Zombie.CurrentState);
        Assert.Equal(12f, Zombie.transform.position.z, 1);
        Assert.False(Zombie.naMove.enabled);
    }

    [Fact]
    public void AHatRollCountsAHatOnDeath()
    {
        // The hat roll happens inside Spawn, so the rate is 1 only for that call and then set to
        // 0.1 before anything else runs.
        GameConfig.rateCreatehatNoel = 1;
        var zombie = Spawn(Zombie.configIngame);
        GameConfig.rateCreatehatNoel = 0.1f;
        Assert.True(zombie.isHasHat);
        Assert.True(zombie.transform.Find("Model/Zombie_1(Clone)/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Spine2/Bip001 Neck/Bip001 Head/noel_hat").gameObject.activeSelf);
        // The 140-damage explosion kills the fresh zombie and counts its hat. It throws its first
        // part upward, while the scene zombie's body part stays kinematic.
        zombie.OnApplyForceExploseRagdoll(zombie.transform.position, 3, 500, 1, 140);
        Assert.Equal(1, DataMissionManager.instance.numberhat);
        Assert.IsType<FSM_ZNDeadState>(zombie.CurrentState);
        Assert.True(zombie.GetComponentInChildren<EnemyOnDamage>().GetComponent<Rigidbody>().velocity.y > 0);
        Assert.True(Part(false).GetComponent<Rigidbody>().isKinematic);
    }

}
