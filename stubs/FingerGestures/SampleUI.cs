// Stand-in for FingerGestures' SampleUI, the sample scenes' help panel: it keeps the help text.
using UnityEngine;

public class SampleUI : MonoBehaviour
{
    public string helpText = "";
}
