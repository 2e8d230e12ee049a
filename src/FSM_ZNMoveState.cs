using System;

/// <summary>
/// Walks on along the spline after an obstacle, its shadow shown again.
/// </summary>
[Serializable]
public class FSM_ZNMoveState : FSMState
{
    public ZombieNormalControl Parent;

    public override void OnEnter()
    {
        Parent.shadowObject.gameObject.SetActive(true);
        Parent.dataBiding.isMove = true;
        Parent.spMove.Resume();
    }
}
