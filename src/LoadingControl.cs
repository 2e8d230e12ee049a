/*
 * Turns the loading overlay object on or off on request.
 */
using UnityEngine;

public class LoadingControl : MonoBehaviour
{
    public GameObject loadView;

    public void ShowLoadView(bool show)
    {
        loadView.SetActive(show);
    }
}
