/*
 * Serializable holder for a single integer version field.
 */
using UnityEngine;


[System.Serializable]
public class VerSionNews
{
	public int ver;
}
