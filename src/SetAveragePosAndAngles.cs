/*
 * Keeps the transform's position and local Euler angles as periodic samples. Update takes one
 * sample every cycleTime seconds into arrays that hold only one slot, so only the latest sample
 * survives. Setting isCamLeave to true snaps the transform to the average of the stored samples.
 * SetIsCamLeave(true) also deactivates the object after 1.5 seconds. Initialize runs on enable and
 * on start to clear samples and timing.
 */
using UnityEngine;
using System.Collections;

public class SetAveragePosAndAngles : MonoBehaviour
{
    private int index;
    /// <summary>
    /// Length 1, matching the wrap at index 1 in Update, so the average is always the single latest
    /// sample.
    /// </summary>
    Vector3[] positions = new Vector3[1];
    Vector3[] eulerAngles = new Vector3[1];
    private Transform mTransform;
    private float cycleTime = 1.0f;
    private float preTime;

    private bool _isCamLeave;
    public bool isCamLeave
    {
        get
        {
            return _isCamLeave; 
        }
        set
        {
            _isCamLeave = value;
            if (_isCamLeave)
            {
                // Averaging happens only when the value is set to true; setting it to false leaves
                // the transform alone.
                AveragePosAndAngles();
            }
        }
    }

    public void SetIsCamLeave(bool enable)
    {
        isCamLeave = enable;
        // Cancels any pending DelayToDisappear, so calling with false keeps the object active.
        StopAllCoroutines();
        if (enable)
        {
            StartCoroutine(DelayToDisappear());
        }
    }

    IEnumerator DelayToDisappear()
    {
        yield return new WaitForSeconds(1.5f);
        gameObject.SetActive(false);
    }

    void Initialize()
    {
        if (mTransform == null)
        {
            mTransform = transform;
        }
        preTime = Time.time;
        index = 0;
        isCamLeave = false;

        // Clearing sets every slot to Vector3.zero, which the averaging treats as an empty slot.
        System.Array.Clear(positions, 0, positions.Length);
        System.Array.Clear(eulerAngles, 0, eulerAngles.Length);
    }
    void OnEnable()
    {
        Initialize();
    }
	// Use this for initialization
	void Start () {
        Initialize();
	}
	
	// Update is called once per frame
	void Update ()
    {
        if (Time.time - preTime >= cycleTime)
        {
            preTime = Time.time;
            positions[index] = mTransform.position;
            eulerAngles[index] = mTransform.localEulerAngles;

            index++;
            if (index == 1)
            {
                index = 0;
            }
        }
	}

    /// <summary>
    /// 求出平均位置和欧拉角
    /// </summary>
    public void AveragePosAndAngles()
    {
        if (mTransform != null)
        {
            Vector3 sumPos = Vector3.zero;
            int count = 0;
            for (int i = 0; i < positions.Length; i++)
            {
                // A zero vector counts as empty and stops the sum, so a real sample taken exactly
                // at the origin is ignored.
                if (positions[i] != Vector3.zero)
                {
                    sumPos = sumPos + positions[i];
                    count++;
                }
                else { break; }
            }

            // Within the first cycleTime second after enabling there is no sample yet, so the
            // transform is left unchanged.
            if (count == 0) return;
            // Example: the one stored sample is (2,0,4), count is 1, so the position becomes
            // (2,0,4).
            mTransform.position = sumPos / count;

            sumPos = Vector3.zero;
            for (int i = 0; i < count ; i++)
            {
                if (eulerAngles[i] != Vector3.zero)
                {
                    sumPos += eulerAngles[i];
                }
                else break;
            }
            mTransform.localEulerAngles = sumPos / count;
        }
    }

}
