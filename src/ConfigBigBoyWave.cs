/*
 * Asset holding one wave's path, start index, attack count, delay, HP and damage values.
 */
using UnityEngine;

public class ConfigBigBoyWave : ScriptableObject
{
    public string path;
    public int indexPoint;
    public int numberAttack;
    public int delayTime;
    public int hpCan;
    public int damagePlayer;
    public int damageBoss;
}
