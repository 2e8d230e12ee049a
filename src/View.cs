using UnityEngine;

/// <summary>
/// A screen of the main UI. Refresh sets it up again with the params it was last given.
/// </summary>
public class View : MonoBehaviour
{
    private ViewParams lastParams;

    public virtual void Setup(ViewParams viewParams)
    {
        lastParams = viewParams;
    }

    public void Refresh()
    {
        Setup(lastParams);
    }

    /// <summary>
    /// Called as the view comes on screen, after Setup.
    /// </summary>
    public virtual bool PreWalkIn()
    {
        return true;
    }

    /// <summary>
    /// Starts leaving the screen; returns the seconds until WalkedOut.
    /// </summary>
    public virtual float WalkOut()
    {
        return 0f;
    }

    public virtual void WalkedOut()
    {
    }
}

public class ViewParams
{
}

public class TowerViewParam : ViewParams
{
}
