/*
 * Base state class whose hooks for entering, per-frame updates, exit, animation events and sound
 * all do nothing. A subclass overrides only the hooks it needs, and any other call is harmless.
 */
using System;
using UnityEngine;

public class FSMState
{
	public virtual void OnEnter() { }
	public virtual void OnEnter(object userData) { }
	public virtual void OnEnter(Action userData) { }
	public virtual void Reason() { }
	public virtual void OnUpdate() { }
	public virtual void OnFixedUpdate() { }
	public virtual void OnLateUpdate() { }
	public virtual void OnExit() { }
	public virtual void EnterAnimation() { }
	public virtual void MiddleAnimation() { }
	public virtual void EndAnimation() { }
	public virtual void PlaySound() { }
	public virtual void EndAnimationTransform() { }
	public virtual void StartAnimationTransform() { }
}
