/*
 * Entering pauses both movers and sets the attack flags; leaving clears Attack only and resumes
 * neither mover.
 */
using System;

/// <summary>
/// Stands and attacks.
/// </summary>
[Serializable]
public class FSM_ZNAttackState : FSMState
{
    public ZombieNormalControl Parent;

    public override void OnEnter()
    {
        Parent.spMove.Pause();
        Parent.naMove.Pause();
        Parent.dataBiding.isMove = false;
        Parent.dataBiding.Attack = true;
    }

    public override void OnExit()
    {
        Parent.dataBiding.Attack = false;
    }
}
