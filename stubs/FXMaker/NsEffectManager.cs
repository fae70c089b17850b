// Stand-in for FXMaker's NsEffectManager: changes an effect's speed and switches it on and off,
// telling every NcEffectBehaviour of the effect's object and children.
using UnityEngine;

public static class NsEffectManager
{
    /// <summary>Calls OnUpdateEffectSpeed(fSpeedRate, true) on every NcEffectBehaviour in the object and its children, inactive ones too.</summary>
    public static void AdjustSpeedRuntime(GameObject target, float fSpeedRate)
    {
        foreach (NcEffectBehaviour effect in target.GetComponentsInChildren<NcEffectBehaviour>(true))
            effect.OnUpdateEffectSpeed(fSpeedRate, true);
    }

    /// <summary>Sets the object and all its children active or inactive, then calls OnSetActiveRecursively(bActive) on their NcEffectBehaviours.</summary>
    public static void SetActiveRecursively(GameObject target, bool bActive)
    {
        NcEffectBehaviour[] effects = target.GetComponentsInChildren<NcEffectBehaviour>(true);
        SetActiveTree(target, bActive);
        foreach (NcEffectBehaviour effect in effects)
            effect.OnSetActiveRecursively(bActive);
    }

    // Children first, so that activating wakes each object once, when its root comes on.
    static void SetActiveTree(GameObject target, bool bActive)
    {
        for (int i = target.transform.childCount - 1; i >= 0; i--)
            if (i < target.transform.childCount)
                SetActiveTree(target.transform.GetChild(i).gameObject, bActive);
        target.SetActive(bActive);
    }
}
