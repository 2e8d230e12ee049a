using System;

/// <summary>
/// Walks the spline from the spawn.
/// </summary>
[Serializable]
public class FSM_ZNStartState : FSMState
{
    public ZombieNormalControl Parent;

    public override void OnEnter()
    {
        Parent.dataBiding.isMove = true;
        Parent.spMove.Resume();
    }
}
