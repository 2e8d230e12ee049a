using System;
using System.Collections.Generic;

/// <summary>
/// Where a zombie of a wave walks: its path, the obstacles on it and the paths it may take on
/// from the path's end.
/// </summary>
[Serializable]
public class ConfigZombieWaveRecord
{
    public string Path_Name;
    public List<EventNodeZombie> lsEvents = new List<EventNodeZombie>();
    public List<string> lsPathEnds = new List<string>();
}

/// <summary>
/// An obstacle on a path: the waypoints (1-based) where crossing starts, slows and ends.
/// </summary>
[Serializable]
public class EventNodeZombie
{
    public int indexNode_Start;
    public int indexNode_Middle;
    public int indexNode_End;
    public TypeActionNodeZombie typeActionNodeZombie;
}
