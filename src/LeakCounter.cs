/*
 * Holds per-name instance counts, a total and a sorted list, with no logic of its own.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LeakCounter
{
    
    public Dictionary<String, Int32> objectInstances = new Dictionary<string, int>();
    public int allCounters;
    public List<KeyValuePair<String, Int32>> sortedObjectInstances;
}
