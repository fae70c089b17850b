using UnityEngine;
using Vuforia;
public class OriginalData : MonoBehaviour {
    public Vector3 originalLocalScale;
    public Vector3 originalLocalEulerAngles;
    public TrackableEventHandler trackableEventHandler;
    // Use this for initialization
    void Start () {
        // Captured in Start, so ResetScaleAndRotate restores the values the object had when Start
        // ran.
        this.originalLocalScale = this.transform.localScale;
        this.originalLocalEulerAngles = this.transform.localEulerAngles;
    }
	
	public void ResetScaleAndRotate () {
        this.transform.localScale = this.originalLocalScale;
        this.transform.localEulerAngles = this.originalLocalEulerAngles;
    }
}
