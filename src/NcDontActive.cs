/*
 * Keeps its GameObject inactive: Awake deactivates it, and OnEnable does the same each time it is
 * reactivated, undoing the activation at once.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;


//-----------------------------------------------
// アクティブ禁止.
//-----------------------------------------------
public class NcDontActive : NcEffectBehaviour
{

    void Awake()
    {
        gameObject.active = false;
    }


    //-------------------------------------------
    // Enable/Disable.
    void OnEnable()
    {
        // ゲームオブジェクトのActiveを設定.
        gameObject.active = false;
    }
}
