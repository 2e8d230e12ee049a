/*
 * Declares callback signatures for camera touch changes, gun switching and creation, move end and
 * standing up.
 */
using UnityEngine;

public delegate void CameraMoveChangeHadle(bool isTouch);
public delegate void ChangeGunHandle(int index , bool isEnergyGun);
public delegate void CreateGunHandle();
public delegate void EndMoveHadle();
public delegate void StandUpHadle();
