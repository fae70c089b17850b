using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;


//-----------------------------------------------
// サンプルエフェクトスクリプト.
//   Simple effect script sample.
//-----------------------------------------------
public class EffectScriptSample : NcEffectBehaviour
{
    // Awake is called when the script instance is being loaded.
    void Awake()
    {

    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    // Update is called at fixed time
    void FixedUpdate()
    {

    }

    // LateUpdate is called after all Update functions have been called.
    public void LateUpdate()
    {

    }


    // Show handles with OnDrawGizmos.
    void OnDrawGizmos()
    {

    }
}
