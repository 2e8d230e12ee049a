using UnityEngine;

/// <summary>
/// A cover that bullets wear down; it is destroyed when its hit points run out.
/// </summary>
public class CoverObjectOndamage : MonoBehaviour
{
    public int hp = 100;

    public void OnDamage(int damage)
    {
        hp -= damage;
        if (hp <= 0)
        {
            Destroy(gameObject);
        }
    }
}
