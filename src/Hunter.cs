/*
 * Controls one hunter's animated attack on the tuziTF target. A catch turns the hunter toward the
 * target on the horizontal plane, plays ready and then attack while tweening to tuzi_bei_TF, and
 * sends RunOrCatched to the target once the ready clip ends. Animation events on the attack and
 * finish clips start delayed Messenger broadcasts, and the onetime flag lets only one broadcast
 * start each time it is set. In a two-hunter mode, a coroutine repeatedly moves this hunter to the
 * midpoint of the pair and turns the two toward each other until StopRepeatAttack stops it. The
 * broadcasts fire only while API.hunting is true.
 */
using UnityEngine;
using System;
using System.Collections;

public class Hunter : MonoBehaviour 
{
	public Transform tuziTF;
	public Transform tuzi_bei_TF;
	public TrackableEventHandler trackable;

	public bool terrible=true;  //是否吼叫

	private Animation mAnimation;
	/// <summary>
	/// -1 marks a duration not yet computed; GetHuntTime and GetAttackLoopTime fill these in
	/// lazily.
	/// </summary>
	private float huntTime=-1;
	private float attackLoopTime=-1;

	private Action action1;

	/// <summary>
	/// While set, the next clip-end event starts a delayed broadcast and clears the flag.
	/// </summary>
	private bool onetime=true;

	public SoundControl currentSoundControl;

	/// <summary>
	/// Sums every clip except defualt, touch and finish, and records finish's length as
	/// attackLoopTime along the way; with ready at 1.0s and attack at 1.5s it returns 2.5.
	/// mAnimation must be set first, by InitializeAnimation or RunAndAttack.
	/// </summary>
	public float GetHuntTime()
	{
		if (huntTime==-1) {
			huntTime=0;
			foreach (AnimationState state in mAnimation) {
				if(state.clip.name=="defualt"||state.clip.name=="touch"){
					continue;
				}
				if(state.clip.name=="finish"){
					attackLoopTime=state.clip.length; //它有个循环所以length以这里为准
					continue;
				}
				huntTime+=state.clip.length;
			}
		}
		return huntTime;
	}

	/// <summary>
	/// Returns 0 when no clip is named finish; the value is cached after the first call.
	/// </summary>
	public float GetAttackLoopTime()
	{
		if (attackLoopTime==-1) {
			attackLoopTime=0;
			foreach (AnimationState state in mAnimation) {
				if(state.clip.name=="finish"){
					attackLoopTime=state.clip.length;
				}
			}
		}
		return attackLoopTime;
	}

	//设置动画
	private void InitializeAnimation()
	{
		// The setup runs once; later calls skip it because mAnimation is already set.
		if (mAnimation==null) {

			if(currentSoundControl==null)
				currentSoundControl=GetComponentInParent<SoundControl>();

			mAnimation = GetComponent<Animation>();
			foreach (AnimationState state in mAnimation)
			{
				// defualt, touch and finish loop, while ready and attack play once so that queued
				// clips can follow them.
				if(state.clip.name=="defualt"||state.clip.name=="touch"||state.clip.name=="finish"){
					state.wrapMode=WrapMode.Loop;
				}else{
					state.wrapMode=WrapMode.Default;
				}
				if(state.clip.name=="attack"){

					// 动画事件的定义
					AnimationEvent evt = new AnimationEvent();

					evt.functionName ="OnAttackAnimationEnd";

					// The event's time stays at its default of 0, so it fires as the clip starts;
					// passing the clip length lets the handler wait that long and act when the
					// clip ends.
					evt.floatParameter=state.clip.length;

					//启用攻击动画事件
					mAnimation.GetClip("attack").AddEvent(evt);
				}else if(state.clip.name=="finish"){

					// 动画事件的定义
					AnimationEvent evt = new AnimationEvent();
					
					evt.functionName ="OnFinishAnimationEnd";
					
					evt.floatParameter=state.clip.length;

					mAnimation.GetClip("finish").AddEvent(evt);
				}
			}

			onetime=true;
			mAnimation.Play("defualt");


			//动画完成后旋转方向
			action1=OnRotateTo;
		}
	}

