using UnityEngine;

/// <summary>
/// The game's start: opens the ad and payment bridge to the phone's Java side.
/// </summary>
public class GameManager : SingletonMono<GameManager>
{
    void Start()
    {
        Evledex4Unity.Instance.CloseBanner();
    }
}
