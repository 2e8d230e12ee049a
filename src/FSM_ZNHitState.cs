using System;

/// <summary>
/// The hit reaction: the zombie stops, plays the hit of that body part, and at the animation's
/// end goes back to the state the hit interrupted.
/// </summary>
[Serializable]
public class FSM_ZNHitState : FSMState
{
    public ZombieNormalControl Parent;
    private FSMState backState;

    public override void OnEnter(object userData)
    {
        backState = Parent.PreviousState;
        Parent.spMove.Pause();
        Parent.naMove.Pause();
        Parent.dataBiding.isMove = false;
        OnEnterAnimHit((TypeBodyHit)userData);
    }

    /// <summary>
    /// Starts the hit animation of that body part.
    /// </summary>
    public void OnEnterAnimHit(TypeBodyHit typeBody)
    {
        Parent.dataBiding.Hit = typeBody;
    }

    public override void EndAnimation()
    {
        Parent.dataBiding.Hit = TypeBodyHit.NORMAL;
        Parent.GoToState(backState);
    }
}
