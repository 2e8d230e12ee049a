/*
 * Singleton front for the off-screen indicator, adding and removing arrows that track enemy
 * transforms.
 */
using UnityEngine;

public class IndicatorManager : SingletonMono<IndicatorManager>
{
    public Greyman.OffScreenIndicator offScreenArrow;

    private void Start()
    {
        // The border scales with screen height using integer arithmetic: a height of 750 gives
        // 250, and 1080 gives 360.
        offScreenArrow.Canvas_border = Screen.height * 250 / 750;
    }

    public void AddEnemyToHub(Transform transTarget)
    {
        offScreenArrow.AddIndicator(transTarget, 0);
    }

    public void RemoveEnemyToHub(Transform transTarget)
    {
        offScreenArrow.RemoveIndicator(transTarget);
    }
}
