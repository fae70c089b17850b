/*
 * Caches the required SampleUI in Awake and hands it the subclass's help text in Start.
 */
using UnityEngine;

[RequireComponent(typeof(SampleUI))]
public class SampleBase : MonoBehaviour
{
	SampleUI ui;

	public SampleBase()
	{}

	protected virtual string GetHelpText()
	{
		return string.Empty;
	}

	public SampleUI UI
	{
		get { return ui; }
	}

	protected virtual void Awake()
	{
		ui = GetComponent<SampleUI>();
	}

	// Use this for initialization
	protected virtual void Start()
	{
		ui.helpText = GetHelpText();
	}

	public static Vector3 GetWorldPos( Vector2 screenPos )
	{
		Ray ray = Camera.main.ScreenPointToRay( screenPos );
		// Ray parameter where z reaches 0; an origin z of -10 and a direction z of 1 give 10.
		float dist = -ray.origin.z / ray.direction.z;
		return ray.GetPoint( dist );
	}

}