	public void CatchTheRabbit ()
	{
		InitializeAnimation ();
		
		// Reparented under the target's grandparent with zero rotation, so the helper's local
		// angles become the heading in that frame.
		transform.parent = tuziTF.parent.parent;
		transform.localEulerAngles = Vector3.zero;

		GameObject temp = new GameObject ("temp");
		temp.transform.SetParent (transform);

		temp.transform.localPosition=Vector3.zero;
		temp.transform.localEulerAngles = Vector3.zero;
		// Only the yaw of the look direction is kept, so the hunter turns on the horizontal plane
		// without tilting.
		temp.transform.LookAt (tuziTF);
		temp.transform.localEulerAngles = new Vector3 (0f, temp.transform.localEulerAngles.y, 0f);


		Vector3 result = temp.transform.eulerAngles;

		// Copying the helper's local angles turns the hunter toward the target; the helper is
		// destroyed afterwards.
		transform.localEulerAngles = temp.transform.localEulerAngles;

		OnRotateTo ();

		Destroy (temp);
	}
	
	/// <summary>
	/// Same facing step as CatchTheRabbit, but the attack starts at once with no ready clip.
	/// </summary>
	public void RepeatCatchTheRabbit ()
	{
		InitializeAnimation ();
		
		transform.parent = tuziTF.parent.parent;
		transform.localEulerAngles = Vector3.zero;
		
		GameObject temp = new GameObject ("temp");
		temp.transform.SetParent (transform);
		
		temp.transform.localPosition=Vector3.zero;
		temp.transform.localEulerAngles = Vector3.zero;
		temp.transform.LookAt (tuziTF);
		temp.transform.localEulerAngles = new Vector3 (0f, temp.transform.localEulerAngles.y, 0f);
		
		Vector3 result = temp.transform.eulerAngles;
		
		transform.localEulerAngles = temp.transform.localEulerAngles;
		
		OnRepeatRotateTo ();
		
		Destroy (temp);
	}

	
	//看向目标并回调执行事件
	private void OnRotateTo()
	{
		// Ready's length sets both when the target is warned and when the move starts; with ready
		// at 1.2s and attack at 0.8s, the warning goes out at 1.2s and the hunter travels from
		// 1.2s to 2.0s.
		float delay=mAnimation.GetClip("ready").length;

		PlayAttackSound ();
		mAnimation.Play("ready");
		StartCoroutine(WarnTheRabbit (delay));

		//调用视角中心攻击动画player
		mAnimation.PlayQueued("attack");
		float duration = mAnimation.GetClip("attack").length;
		LeanTween.move (gameObject, tuzi_bei_TF.position, duration).delay = delay;
	}

	private void OnRepeatRotateTo()
	{
		PlayAttackSound ();
		StartCoroutine(WarnTheRabbit (0.01f));
		
		//调用视角中心攻击动画player
		mAnimation.Play("attack");
		// Sets onetime again so the attack clip's event can start its delayed broadcast.
		onetime=true;
		float duration = mAnimation.GetClip("attack").length;
		LeanTween.move (gameObject, tuzi_bei_TF.position, duration).delay = 0.01f;
	}

	private void PlayAttackSound()
	{
		// Looked up lazily from the parents; when none exists, the sound calls are skipped.
		if (currentSoundControl==null) {
			currentSoundControl=GetComponentInParent<SoundControl>();
		}
		if (currentSoundControl!=null) {
			currentSoundControl.StopPlayingSound();
			currentSoundControl.PlayAttackSound();
		}
	}

	private void StopAttackSound()
	{
		if (currentSoundControl!=null) {
			currentSoundControl.StopPlayingSound();
		}
	}

