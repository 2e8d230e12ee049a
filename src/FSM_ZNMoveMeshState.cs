using System;

/// <summary>
/// Walks the nav path from the spline's end.
/// </summary>
[Serializable]
public class FSM_ZNMoveMeshState : FSMState
{
    public ZombieNormalControl Parent;

    public override void OnEnter()
    {
        Parent.dataBiding.isMove = true;
        Parent.naMove.Resume();
    }
}
