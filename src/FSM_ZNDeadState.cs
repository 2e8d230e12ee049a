using System;

/// <summary>
/// Dead: the movers stop and the enemy's death runs.
/// </summary>
[Serializable]
public class FSM_ZNDeadState : FSMState
{
    public ZombieNormalControl Parent;

    public override void OnEnter()
    {
        Parent.spMove.Pause();
        Parent.naMove.Pause();
        Parent.dataBiding.isMove = false;
        Parent.dataBiding.Dead = 1;
        Parent.Dead();
    }
}
