/*
 * Builds and drives one zombie. Awake loads a random model variant, links its avatar and ragdoll
 * into the data-binding component, registers the FSM states and collects materials for a dissolve
 * effect. Settup relies on the spline mover found in Awake: it sets damage and health from config,
 * starts the zombie on a spline path and hooks waypoint events. Those events run obstacle actions
 * in three phases, start, middle and end, in the order they appear in lsEvents. At the spline's
 * end the zombie either attacks or moves to a NavMesh path whose last node leads to attack. Damage
 * methods choose the hit, dead or ragdoll response, and Dead dissolves the model before destroying
 * the object.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Candlelight.Physics;
using DG.Tweening;
using SWS;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.Events;
using Random = UnityEngine.Random;

public class ZombieNormalControl : ZombieControl
{
	public FSM_ZNAttackState attackState;
	public FSM_ZNDeadState deadState;
	public FSM_ZNHitState hitState;
	public FSM_ZNMoveState moveState;
	public FSM_ZNMoveMeshState moveMeshState;
	public FSM_ZNStartState startState;
	public FSM_ZNOverObjectState overObjectState;
	public FSM_ZNCreepState creepState;
	[NonSerialized]
	public ZombieNormalDatabiding dataBiding;
	public splineMove spMove;
	public navMove naMove;
	public NavMeshAgent agent;
	public float speedMove = 2;
	public float speedMoveNavi = 2;
	public Vector3[] path;
	public ConfigZombiesRecord cfEnemy;
	public ConfigZombieWaveRecord configIngame;
	public bool isNoneChangePath = false;
	public EventNodeZombie currentActionNode = null;
	public Transform modelTrans;
	public float speedOverObstacles = 0f;
	public float timeOverObstacles = 0.2f;
	public float timeEndOverObstacles = 0.4f;
	private Tweener speedTween;
	private int indexAction = -1;
	public bool pauseEndOver = false;
	public bool pauseStartOver = false;
	public bool isNoneAnimationDamage = false;
	public int numberModel = 10;
	public string nameModel = "";
	public Transform shadowObject;
	public AudioSource sound;
	public AudioClip[] moveClips;
	public float timedelayClip = 0f;
	public AudioClip[] hitClips;
	public AudioClip[] attackClips;
	public AudioClip[] deadClips;
	public bool isCreateHatNoel = false;
	public bool isHasHat = false;

	private Tweener tweenEffectDead;
	void Awake()
	{
		dataBiding = GetComponent<ZombieNormalDatabiding>();
		// Random.Range with ints excludes the max, so indexModel runs 1..numberModel. With
		// numberModel 10 the index is 1000..10999 and indexModel is 1..10, loading "nameModel_1" to
		// "nameModel_10".
		var index = UnityEngine.Random.Range(1000, 1000 * (numberModel + 1));
		var indexModel = index / 1000;
		
		
		// The prefab must exist at this Resources path for every index from 1 to numberModel. A
		// missing variant makes Resources.Load return null, and the Instantiate call then fails.
		GameObject model = Instantiate(Resources.Load("Enemy/Zombies/Model/" + nameModel + "_" + indexModel, typeof(GameObject))) as GameObject;
		model.transform.SetParent(modelTrans);
		model.transform.localScale = Vector3.one;
		model.transform.localPosition = Vector3.zero;
		
		
		
		// The model needs a child named player_shadow, because EventActionStart uses shadowObject
		// without a null check.
		shadowObject = model.transform.Find("player_shadow");

		var hat = model.transform.Find(
			"Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Spine2/Bip001 Neck/Bip001 Head/noel_hat");

		// The hat appears only when isCreateHatNoel is set and the random roll passes; a rate of
		// 0.1 gives about one zombie in ten. isHasHat follows the roll even if the model has no
		// hat child, and Dead counts hats by that flag.
		if (Random.value <= GameConfig.rateCreatehatNoel && isCreateHatNoel)
		{
			if (hat != null)
			{
				hat.gameObject.SetActive(true);
			}

			isHasHat = true;
		}
		else
		{
			if (hat != null)
			{
				hat.gameObject.SetActive(false);
			}

			isHasHat = false;
		}
		
		
		dataBiding.humanoidRagdoll = model.GetComponent<HumanoidRagdoll>();

		// The Animator on this object takes the model's avatar so that it animates the
		// instantiated model. The hash IDs and the animator reference must be cached before any
		// dataBiding setter runs.
		Animator anim = GetComponent<Animator>();
		anim.avatar = model.GetComponent<Animator>().avatar;
		dataBiding.GetHashIDAnimator(anim);
		spMove = GetComponent<splineMove>();
		spMove.Pause();
		// Setting this flag makes every ragdoll rigidbody kinematic and enables the animator. It
		// needs humanoidRagdoll and the animator, which the lines above assign first.
		dataBiding.isRagdoll = false;
		AddState(attackState);
		attackState.Parent = this;

		AddState(deadState);
		deadState.Parent = this;
		AddState(hitState);
		hitState.Parent = this;
		AddState(moveMeshState);
		moveState.Parent = this;
		AddState(moveState);
		moveMeshState.Parent = this;
		AddState(startState);
		startState.Parent = this;
		AddState(overObjectState);
		overObjectState.Parent = this;
		AddState(creepState);
		creepState.Parent = this;

		naMove.agent = agent;

		// Reading renderer.material gives each renderer its own material instance, so the dissolve
		// threshold affects only this zombie. The threshold starts at 0 here, and EffectDead
		// raises it to 1.
		Renderer[] rend = GetComponentsInChildren<Renderer>();
		foreach (var renderer in rend)
		{
			materials.Add(renderer.material);
		}

		for (int i = 0; i < materials.Count; i++)
		{
			materials[i].SetFloat("_Threshold", 0);
		}
	}
	List<Material> materials = new List<Material>();
	
	public override void Settup(ConfigZombieWaveRecord configIngame_, ConfigZombiesRecord configData)
	{
		// The NavMesh agent and navMove stay off while the zombie follows the spline; EndPath
		// turns them on.
		naMove.enabled = false;
		agent.enabled = false;
		configIngame = configIngame_;
		cfEnemy = configData;
		damage = configData.damage;
		hp = configData.GetEnemyHp(GameManager.instance.currentMissionRecord.level_enemy);
		currentHP = hp;
		typeCharacter = TypeCharacter.Zombie;
		spMove.SetPath(WaypointManager.Paths[configIngame.Path_Name]);
		spMove.ChangeSpeed(speedMove);

		// Node indexes in the config count from 1, so an indexNode_Start of 3 hooks
		// spMove.events[2]. EventActionStart reads lsEvents in sequence, so the entries must be
		// listed in the order the spline reaches them.
		foreach (var e in configIngame.lsEvents)
		{
			UnityEvent evStart = spMove.events[e.indexNode_Start - 1];
			evStart.AddListener(() => { EventActionStart(); });
			UnityEvent evOver = spMove.events[e.indexNode_Middle - 1];
			evOver.AddListener(() => { EventActionMiddle(); });
			UnityEvent evEnd = spMove.events[e.indexNode_End - 1];
			evEnd.AddListener(() => { EventActionEnd(); });
		}

		// The last waypoint's event starts the end-of-path handling.
		UnityEvent evEndPath = spMove.events[spMove.waypoints.Length - 1];
		evEndPath.AddListener(() => { this.EndPath(); });


		GoToState(startState);
		base.Settup(configIngame, configData);
	}

	/// <summary>
	/// indexAction starts at -1, so the first start node reads lsEvents[0]. Every listed action
	/// type goes to overObjectState. An unlisted type still hides the shadow and advances the index
	/// but changes no state.
	/// </summary>
	private void EventActionStart()
	{
		shadowObject.gameObject.SetActive(false);
		indexAction++;
		currentActionNode = configIngame.lsEvents[indexAction];
		switch (currentActionNode.typeActionNodeZombie)
		{
			case TypeActionNodeZombie.CLIMB:
				GoToState(overObjectState);

				break;

			case TypeActionNodeZombie.CLIMB_FAST:
				GoToState(overObjectState);

				break;

			case TypeActionNodeZombie.JUMP:
				GoToState(overObjectState);
				break;

			case TypeActionNodeZombie.JUMP_OUT:
				GoToState(overObjectState);
				break;
			
			case TypeActionNodeZombie.CREEP:
				GoToState(overObjectState);
				break;
			
			case TypeActionNodeZombie.DROP:
				GoToState(overObjectState);
				break;
		}
	}

	private void EventActionMiddle()
	{
		float speed = spMove.speed;
		// Lowers the spline speed linearly from its current value to speedOverObstacles over
		// timeOverObstacles. With the defaults, a speed of 2 falls to 0 over 0.2 seconds; the
		// local copy carries the tweened value into ChangeSpeed.
		speedTween = DOTween.To(() => speed, x => speed = x, speedOverObstacles, timeOverObstacles)
			.OnUpdate(() => { spMove.ChangeSpeed(speed); })
			.SetEase(Ease.Linear);
	}

	private void EventActionEnd()
	{
		// With pauseEndOver set, the zombie stands still for timeEndOverObstacles, enters
		// moveState, then ramps from 0 up to speedMove over the same time. With the defaults that
		// is a 0.4 second wait and a 0.4 second ramp. speedTween keeps only the latest tween.
		if (pauseEndOver == true)
		{
			spMove.Pause(0);
			spMove.ChangeSpeed(0);
			float time = 0;
			speedTween = DOTween.To(() => time, x => time = x, timeEndOverObstacles, timeEndOverObstacles)
				.OnComplete(() =>
				{
					var speed = 0f;
					GoToState(moveState);
					speedTween = DOTween.To(() => speed, x => speed = x, speedMove, timeEndOverObstacles)
						.OnUpdate(() => { spMove.ChangeSpeed(speed); });
				});
		}
		else
		{
			spMove.ChangeSpeed(speedMove);
			GoToState(moveState);
		}
	}

	/// <summary>
	/// With isNoneChangePath set, the zombie attacks at the spline's end. Otherwise it switches to
	/// navMove on a random end path, whose last node calls EndPathMesh and then attacks. lsPathEnds
	/// must not be empty, since index 0 is picked even when the count is 0.
	/// </summary>
	public void EndPath()
	{
		if (isNoneChangePath == true)
		{
			GoToState(attackState);
		}
		else
		{
			spMove.enabled = false;
			agent.enabled = true;
			naMove.enabled = true;
			string namePath = configIngame.lsPathEnds[UnityEngine.Random.Range(0, configIngame.lsPathEnds.Count)];
			naMove.SetPath(WaypointManager.Paths[namePath]);
			naMove.ChangeSpeed(speedMoveNavi);
			UnityEvent evEndPath = naMove.events[naMove.waypoints.Length - 1];
			evEndPath.AddListener(() => { this.EndPathMesh(); });
			naMove.Pause(0f);
			GoToState(moveMeshState);
		}
	}
	public void EndPathMesh()
	{
		GoToState(attackState);
	}
	/// <summary>
	/// Damage is subtracted first. At zero or below, the dead state is entered only once, and the
	/// ragdoll is switched on so its rigidbodies turn non-kinematic. Then every rigidbody within
	/// range is pushed, including those of other objects. The base call runs in every case.
	/// </summary>
	public override void OnApplyForceExploseRagdoll(Vector3 explosionPos, float range, float force, float upward, int damage)
	{
		currentHP -= damage;
		if (currentHP <= 0)
		{
			if (CurrentState != deadState)
			{
				GoToState(deadState);
			}

			dataBiding.isRagdoll = true;
			Collider[] cols = Physics.OverlapSphere(explosionPos, range);
			foreach (var col in cols)
			{
				if (col.GetComponent<Rigidbody>())
				{
					col.GetComponent<Rigidbody>().AddExplosionForce(force,explosionPos, range, upward);
				}
			}
		}
		base.OnApplyForceExploseRagdoll(explosionPos, range, force, upward, damage);
	}
	/// <summary>
	/// A living zombie plays a hit animation unless isNoneAnimationDamage is set or it is climbing.
	/// A repeat hit during hitState restarts the animation there instead of entering the state
	/// again. With isNoneAnimationDamage set, a random hit clip plays only if no sound is already
	/// playing. A lethal hit switches on the ragdoll and pushes the struck bone with 0.15 of the
	/// force, so (0,0,100) becomes (0,0,15).
	/// </summary>
	public override void OnApplyForceRagdollTypeBody(Rigidbody bone, Vector3 force, Vector3 point, int damage, Action<object> callBack, TypeBodyHit typeBody = TypeBodyHit.NORMAL)
	{
		currentHP -= damage;
		if (currentHP > 0)
		{
			if (isNoneAnimationDamage == false && CurrentState != overObjectState)
			{
				if (CurrentState == hitState)
				{
					hitState.OnEnterAnimHit(typeBody);
				}
				else
				{
					GoToState(hitState, typeBody);
				}

			}
			else
			{
				if (isNoneAnimationDamage == true && CurrentState != overObjectState && !sound.isPlaying)
				{
					sound.PlayOneShot(hitClips[Random.Range(0, hitClips.Length)]);
				}
			}
		}
		else
		{
			dataBiding.isRagdoll = true;
			bone.AddForceAtPosition(force*0.15f, point);
			if (CurrentState != deadState)
			{
				GoToState(deadState);
			}

		}
		
		base.OnApplyForceRagdollTypeBody(bone, force, point, damage, callBack, typeBody );
	}
	public override void Dead()
	{
		// Killing the tween stops it from changing the spline speed after death.
		speedTween.Kill();
		if (isHasHat)
		{
			DataMissionManager.instance.numberhat++;
		}

		StartCoroutine("EffectDead");
		base.Dead();

	}

	bool isDeadEffect = false;
	/// <summary>
	/// Waits 2 seconds, then raises _Threshold from 0 to 1 on every collected material over 2.5
	/// seconds. The object is destroyed about 4.5 seconds after Dead.
	/// </summary>
	IEnumerator EffectDead()
	{
		isDeadEffect = true;

		yield return new WaitForSeconds(2f);

		float amount = 0;
		tweenEffectDead = DOTween.To(() => amount, x => amount = x, 1f, 2.5f)
			.SetEase(Ease.Linear)
			.OnUpdate(() =>
			{
				for (int i = 0; i < materials.Count; i++)
				{
					materials[i].SetFloat("_Threshold",amount);
				}
			})
			.OnComplete(() => { Destroy(gameObject); });

		yield return null;
	}
	/// <summary>
	/// Animation events on this object's Animator call these methods, which pass each event on to
	/// whatever state is current.
	/// </summary>
	public void EnterAnimation()
	{
		CurrentState.EnterAnimation();
	}
	public void MiddleAnimation()
	{
		CurrentState.MiddleAnimation();
	}
	public void EndAnimation()
	{
		CurrentState.EndAnimation();
	}
	public void EndAnimationTransform()
	{
		CurrentState.EndAnimationTransform();
	}
	public void StartAnimationTransform()
	{
		CurrentState.StartAnimationTransform();
	}
	
}
