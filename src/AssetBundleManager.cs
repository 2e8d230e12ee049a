/*
 * Init takes a completion action that its body does not invoke. CheckBundlesVersion yields for a
 * single frame and then ends.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class AssetBundleManager : MonoBehaviour
{
    public void Init(System.Action callBack)
    {
    }

    IEnumerator CheckBundlesVersion()
    {
        yield return null;
    }

    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }
}
