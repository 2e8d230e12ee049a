using UnityEngine;

/// <summary>
/// The game's start: opens the ad and payment bridge to the phone's Java side.
/// </summary>
public class GameManager : SingletonMono<GameManager>
{
    public ConfigMissionRecord currentMissionRecord;

    void Start()
    {
        Evledex4Unity.Instance.CloseBanner();
    }
}
