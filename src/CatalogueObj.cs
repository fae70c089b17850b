/*
 * OnObj waits until the frame ends, then broadcasts this GameObject's name on "CatalogueObj".
 */
using UnityEngine;
using System.Collections;

public class CatalogueObj : MonoBehaviour {
	
	public void OnObj(){
		StartCoroutine("Delay");
	}
	
	IEnumerator Delay(){
		yield return new WaitForEndOfFrame();
		Messenger.Broadcast<string>("CatalogueObj",name); 
	}
	
}
