/*
 * Fires a single burst of particles along a swipe. Start turns off continuous emission, and each
 * Emit call aims the emitter along the heading and scales its forward speed by the swipe velocity
 * before emitting. The direction overload first maps a swipe direction to a vector.
 */
using UnityEngine;

public class SwipeParticlesEmitter : MonoBehaviour
{
	public ParticleEmitter emitter;
	public float baseSpeed = 4; // speed for a normal swipe
	public float swipeVelocityScale = 0.001f;

	void Start()
	{
		if( !emitter )
			emitter = GetComponent<ParticleEmitter>();

		emitter.emit = false;
	}

	public void Emit( Vector3 heading, float swipeVelocity )
	{
		// reorient the emitter's local xy plane to be aligned with the swipe heading
		emitter.transform.rotation = Quaternion.LookRotation( heading );
	
		// adjust emit speed based on swipe velocity
		Vector3 v = emitter.localVelocity;
		// Speed is baseSpeed times scale times velocity; with the defaults, a velocity of 250
		// gives 4 * 0.001 * 250 = 1.
		v.z = baseSpeed * swipeVelocityScale * swipeVelocity;
		emitter.localVelocity = v;
		
		emitter.Emit();
	}

	public static Vector3 GetSwipeDirectionVector( FingerGestures.SwipeDirection direction )
	{
		switch( direction )
		{
			case FingerGestures.SwipeDirection.Up:			return Vector3.up;
			// Diagonals are half the sum of two axes, with a length of about 0.71, not unit
			// length.
			case FingerGestures.SwipeDirection.UpRight:		return 0.5f * ( Vector3.up + Vector3.right );
			case FingerGestures.SwipeDirection.Right:		return Vector3.right;
			case FingerGestures.SwipeDirection.DownRight:	return 0.5f * ( Vector3.down + Vector3.right );
			case FingerGestures.SwipeDirection.Down:		return Vector3.down;
			case FingerGestures.SwipeDirection.DownLeft:	return 0.5f * ( Vector3.down + Vector3.left );
			case FingerGestures.SwipeDirection.Left:		return Vector3.left;
			case FingerGestures.SwipeDirection.UpLeft:		return 0.5f * ( Vector3.up + Vector3.left );
		}

		return Vector3.zero;
	}

	public void Emit( FingerGestures.SwipeDirection direction, float swipeVelocity )
	{
		Vector3 dirVec = GetSwipeDirectionVector( direction );
		Emit( dirVec, swipeVelocity );
	}
}
