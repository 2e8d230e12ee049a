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
}

public class ViewParams
{
}
