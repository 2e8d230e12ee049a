using System;

/// <summary>
/// Crossing an obstacle: the Over animation plays until the crossing ends.
/// </summary>
[Serializable]
public class FSM_ZNOverObjectState : FSMState
{
    public ZombieNormalControl Parent;

    public override void OnEnter()
    {
        Parent.dataBiding.EndOver = false;
        Parent.dataBiding.Over = true;
    }

    public override void OnExit()
    {
        Parent.dataBiding.Over = false;
        Parent.dataBiding.EndOver = true;
    }

    /// <summary>
    /// The crossing animation has ended: walks on along the spline to the obstacle's end node.
    /// </summary>
    public override void EndAnimationTransform()
    {
        Parent.spMove.ChangeSpeed(Parent.speedMove);
    }
}
