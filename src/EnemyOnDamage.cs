using System;
using UnityEngine;

/// <summary>
/// On each collider of an enemy's body: hands a hit on to its enemy with this part's Rigidbody.
/// </summary>
public class EnemyOnDamage : MonoBehaviour
{
    public bool isHead;
    public TypeBodyHit typeBody = TypeBodyHit.NORMAL;

    public void ApplyDamage(Vector3 force, Vector3 point, int damage, Action<object> callBack)
    {
        GetComponentInParent<EnemyControl>().OnApplyForceRagdollTypeBody(GetComponent<Rigidbody>(), force, point, damage, callBack, typeBody);
    }
}
