/*
 * Resolves a single component of type T on first access. It searches the scene with
 * FindObjectOfType and, if none is found, creates a new GameObject carrying T; the result is
 * cached for later calls.
 */
using UnityEngine;
public class SingletonMono<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T singleton;
    /// <summary>
    /// Checks only the cached field, so unlike instance it never searches the scene or creates an
    /// object.
    /// </summary>
    public static bool IsInstanceValid()
    {
        return singleton != null;
    }
    /// <summary>
    /// Runs in the editor when the component is added or reset, and renames its object after T.
    /// </summary>
    private void Reset ()
    {
        gameObject.name = typeof(T).Name;
    }
    public static T instance
    {
        get
        {
            if (singleton == null)
            {

                singleton = (T)FindObjectOfType(typeof(T));
                if (singleton == null)
                {
                    var go = new GameObject ();
                    go.name = "[@" + typeof(T).Name + "]";
                    singleton = go.AddComponent<T> ();
                }
            }
            return singleton;
        }
    }
}
