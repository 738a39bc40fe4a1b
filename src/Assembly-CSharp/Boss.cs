/*
 * Runs the boss encounter's visual side: it spawns the boss model with its particle effects, plays
 * its animations and reports HP and charge changes through RoomManager events. Start does all its
 * setup before its first yield, and Attack, Summon, Hurt and Death use the objects it creates.
 * Each of those four starts a coroutine. Summon ends in a charged pose with charge set to true,
 * while Attack and Hurt clear it. Death stops any running attack or summon routine, shows its own
 * camera and then destroys the whole object through Clear.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Boss : MonoBehaviourBase
{
	private Transform _bossTransform;
	private Animation _ani;
	private ParticleSystem _effect_qianNiao;
	private ParticleSystem _effect_qianNiao2;
	/// <summary>
	/// Attack effects indexed by each player's position in the players pool's key list, filled by
	/// IAttack.
	/// </summary>
	private ParticleSystem[] _effect_atk;
	private ParticleSystem _effect_hurt;
	private int _hp;
	private bool _charge;
	private Coroutine _attackRoutine;
	private Coroutine _summonRoutine;
	/// <summary>
	/// Five death bursts, played one after another by IDeath.
	/// </summary>
	private ParticleSystem[] _effect_death = new ParticleSystem[5];

	public int hp
	{
		get
		{
			return _hp;
		}
		set
		{
			_hp = value;
		}
	}

	public bool charge
	{
		get
		{
			return _charge;
		}
		// Every assignment, even of an unchanged value, fires RoomManager.bossCharge.
		private set
		{
			_charge = value;
			RoomManager.bossCharge.SendEvent();
		}
	}

	IEnumerator Start()
	{
		// The model becomes a child of this object, so destroying this object in Clear also
		// removes the model and every effect still parented to it.
		GameObject t_obj = Instantiate(Resources.Load("Person/boss_01")) as GameObject;
		CapsuleCollider t_collider = t_obj.AddComponent<CapsuleCollider>();
		t_collider.radius = 0.4f;
		t_collider.height = 2f;
		t_collider.center = new Vector3(0f, 0.3f, 0f);
		_bossTransform = t_obj.transform;
		_bossTransform.parent = transform;
		_ani = t_obj.GetComponent<Animation>();

		GameObject t_effect = Instantiate(Resources.Load("Effect/effect/effect_20")) as GameObject;
		t_effect.transform.parent = t_obj.transform;
		t_effect.transform.localPosition = new Vector3(0f, 0.01f, 0f);
		// The scale of 6 is applied to the model, so the collider set above and all effect
		// children scale with it.
		t_obj.transform.localScale = new Vector3(6f, 6f, 6f);
		t_obj.transform.position = ConfigManager.scenelManager.GetBossPos(RoomManager.Instance.roomType);
		t_obj.transform.eulerAngles = ConfigManager.scenelManager.GetBossRotation(RoomManager.Instance.roomType);

		// Twenty attack effects are created up front and stopped; IAttack moves them onto players
		// when it needs them.
		_effect_atk = new ParticleSystem[20];
		for (int i = 0; i < _effect_atk.Length; i++)
		{
			_effect_atk[i] = (Instantiate(Resources.Load("Effect/effect/effect_23")) as GameObject).GetComponent<ParticleSystem>();
			_effect_atk[i].Stop();
			_effect_atk[i].transform.parent = t_obj.transform;
		}

		_effect_qianNiao = (Instantiate(Resources.Load("Effect/effect/effect_21")) as GameObject).GetComponent<ParticleSystem>();
		_effect_qianNiao2 = (Instantiate(Resources.Load("Effect/effect/effect_22")) as GameObject).GetComponent<ParticleSystem>();
		_effect_qianNiao.Stop();
		_effect_qianNiao2.Stop();

		_effect_hurt = (Instantiate(Resources.Load("Effect/effect/effect_24")) as GameObject).GetComponent<ParticleSystem>();
		_effect_hurt.Stop();
		_effect_hurt.transform.parent = t_obj.transform;
		_effect_hurt.transform.localPosition = Vector3.zero;

		for (int j = 0; j < _effect_death.Length; j++)
		{
			_effect_death[j] = (Instantiate(Resources.Load("Effect/effect/effect_25")) as GameObject).GetComponent<ParticleSystem>();
			_effect_death[j].Stop();
			_effect_death[j].transform.parent = t_obj.transform;
			// Each death burst gets a random local offset: x and z in -0.3 to 0.3, y in 0 to 1,
			// measured in the model's scaled space.
			_effect_death[j].transform.localPosition = new Vector3(Random.Range(-0.3f, 0.3f), Random.Range(0f, 1f), Random.Range(-0.3f, 0.3f));
		}

		// Both charge effects are hung on the right-hand finger bone found by this path, so they
		// follow the hand during animations.
		Transform t_hand = t_obj.transform.Find("Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 R Clavicle/Bip001 R UpperArm/Bip001 R Forearm/Bip001 R Hand/Bip001 R Finger1");
		_effect_qianNiao.transform.parent = t_hand;
		_effect_qianNiao2.transform.parent = t_hand;
		_effect_qianNiao.transform.localPosition = Vector3.zero;
		_effect_qianNiao2.transform.localPosition = Vector3.zero;

		// Initial HP comes from the boss_hp constant; SetHP also fires bossHp so listeners see the
		// starting value.
		SetHP(ConfigManager.constantManager.GetValue(FunctionName.boss_hp));
		charge = false;
		// Plays the entrance clip once, then crossfades to Wait after the clip's length has
		// passed.
		_ani.Play("Special");
		yield return new WaitForSeconds(_ani["Special"].length);
		_ani.CrossFade("Wait");
	}

	public void SetHP(int p_hp)
	{
		hp = p_hp;
		RoomManager.bossHp.SendEvent();
	}

	/// <summary>
	/// Destroying the object also ends any coroutine still running on this component.
	/// </summary>
	public void Clear()
	{
		_bossTransform = null;
		_ani = null;
		_effect_qianNiao = null;
		_effect_qianNiao2 = null;
		for (int i = 0; i < _effect_atk.Length; i++)
		{
			_effect_atk[i] = null;
		}
		_effect_death = null;
		_effect_hurt = null;
		Destroy(gameObject);
	}

	public void Attack()
	{
		// The handle is kept so IDeath can stop the routine midway; a second call overwrites the
		// first handle.
		_attackRoutine = StartCoroutine(IAttack());
	}

	public void Summon()
	{
		_effect_qianNiao.Stop();
		_effect_qianNiao2.Stop();
		_summonRoutine = StartCoroutine(ISummon());
	}

	public void Death()
	{
		StartCoroutine(IDeath());
	}

	public void Hurt()
	{
		StartCoroutine(IHurt());
	}

	IEnumerator IHurt()
	{
		AudioBuilder.Instance.Build("Sound_ui_09", false);
		charge = false;
		_effect_qianNiao.Stop();
		_effect_qianNiao2.Stop();
		_ani.Play("Hurt");
		_effect_hurt.Play();
		yield return new WaitForSeconds(_ani["Hurt"].length);
		_ani.Play("Wait");
	}

	IEnumerator IDeath()
	{
		if (_attackRoutine != null) StopCoroutine(_attackRoutine);
		if (_summonRoutine != null) StopCoroutine(_summonRoutine);
		// Temporary death camera: raised 5 units, moved 11 units along the boss's forward
		// direction, then turned back toward the point 5 units above the boss.
		GameObject t_camera = new GameObject();
		t_camera.AddComponent<Camera>();
		t_camera.transform.position = _ani.transform.position + new Vector3(0f, 5f, 0f);
		t_camera.transform.Translate(_ani.transform.forward * 11f);
		t_camera.transform.LookAt(_ani.transform.position + new Vector3(0f, 5f, 0f));
		// Waits until any hurt animation still playing has finished, so Die does not cut it off.
		yield return new WaitWhile(() => _ani.IsPlaying("Hurt"));
		_ani.Play("Die");
		for (int i = 0; i < _effect_death.Length; i++)
		{
			AudioBuilder.Instance.Build("Sound_ui_09", false);
			_effect_death[i].Play();
			// Bursts are spaced 0.1 to 0.5 seconds apart, and each one has its own sound.
			yield return new WaitForSeconds(Random.Range(0.1f, 0.5f));
		}
		AudioBuilder.Instance.Build("Sound_ui_25", false);
		yield return new WaitForSeconds(_ani["Die"].length);
		// After Die finishes, the last pose stays on screen for 3 more seconds before cleanup.
		yield return new WaitForSeconds(3f);
		Destroy(t_camera);
		Clear();
	}

	IEnumerator ISummon()
	{
		AudioBuilder.Instance.Build("Sound_ui_19", false);
		AudioBuilder.Instance.Build("Sound_ui_22", false);
		charge = false;
		_ani.CrossFade("Summon");
		yield return new WaitForSeconds(_ani["Summon"].length);
		_ani.CrossFade("storage");
		_effect_qianNiao.Play();
		charge = true;
	}

	IEnumerator IAttack()
	{
		charge = false;
		_effect_qianNiao.Stop();
		_effect_qianNiao2.Play();
		_ani.CrossFade("Relief");
		yield return new WaitForSeconds(_ani["Relief"].length);
		_effect_qianNiao2.Stop();
		_ani.CrossFade("Wait");
		// The keys are copied so the loop indexes a fixed list. Players with hp 0 or below get no
		// effect, and their slot stays unused.
		List<long> t_keys = new List<long>(RoomManager.Instance.PlayersPool().Keys);
		for (int i = 0; i < t_keys.Count; i++)
		{
			if (RoomManager.Instance.PlayersPool()[t_keys[i]].hp > 0)
			{
				_effect_atk[i].transform.position = RoomManager.Instance.PlayersPool()[t_keys[i]].model.transform.position;
				// The effect ends up at the origin of the player's transform and, being its child,
				// follows that player.
				_effect_atk[i].transform.parent = RoomManager.Instance.PlayersPool()[t_keys[i]].mTransform;
				_effect_atk[i].transform.localPosition = Vector3.zero;
				_effect_atk[i].Play();
			}
		}
		AudioBuilder.Instance.Build("Sound_ui_20", false);
		// After 3 seconds every attack effect still playing is stopped; the effects stay parented
		// to the players.
		yield return new WaitForSeconds(3f);
		for (int j = 0; j < _effect_atk.Length; j++)
		{
			if (_effect_atk[j].isPlaying)
			{
				_effect_atk[j].Stop();
			}
		}
	}

	/// <summary>
	/// Unity runs Start later, so the returned boss has no model yet.
	/// </summary>
	public static Boss Create()
	{
		Boss t_boss = new GameObject().AddComponent<Boss>();
		return t_boss;
	}
}
