using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// An enemy: its hit points and damage, and a state machine whose current state gets the
/// updates. Settup puts it on the off-screen arrows and Dead takes it off.
/// </summary>
public class EnemyControl : MonoBehaviour
{
    public int hp;
    public int currentHP;
    public int damage;
    public TypeCharacter typeCharacter;

    private List<FSMState> states = new List<FSMState>();

    public FSMState CurrentState { get; private set; }

    /// <summary>
    /// The state the current one interrupted.
    /// </summary>
    public FSMState PreviousState { get; private set; }

    public void AddState(FSMState state)
    {
        states.Add(state);
    }

    public void GoToState(FSMState state)
    {
        ChangeState(state);
        state.OnEnter();
    }

    public void GoToState(FSMState state, object userData)
    {
        ChangeState(state);
        state.OnEnter(userData);
    }

    private void ChangeState(FSMState state)
    {
        if (CurrentState != null)
        {
            CurrentState.OnExit();
        }
        PreviousState = CurrentState;
        CurrentState = state;
    }

    void Update()
    {
        if (CurrentState != null)
        {
            CurrentState.OnUpdate();
        }
    }

    void FixedUpdate()
    {
        if (CurrentState != null)
        {
            CurrentState.OnFixedUpdate();
        }
    }

    void LateUpdate()
    {
        if (CurrentState != null)
        {
            CurrentState.OnLateUpdate();
        }
    }

    public virtual void Settup(ConfigZombieWaveRecord configIngame, ConfigZombiesRecord configData)
    {
        SingletonMono<IndicatorManager>.instance.AddEnemyToHub(transform);
    }

    public virtual void OnApplyForceExploseRagdoll(Vector3 explosionPos, float range, float force, float upward, int damage)
    {
    }

    /// <summary>
    /// The hit that takes the last hit points calls callBack with this enemy.
    /// </summary>
    public virtual void OnApplyForceRagdollTypeBody(Rigidbody bone, Vector3 force, Vector3 point, int damage, Action<object> callBack, TypeBodyHit typeBody = TypeBodyHit.NORMAL)
    {
        if (currentHP <= 0 && currentHP + damage > 0 && callBack != null)
        {
            callBack(this);
        }
    }

    public virtual void Dead()
    {
        SingletonMono<IndicatorManager>.instance.RemoveEnemyToHub(transform);
    }
}