	//直接向位置1进行冲刺并攻击
	public void RunAndAttack (Vector3 position)
	{
		// Setup for the case where InitializeAnimation has not run: it sets wrap modes and plays
		// defualt, but adds no animation events and leaves currentSoundControl for PlayAttackSound
		// to find.
		if (mAnimation==null) {

			mAnimation = GetComponent<Animation>();
			foreach (AnimationState state in mAnimation)
			{
				if(state.clip.name=="defualt"||state.clip.name=="touch"||state.clip.name=="finish"){
					state.wrapMode=WrapMode.Loop;
				}else{
					state.wrapMode=WrapMode.Default;
				}
			}
			mAnimation.Play("defualt");
			
			
			//动画完成后旋转方向
			action1=OnRotateTo;
		}

		float delay=mAnimation.GetClip("ready").length;
		mAnimation.Play("ready");

		PlayAttackSound ();
		// attack and finish are queued behind ready; finish loops, so the hunter holds that pose
		// after arriving.
		mAnimation.PlayQueued("attack");
		mAnimation.PlayQueued("finish");

		float duration = mAnimation.GetClip("attack").length;
		
		GameObject temp = new GameObject (name + "_temp");
		temp.transform.position = position;
		// SetParent keeps the world position, so the helper's local position becomes the target
		// point in animalGo space.
		temp.transform.SetParent (trackable.animalGo.transform);
		temp.transform.localScale = Vector3.one;
		temp.transform.localEulerAngles = Vector3.zero;
		// Pulled back along local z by half the hunter's BoxCollider depth, so a depth of 2 moves
		// the point 1 unit back; if that lands behind the hunter's own local z, the animalGo
		// origin is used instead.
		temp.transform.localPosition = temp.transform.localPosition - new Vector3(0f, 0f, 0.5f * GetComponent<BoxCollider>().size.z);

		if (temp.transform.localPosition.z < transform.localPosition.z) {
			temp.transform.localPosition = Vector3.zero;
		}
		// The move starts after ready and lasts as long as the attack clip.
		LeanTween.move (gameObject, temp.transform.position, duration).delay = delay;
		
		Destroy (temp);
	}

	//用于完成狩猎后ipad不启用追踪
	public void StopRepeatAttack(){
		// Stopping all coroutines ends the RepeatAttackingWithHunter loop and any pending delayed
		// broadcasts before the reset.
		StopAllCoroutines();//强制怪物不循环
		ResetOnAttackCompelete();
	}

	/// <summary>
	/// Uses the same target rule as RunAndAttack but places the hunter there at once instead of
	/// tweening.
	/// </summary>
	public void RunAndAttackLoop (Vector3 position)
	{
		GameObject temp = new GameObject (name + "_temp");
		temp.transform.position = position;
		temp.transform.SetParent (trackable.animalGo.transform);
		temp.transform.localScale = Vector3.one;
		temp.transform.localEulerAngles = Vector3.zero;
		temp.transform.localPosition = temp.transform.localPosition - new Vector3(0f, 0f, 0.5f * GetComponent<BoxCollider>().size.z);

		if (temp.transform.localPosition.z < transform.localPosition.z) {
			temp.transform.localPosition = Vector3.zero;
		}

		transform.position=temp.transform.position;
		
		Destroy (temp);
	}

	//iPad攻击两次
	public void RepeatRunAndAttack (Hunter hunter1,Hunter hunter2)
	{
		// Stops any queued clips, then loops finish while the coroutine moves the pair.
		mAnimation.Stop();
		mAnimation.Play("finish");

		StartCoroutine(RepeatAttackingWithHunter(hunter1,hunter2));  
	}

