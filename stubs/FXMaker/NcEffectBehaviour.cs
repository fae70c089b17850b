// Stand-in for FXMaker's NcEffectBehaviour, the base of the effect scripts: the hooks that
// NsEffectManager calls, which do nothing unless a script overrides them.
using UnityEngine;

public class NcEffectBehaviour : MonoBehaviour
{
    /// <summary>The effect's speed changes by the rate (bRuntime: while it plays).</summary>
    public virtual void OnUpdateEffectSpeed(float fSpeedRate, bool bRuntime)
    {
    }

    /// <summary>The effect is switched on or off by NsEffectManager.SetActiveRecursively.</summary>
    public virtual void OnSetActiveRecursively(bool bActive)
    {
    }
}
