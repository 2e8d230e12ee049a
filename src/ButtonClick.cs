/*
 * Gives a UI Button a short press effect: each click sets its RectTransform to the to scale for
 * three fixed time steps and then restores the from scale.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Debug = UnityEngine.Debug;

[RequireComponent(typeof(Button))]
public class ButtonClick : MonoBehaviour
{
    public Vector3 from = Vector3.one;
    public Vector3 to = Vector3.one * 0.95f;

    void Start()
    {
        GetComponent<Button>().onClick.AddListener(() => 
        {
            StartCoroutine(Scaling());
        });

        // Setting from here makes the resting size match the size each press returns to.
        GetComponent<RectTransform>().localScale = from;
    }

    IEnumerator Scaling()
    {
        GetComponent<RectTransform>().localScale = to;

        // With Unity's default fixed step of 0.02 s this waits 0.06 s, so changing the physics
        // rate changes how long the press lasts.
        yield return new WaitForSeconds(Time.fixedDeltaTime*3);

        GetComponent<RectTransform>().localScale = from;
    }
}
