/*
 * Exposes the scene's DigitalEyewearBehaviour through a static property that searches for it once
 * and caches it.
 */
using UnityEngine;

namespace Vuforia
{
    /// <summary>
    /// A custom handler that implements the Eyewear functionality.
    /// </summary>
    public class DigitalEyewearBehaviour : DigitalEyewearAbstractBehaviour
    {
        static DigitalEyewearBehaviour mDigitalEyewearBehaviour = null;
        public static DigitalEyewearBehaviour Instance
        {
            get
            {
                // Unity's overloaded == treats a destroyed object as null, so the search runs
                // again after destruction. It yields null when no such object exists.
                if (mDigitalEyewearBehaviour == null)
                {
                    mDigitalEyewearBehaviour = FindObjectOfType<DigitalEyewearBehaviour>();
                }
                return mDigitalEyewearBehaviour;
            }
        }
    }
}
