using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;


//-----------------------------------------------
// リンクオブジェクト（分離オブジェクト）.
//   Link object (detach object).
//-----------------------------------------------
public class NcDetachObject : NcEffectBehaviour
{

    // リンクゲームオブジェクト.
    //   It is link GameObject.
    public GameObject m_LinkGameObject;

    //-------------------------------------------
    // Create.

    // Attach and Create.
    // リンクゲームオブジェクトを設定する / Set link GameObject.
    //  GameObject parentObject = リンクオブジェクトを追加する対象のゲームオブジェクト / It is target GameObject to add NcDetachObject.
    //  GameObject linkObject = 関連付けるゲームオブジェクト / It is GameObject that you want to associate.
    public static NcDetachObject Create(GameObject parentObj, GameObject linkObject)
    {
        // Each call adds another component; an existing one on parentObj is not reused.
        NcDetachObject detach = parentObj.AddComponent<NcDetachObject>();
        //  リンクオブジェクトを設定 / Set link GameObject.
        detach.m_LinkGameObject = linkObject;
        return detach;
    }


    //-------------------------------------------
    public override void OnUpdateEffectSpeed(float fSpeedRate, bool bRuntime)
    {
        // Only runtime speed changes are passed on to the linked object.
        if (bRuntime)
        {
            //  ランタイム変更.
            NsEffectManager.AdjustSpeedRuntime(m_LinkGameObject, fSpeedRate);
        }
    }
    //  OnUpdateEffectSpeed.


    //-------------------------------------------
    public override void OnSetActiveRecursively(bool bActive)
    {
        // The linked object is switched on and off with this effect; a missing link is skipped.
        if (m_LinkGameObject != null)
        {
            NsEffectManager.SetActiveRecursively(m_LinkGameObject, bActive);
        }
    }
    //  OnSetActiveRecursively.
}