	IEnumerator RepeatAttackingWithHunter(Hunter hunter1,Hunter hunter2){
		PlayAttackSound();
		// Waits one finish loop; GetHuntTime or GetAttackLoopTime must have computed
		// attackLoopTime first.
		yield return new WaitForSeconds (attackLoopTime);
		// The loop ends if either hunter is null or destroyed.
		if (hunter1==null||hunter2==null) {
			yield break;	
		}
		hunter2.transform.localPosition=new Vector3(hunter2.transform.localPosition.x,0,hunter2.transform.localPosition.z);
		// Midpoint on x and z at hunter2's height: hunter1 at x 0, z 0 and hunter2 at x 4, z 2
		// give x 2, z 1.
		Vector3 point=new Vector3((hunter1.transform.position.x+hunter2.transform.position.x)*0.5f,
		                          hunter2.transform.position.y,
		                          (hunter1.transform.position.z+hunter2.transform.position.z)*0.5f);
		RunAndAttackLoop(point);
		// Both hunters face each other, then keep only their yaw so neither tilts.
		hunter1.transform.LookAt(hunter2.transform);
		hunter2.transform.LookAt(hunter1.transform);
		
		hunter1.transform.localEulerAngles=new Vector3(0,hunter1.transform.localEulerAngles.y,0);
		hunter2.transform.localEulerAngles=new Vector3(0,hunter2.transform.localEulerAngles.y,0);

		// Restarts itself, so the cycle repeats every attackLoopTime until StopRepeatAttack runs
		// or a hunter is missing.
		StartCoroutine(RepeatAttackingWithHunter(hunter1,hunter2));
	}

	IEnumerator WarnTheRabbit(float delay)
	{
		yield return new WaitForSeconds (delay);
		if (tuziTF != null)
		{
			// DontRequireReceiver keeps SendMessage from logging an error when the target has no
			// RunOrCatched method; with no target, the hunt is reported finished instead.
			tuziTF.SendMessage("RunOrCatched", transform, SendMessageOptions.DontRequireReceiver);
		}else
		{
			Messenger.Broadcast("HunterSystem_OnHuntingFinish");
		}
	}
	
	private void OnAttackAnimationEnd(float time)
	{
		// Only the first event after onetime is set starts the delay; events from later loops of
		// the clip are ignored until onetime is set again.
		if(onetime)
		{
			StartCoroutine(DelayOnAttackAnimationEnd(time));
			onetime=false;
		}
	}

	IEnumerator DelayOnAttackAnimationEnd(float time)
	{
		yield return new WaitForSeconds(time);
		// Broadcasts only if the hunt is still running after the wait.
		if(API.hunting)
			Messenger.Broadcast<Hunter>("HunterSystem_OnAttackAnimationEnd", this);
	}

	private void OnFinishAnimationEnd(float time)
	{
		if(onetime)
		{
			StartCoroutine(DelayOnAnimationFinish(time));
			onetime=false;
		}
	}

	IEnumerator DelayOnAnimationFinish(float time)
	{
		yield return new WaitForSeconds(time);
		if(API.hunting)
			Messenger.Broadcast("HunterSystem_OnHuntingFinish");
	}

	/// <summary>
	/// If the prey was caught, the looping finish clip plays and onetime is set so its event can
	/// report the end; if not, the hunt ends at once while hunting is on.
	/// </summary>
	public void IsThePrayBeCatched (bool isCatched)
	{
		if (isCatched)
		{
			mAnimation.Play("finish");
			onetime=true;
		}else
		{
			if(API.hunting)
				Messenger.Broadcast("HunterSystem_OnHuntingFinish");
		}
	}

	public void ResetOnAttackCompelete()//完成劫持时强制小动物回到原始位置
	{
		if(API.hunting && trackable.subGo!=null)
		{	//动物原地发呆
			// cancelAll stops every LeanTween tween, not only this hunter's, so any move in
			// progress ends where it is.
			LeanTween.cancelAll(true);

			//瞬间清除残留的两个循环动画
			mAnimation.Play("defualt");

			// Playing defualt first replaces any looping clip, and then the trackable restores the
			// model's original data.
			trackable.ResetModelOriginalData();
		}
	}

}
