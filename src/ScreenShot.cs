/*
 * Takes a screenshot when the TakeScreenShot or JoystickButton7 message arrives. A coroutine hides
 * an object, prepares a temporary camera copied from the main camera along with the logo and UI,
 * reads the screen into a Texture2D created in Start, and writes it as a PNG to a folder that
 * depends on the platform. It then passes the file path to native code on iOS or Android, restores
 * the UI, destroys the temporary objects and shows a message in the current language.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using System.Runtime.InteropServices;
using System;

public class ScreenShot : MonoBehaviour
{
    public GameObject cameratip;
	private string imagePath;
	private AudioSource cameraAudio;
	private Texture2D screenShot;
	private byte[] bytes;
	private FileStream fs;
	public Canvas LogoCanvas;
	public UIControl uiControl;
	public static string Image = "Bild wurde gespeichert" ; 
	public GameObject YuYanObj;

    public GameObject Logo;
	
	/// <summary>
	/// Binds to a native symbol linked into the iOS build; it is called only when running on
	/// iPhone.
	/// </summary>
	[DllImport("__Internal", EntryPoint="_SavePhoto")] 
	private static extern void _SavePhoto(string readAddr);

	void Start()
	{
		Messenger.AddListener ( "TakeScreenShot" ,  TakeScreenShot ) ;
        Messenger.AddListener("JoystickButton7" ,  JoystickButton7 ) ;


		if(Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
		{
			// Mobile builds write to persistent data. The Windows editor strips "/Assets" so files
			// land in the project root. On any other platform imagePath stays null and the path
			// starts with the slash.
			imagePath = Application.persistentDataPath;
		}
		else if(Application.platform == RuntimePlatform.WindowsPlayer)
		{
			imagePath = Application.dataPath; 
		}
		else  if(Application.platform == RuntimePlatform.WindowsEditor)
		{
			imagePath = Application.dataPath; 
			imagePath = imagePath.Replace ( "/Assets" , null ) ;
		}

		
		cameraAudio = GetComponent<AudioSource>();
		// Created once at the screen size that applies in Start, and reused for every shot.
		screenShot= new Texture2D(Screen.width,Screen.height,TextureFormat.RGB24, false);
	}

    void JoystickButton7()
    {
        TakeScreenShot();
    }

	public void TakeScreenShot()
	{
		StartCoroutine(TakeScreenShotCoroutine());
	}
	
	public IEnumerator TakeScreenShotCoroutine( )
	{
	    
		Debug.Log(YuYanObj);
        if (YuYanObj != null && YuYanObj.activeInHierarchy)
        {
            YuYanObj.SetActive(false);
        }
		// The name only goes down to the second, and FileMode.Create overwrites, so two shots in
		// the same second share one file.
		string imageName = "DraveLinAnimal" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".png";
		RenderTexture rt = new RenderTexture(Screen.width, Screen.height, 32);

        // Waits until rendering for the frame has finished before building the shot camera.
        yield return new WaitForEndOfFrame();
		Camera shotCam = new GameObject ( "shotCam" ).AddComponent<Camera>();
		shotCam . clearFlags = CameraClearFlags.Depth;
		shotCam.gameObject.AddComponent<FlareLayer>();
		
		Skybox skybox = Camera.main.gameObject.GetComponent<Skybox>();
		if(skybox != null)
		{
			Material skymat = skybox.material;
			shotCam.gameObject.AddComponent<Skybox>().material = skymat;
		}
		
		// CopyFrom takes all the main camera's settings, so targetTexture has to be set afterwards
		// or it would be overwritten.
		shotCam.CopyFrom ( Camera.main );
		shotCam.targetTexture = rt;

        LogoCanvas.gameObject.SetActive(true);
		
		// Scene names decide the setup. "viewer" only puts the logo canvas into camera space;
		// "main" shows Logo, toggles the UI and renders shotCam into rt.
		if(UnityEngine.Application.loadedLevelName.Contains("viewer"))
		{
			LogoCanvas.renderMode = RenderMode.ScreenSpaceCamera ;
			LogoCanvas.worldCamera = Camera.main;
			yield return null;
		    yield return new WaitForEndOfFrame();
		
		RenderTexture.active = null;
		}
		else if(UnityEngine.Application.loadedLevelName.Contains("main"))
		{
		    if(Logo != null)
            {
                Logo.SetActive(true);
            }
            uiControl.ToggleUI();
            yield return null;
            yield return new WaitForEndOfFrame();

            RenderTexture.active = null;
            shotCam.Render();
		}
		
		// ReadPixels reads from the active render target, which was set to null above, so this
		// captures the screen rather than rt.
		screenShot . ReadPixels ( new Rect(0,0,Screen.width , Screen.height) ,0,0);
		cameraAudio.Play();
		
		yield return null;
		yield return null;
		//直接保存文件
		byte[] bytes = screenShot.EncodeToPNG();
		fs=new FileStream(imagePath+"/"+imageName,FileMode.Create);
		fs.Write(bytes, 0, bytes.Length);
		fs.Flush();
		fs.Close();
		
		// Polls once per frame until the written file can be seen on disk, before the native save
		// is asked for.
		while(!File.Exists(imagePath+"/"+imageName)){
			yield return null;
		}
		
		if(Application.platform == RuntimePlatform.IPhonePlayer){
			_SavePhoto(imagePath+"/"+imageName);
		}
		if(Application.platform == RuntimePlatform.Android){
			API.Log(">>>>>>>>>" + imagePath+"/"+imageName) ;
			SavePhoto_Android(imagePath+"/"+imageName);
		}	

        //恢复UI状态
        if (uiControl != null)
        {
            // Calls ToggleUI a second time, which undoes the toggle made in the "main" branch.
            uiControl.ToggleUI();
        }

        LogoCanvas.gameObject.SetActive(false);
		GameObject.Destroy ( shotCam.gameObject ) ;
		GameObject.Destroy ( rt ) ;
		yield return new WaitForEndOfFrame();
		
		if(Language.language == "_en"){
		Image = "picture saved"; 
	}
		else{
		 Image = "Bild wurde gespeichert"; 
	}
		

		API.ShowMessage(Image);


        if (YuYanObj != null)
        {

		 // GetInt returns 0 for a missing key, so the object stays hidden unless OpentextBL was
		 // saved as non-zero.
		 if(PlayerPrefs.GetInt ("OpentextBL") == 0) 
		 {				
		     YuYanObj.SetActive(false);
		 }
		 else
		 {
			YuYanObj.SetActive(true);
	     }  
        }
		
		
		
	 if(Logo != null)
	 {
	      Logo.SetActive(false);
	 }		
	}
	
	public void SwitchScene()
	{
		Application.LoadLevel("loading");
	}

    private void SavePhoto_Android(string fileName)
	{
		// Calls SavePhoto on the current Unity Android activity through JNI; the using blocks
		// release the Java references.
		using(AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
			using(AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
				jo.Call("SavePhoto",fileName);
			}
		}
	    
	}
	
}
