using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The in-game HUD.
/// </summary>
public class InGameUI : SingletonMono<InGameUI>
{
    public RectTransform crosshair;
    public Image crosshairImage;

    /// <summary>
    /// Sizes the crosshair; red while it is on a target, else white.
    /// </summary>
    public void UpdateCrossHairNormal(float size, bool isTarget)
    {
        crosshair.sizeDelta = new Vector2(size, size);
        crosshairImage.color = isTarget ? Color.red : Color.white;
    }
}
