using UnityEngine;

public class MainUIControl : SingletonMono<MainUIControl>
{
    public PlayerProfileUI playerProfileUI;
}
