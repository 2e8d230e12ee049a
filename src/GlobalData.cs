/*
 * Keeps one object per name alive across scene loads. The first object with a name is registered.
 * A later one with the same name destroys the earlier one and takes its place, except for
 * "!EventSystem", where the newcomer destroys itself and the first one is kept.
 */
using System.Collections.Generic;
using UnityEngine;

public class GlobalData : MonoBehaviour
{
    public static Dictionary<string, GameObject> cache = new Dictionary<string, GameObject>();
    void Awake(){
        DontDestroyOnLoad(gameObject);

        if (cache.ContainsKey(name))
        {
            if (name.Equals("!EventSystem"))
            {
                DestroyImmediate(gameObject);
            }
            else
            {
                DestroyImmediate(cache[name]);
                cache[name] = gameObject;
            }
        }
        else
        {
            cache[name] = gameObject;
        }
    }
}
