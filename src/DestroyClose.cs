using UnityEngine;


public class DestroyClose : MonoBehaviour {

    public GameObject ButtonClose;
	// Use this for initialization
	void Start () {

   
    }
	
	// Update is called once per frame
	void Update () {
	
	
	}

    public void DelButtonClose()
    {
        // The button's name must be "Language_" plus an integer, or int.Parse throws.
        int slot = int.Parse(ButtonClose.name.Replace("Language_", string.Empty));
       
        Messenger.Broadcast<int>("DelButtonClose", slot);
        gameObject.SetActive(false);
        // Child 1 is the language tile placed in the slot.
        Destroy(ButtonClose.transform.GetChild(1).gameObject);

    }

    
	
}
