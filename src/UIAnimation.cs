/*
 * Sets two bool parameters on the first Animator found in the children; the parameter hashes are
 * computed once in Awake.
 */
using UnityEngine;

public class UIAnimation : MonoBehaviour
{ 
    Animator anima;
    int ChangeGun;
    int indexIdle;
    void Awake()
    {
        anima = GetComponentInChildren<Animator>();
        ChangeGun = Animator.StringToHash("ChangeGun");
        indexIdle = Animator.StringToHash("indexIdle");
    }
    public void RunChangeGun(bool v)
    {
        anima.SetBool(ChangeGun, v);
    }
    public void RunIdle(bool v)
    {
        anima.SetBool(indexIdle, v);
    }
}
