using UnityEngine;

/// <summary>
/// Keeps this object alive through every later scene load.
/// </summary>
public class DontDestroy : MonoBehaviour {

	// Use this for initialization

	void Start () {

        //当跳转场景的时候，这个物体并不进行销毁。
         DontDestroyOnLoad(gameObject);
	
	}
	

	
}
