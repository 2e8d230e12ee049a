using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MainUIControl : SingletonMono<MainUIControl>
{
    public PlayerProfileUI playerProfileUI;
    public LoadingControl loadingControll;
    public List<View> views;
    public View currentView;

    /// <summary>
    /// The current view walks out and the view of that index (its class has the index's name) is
    /// activated, set up and walks in.
    /// </summary>
    public void ShowView(ViewIndex index, ViewParams viewParams = null)
    {
        View view = views.Find(v => v.GetType().Name == index.ToString());
        if (currentView != null && currentView != view)
        {
            StartCoroutine(WalkOut(currentView, currentView.WalkOut()));
        }
        currentView = view;
        view.gameObject.SetActive(true);
        view.Setup(viewParams);
        view.PreWalkIn();
    }

    IEnumerator WalkOut(View view, float time)
    {
        yield return new WaitForSeconds(time);
        view.WalkedOut();
        view.gameObject.SetActive(false);
    }
}
