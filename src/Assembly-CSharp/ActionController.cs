/*
 * Drives a character's Animator through an integer "ActionState" parameter, a "Squat" bool and the
 * playback speed. The constructor looks for clips named Atk1 or Atk2, records their length and
 * registers AtkEnd with ActionCallback. It also gives event-free attack clips an end-of-clip
 * event, so a finished attack returns to idle through AtkEnd.
 */
using UnityEngine;

public class ActionController 
{
	private Animator _animator;

	private int _state;
	private bool _squat;

	public float _atkLength{ get; private set;}

	public ActionController(Animator p_animator)
	{
		_animator=p_animator;
		for(int i=0;i<_animator.runtimeAnimatorController.animationClips.Length;i++)
		{
			if(_animator.runtimeAnimatorController.animationClips[i].name=="Atk1"||_animator.runtimeAnimatorController.animationClips[i].name=="Atk2")
			{
				// If both attack clips exist, the length kept is that of the later clip in the
				// array. AddAtkEnd is called once per matching clip.
				_atkLength=_animator.runtimeAnimatorController.animationClips[i].length;
                ActionCallback.Create(_animator.gameObject).AddAtkEnd(AtkEnd);
				// A clip that already has any event is left unchanged.
				if(_animator.runtimeAnimatorController.animationClips[i].events.Length>0)
				{
					continue;
				}
				AnimationEvent animationEvent=new AnimationEvent();
				// Placing the event at the clip's full length makes it fire on the last frame.
				animationEvent.time=_animator.runtimeAnimatorController.animationClips[i].length;
				animationEvent.functionName=ActionCallback.atkEndFunction;
				_animator.runtimeAnimatorController.animationClips[i].AddEvent(animationEvent);
			}
		}
	}

	public void AtkEnd()
	{
		// A late end event is ignored once another action has replaced the attack.
		if(_state==(int)ActionType.atk)
		{
			PlayAction(ActionType.idle);
		}
	}

	/// <summary>
	/// 播放角色待机，移动，跳跃动作
	/// </summary>
	public void PlayAction(ActionType p_type)
	{
		_state=(int)p_type;
		if(_animator)
		{
			if(p_type==ActionType.atk)
			{
				// Attacks play at speed 2 and every other action at speed 1.
				_animator.speed=2f;
			}
			else
			{
				_animator.speed=1f;
			}
			_animator.SetInteger("ActionState", _state);	
		}
	}

	public void SetSquat(bool p_squat)
	{
		_squat=p_squat;
		_animator.SetBool("Squat",p_squat);
	}
}
