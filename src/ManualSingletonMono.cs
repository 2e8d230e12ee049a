/*
 * Base for components that register themselves as the static instance in Awake. The first one
 * registered wins, and the field is cleared only when that same object is destroyed.
 */
using UnityEngine;

public class ManualSingletonMono<T> : MonoBehaviour where T : MonoBehaviour
{
	public static T instance { get; private set; }
	
	private void Reset ()
	{
		gameObject.name = typeof(T).Name;
	}
	
	protected virtual void Awake()
	{
		if(instance == null)
		{
			instance = this as T;
		}
	}
	
    protected void OnDestroy()
    {
        if(instance == this)
        {
            instance = null;
        }
    }
}
