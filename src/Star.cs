/*
 * Shows or hides a star image when isOn is set, and plays its sound when the star turns on.
 */
using UnityEngine;
using UnityEngine.UI;

public class Star : MonoBehaviour
{

    public RawImage lightStar;
    public AudioSource audio;

    public float delay;

    private bool _isOn;

    public bool isOn
    {
        set
        {
            _isOn = value;
            // A positive delay reschedules show when turning on; show reads _isOn when it runs.
            if (delay > 0f && _isOn)
            {
                CancelInvoke("show");
                Invoke("show", delay);
            }
            else
            {
                show();
            }
        }
        get { return _isOn; }
    }

    void show()
    {
        lightStar.gameObject.SetActive(_isOn);
        if (_isOn && audio != null && audio.gameObject.activeInHierarchy)
        {
            audio.Play();
        }
    }

}
