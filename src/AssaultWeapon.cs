/*
 * Assault-rifle weapon that installs AssaultAction as its firing algorithm and draws the normal
 * crosshair. On each shot it casts a ray through a randomly jittered point near the viewport
 * centre, turns that into a direction from projectileSpawnSpot, and passes the direction to the
 * action's Fire before the base fire handling runs.
 */
using UnityEngine;

public class AssaultWeapon : WeaponAbstract
{
    

    public AssaultWeapon() 
    {
    }

    public override void StartWeapon(X15Gun data)
    {
        // The action is installed before base.StartWeapon, so ialgorithm is already set by the
        // time FireHandle can call it.
        SetActionAlgorithm(new AssaultAction(this));
        base.StartWeapon(data);
    }

    public override void UpdateCrosshair(bool isTarget = false)
    {
        SingletonMono<InGameUI>.instance.UpdateCrossHairNormal(currentCrosshairSize, isTarget);
        base.UpdateCrosshair(isTarget);
    }

    public override void FireHandle()
    {
        var direct = Vector3.zero;

        // The spread shrinks linearly as accuracy rises, and an accuracy of 100 gives zero spread,
        // so the shot goes straight through the crosshair.
        var defaultAccuracyOffset = (100 - currentAccuracy) * accuracyViewportDrop / 100;

        // The aim starts at the viewport centre, where 0.5, 0.5 is the middle of the screen.
        var xOffset = 0.500001f;
        var yOffset = 0.500001f;
        if (!isOnZoomMode)
        {
            xOffset += Random.Range(-defaultAccuracyOffset, defaultAccuracyOffset);
            yOffset += Random.Range(-defaultAccuracyOffset, defaultAccuracyOffset);
        }
        else
        {
            // Zoom mode halves the random offset on each axis, which tightens the spread.
            xOffset += Random.Range(-defaultAccuracyOffset, defaultAccuracyOffset) / 2;
            yOffset += Random.Range(-defaultAccuracyOffset, defaultAccuracyOffset) / 2;
        }

        var vp = new Vector3(xOffset, yOffset, 0);

        var ray = mainCamera.ViewportPointToRay(vp);
        RaycastHit raycastHit;
        if (Physics.Raycast(ray, out raycastHit))
        {
            // A ray that hits the player's own collider is not used as a target. The shot aims
            // instead at a point 20 units from the camera along the jittered view ray.
            if (raycastHit.collider.gameObject.CompareTag("Player"))
            {
                vp.z = 20;
                var endPoint = mainCamera.ViewportToWorldPoint(vp);
                direct = endPoint - projectileSpawnSpot.position;
            }
            else 
            {
                direct = raycastHit.point -projectileSpawnSpot.position;
            }
        }
        else
        {
            // When nothing is hit, the same 20-unit point is used, so the direction still follows
            // the crosshair jitter.
            vp.z = 20;
            var endPoint = mainCamera.ViewportToWorldPoint(vp);
            direct = endPoint - projectileSpawnSpot.position;
        }
        ialgorithm.Fire(direct);   
        base.FireHandle();
    }

}
