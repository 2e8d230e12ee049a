/*
 * A state holding its Parent that overrides none of FSMState's methods.
 */
using System;

[Serializable]
public class FSM_ZNCreepState : FSMState
{
    public ZombieNormalControl Parent;
}
