/*
 * Defines weapon firing along a direction, with or without a RaycastHit.
 */
using UnityEngine;

public interface WeaponActionInterface
{

    void Fire(Vector3 direction);

    void FireRayHit(Vector3 direction, RaycastHit hit);

}
