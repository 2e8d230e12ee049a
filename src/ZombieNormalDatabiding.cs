/*
 * Keeps the zombie's animation flags as serialized fields and sends each change to the Animator
 * through cached parameter hashes. isRagdoll also switches between animation and physics.
 * GetHashIDAnimator must run before any setter, because every setter uses the animator and the
 * hash fields.
 */
using System.Collections.Generic;
using UnityEngine;
using Candlelight.Physics;

public class ZombieNormalDatabiding : MonoBehaviour
{
	[SerializeField]
	public HumanoidRagdoll humanoidRagdoll;
	[SerializeField]
	private bool _isMove;
	[SerializeField]
	private bool _Attack;
	[SerializeField]
	private TypeBodyHit _Hit;
	[SerializeField]
	private int _Dead;
	[SerializeField]
	private bool _Over;
	[SerializeField]
	private bool _EndOver;
	[SerializeField]
	private bool _isRagdoll;

	private Animator animator;
	public bool isMove
	{
		get { return _isMove; }
		set {
			_isMove = value;
			this.animator.SetBool(AnimIsMove, _isMove);
		}
	}
	public bool Attack
	{
		get { return _Attack; }
		set
		{
			_Attack = value;
			this.animator.SetBool(AnimAttack, _Attack);
		}
	}
	public TypeBodyHit Hit
	{
		get { return _Hit; }
		set
		{
			_Hit = value;
			// Maps the hit type to the integers 0–7 of the Hit parameter; HEAD, for example, sends
			// 1. An unlisted value updates _Hit but leaves the parameter unchanged.
			switch (_Hit)
			{
				case TypeBodyHit.NORMAL:
					this.animator.SetInteger(AnimHit, 0);
					break;
				case TypeBodyHit.HEAD:
					this.animator.SetInteger(AnimHit, 1);
					break;
				case TypeBodyHit.UP:
					this.animator.SetInteger(AnimHit, 2);
					break;
				case TypeBodyHit.RIGHT_UP:
					this.animator.SetInteger(AnimHit, 3);
					break;
				case TypeBodyHit.LEFT_UP:
					this.animator.SetInteger(AnimHit, 4);
					break;
				case TypeBodyHit.DOWN:
					this.animator.SetInteger(AnimHit, 5);
					break;
				case TypeBodyHit.RIGHT_DOWN:
					this.animator.SetInteger(AnimHit, 6);
					break;
				case TypeBodyHit.LEFT_DOWN:
					this.animator.SetInteger(AnimHit, 7);
					break;
			}
		}
	}
	public int Dead
	{
		get { return _Dead; }
		set {
			_Dead = value;
			this.animator.SetInteger(AnimDead, _Dead);
		}
	}
	public bool Over
	{
		get { return _Over; }
		set {
			_Over = value;
			this.animator.SetBool(AnimOver, _Over);
		}
	}
	public bool EndOver
	{
		get { return _EndOver; }
		set {
			_EndOver = value;
			this.animator.SetBool(AnimEndOver, _EndOver);
		}
	}
	/// <summary>
	/// True turns off the animator and makes each ragdoll part's rigidbody non-kinematic so physics
	/// moves the body. False restores kinematic bodies and animation. Null parts and parts without
	/// a Rigidbody are skipped, and humanoidRagdoll must already be set.
	/// </summary>
	public bool isRagdoll
	{
		get { return this._isRagdoll; }
		set
		{
			this._isRagdoll = value;

			this.animator.SetBool(this.AnimIsRagdoll, this._isRagdoll);

			List<RagdollPart> allRagdollParts = new List<RagdollPart>();
			this.humanoidRagdoll.GetAllNodes(ref allRagdollParts);
			this.animator.enabled = !this._isRagdoll;
			if (value)
			{
				foreach (RagdollPart part in allRagdollParts)
				{
					if (part == null)
						continue;

					Rigidbody rb = part.gameObject.GetComponent<Rigidbody>();
					if (rb)
						rb.isKinematic = false;
				}
			}
			else
			{
				foreach (RagdollPart part in allRagdollParts)
				{
					if (part == null)
						continue;

					Rigidbody rb = part.gameObject.GetComponent<Rigidbody>();
					if (rb)
						rb.isKinematic = true;
				}
			}
		}
	}
	public int AnimIsMove;
	public int AnimIsRagdoll;
	public int AnimAttack;
	public int AnimHit;
	public int AnimDead;
	public int AnimOver;
	public int AnimEndOver;
	/// <summary>
	/// These strings must match the controller's parameter names exactly. That includes the space
	/// in "Is Ragdoll" and the name "IsEndOver" used for EndOver.
	/// </summary>
	public void GetHashIDAnimator(Animator anim)
	{
		this.animator = anim;
		this.AnimIsMove = Animator.StringToHash("IsMove");
		this.AnimIsRagdoll = Animator.StringToHash("Is Ragdoll");
		this.AnimAttack = Animator.StringToHash("Attack");
		this.AnimHit = Animator.StringToHash("Hit");
		this.AnimDead = Animator.StringToHash("Dead");
		this.AnimOver = Animator.StringToHash("Over");
		AnimEndOver = Animator.StringToHash("IsEndOver");
	}
}
