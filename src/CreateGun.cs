/*
 * Declares callbacks for enemy addition and death, first shot and index changes.
 */
using UnityEngine;

public delegate void EnemyAddHandler(EnemyControl enemyControl); 
public delegate void EnemyDieHandler(EnemyControl enemyControl);
public delegate void FirstShootHandle();
public delegate void IndexMoveChangeHadle(int index);
