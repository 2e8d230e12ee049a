using UnityEngine;

/// <summary>
/// The 3D scene behind the main UI.
/// </summary>
public class UI3DControl : SingletonMono<UI3DControl>
{
    public GameObject dealsView;

    public void ShowDealsView()
    {
        dealsView.SetActive(true);
    }

    public void Hide()
    {
        dealsView.SetActive(false);
    }
}
