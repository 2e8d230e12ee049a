/*
 * Asset for the hill crab boss: its appearance position, a start delay, a tiemWaitBum wait and the
 * crab waypoint list.
 */
using System.Collections.Generic;
using UnityEngine;

public class ConfigBossAttackHillCrab : ScriptableObject
{
    [SerializeField] public Vector3 posAppear;

    [SerializeField] public int timeDelayStart;
    [SerializeField] public int tiemWaitBum;

    [SerializeField] public List<ConfigWaypointCrab> lsCrabs;
}
