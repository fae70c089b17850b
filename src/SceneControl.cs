/*
 * Switches a scene mode on and off and changes which scene the active tracked animals show. It
 * listens for joystick and open/close messages through Messenger. activeTrackableEventHandlerList
 * holds the currently tracked handlers, and currentIndex marks the one that scene cycling acts on;
 * AddActiveAnimal and RemoveActiveAnimal keep both up to date. Toggling the mode shows or hides
 * the left and right objects, swaps the button sprite, and tells every active handler to perform
 * or destroy its scene. Each handler carries its own sceneIndex, which cycles through 0 to
 * maxScene - 1.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic ;  
using UnityEngine.UI;
public class SceneControl : MonoBehaviour
{
	public GameObject left ;  
    public GameObject right ;
    public GameObject sceneBut ;
    public Sprite[] ImgScene ;
	// Using the scene control.
	public bool sceneMode = false;
	/// <summary>
	/// Static, so every instance shares it. False means a CloseCJ message turned scene mode off,
	/// which lets a later OPenCJ message turn it back on.
	/// </summary>
	public static bool sceneClose = true;
	public SelectObject selectObject ;
	public Camera outlineCamera ; 
    public GameObject cameratip;
	public GameObject GroundLightGo;
	/// <summary>
	/// Message shown on each toggle; SceneMode overwrites it every time, based on the current
	/// language.
	/// </summary>
	private static string Mode = "Hintergrund einschalten" ; 
	/// <summary>
	/// Index into activeTrackableEventHandlerList of the handler that left, right and default
	/// changes act on. Each add or remove resets it, so after a removal that leaves the list empty
	/// it is -1.
	/// </summary>
	private int currentIndex;
	
	
	//Scene index per animal
	public Dictionary<string,int> animalSceneIndexDic = new Dictionary<string, int> () ;
	//Current active trackableEventHandler
	public  ArrayList activeTrackableEventHandlerList = new ArrayList();	
	// MaxScene.
	private int maxScene = 6 ;
	
	void Start() {
        // Listeners are registered in Start, so messages sent before Start runs on this component
        // are not handled here. The int argument of JoystickButton4 is ignored.
        Messenger.AddListener<int>( "JoystickButton4" , JoystickButton4);     
		Messenger.AddListener("JoystickButton11" , JoystickButton11);
		Messenger.AddListener("JoystickButton12" , JoystickButton12);
		Messenger.AddListener("CloseCJ" , SceneClose);
		Messenger.AddListener("OPenCJ" , SceneOpen);
		// Dictionary.Add throws on a duplicate key, so each animal key may appear only once in
		// this table.
		animalSceneIndexDic.Add("yangtuo", 1);
		animalSceneIndexDic.Add("shenxianyu", 3);
		animalSceneIndexDic.Add("mayi", 2);
		animalSceneIndexDic.Add("bianfu", 2);
		animalSceneIndexDic.Add("xiong", 1);
		animalSceneIndexDic.Add("mifeng", 2);
		animalSceneIndexDic.Add("lanqiangyu", 3);
		animalSceneIndexDic.Add("wanlong", 1);
		animalSceneIndexDic.Add("shuiniu", 1);
		animalSceneIndexDic.Add("hudie", 2);
		animalSceneIndexDic.Add("hudieyu", 3);
		animalSceneIndexDic.Add("moxiangjing", 3);
		animalSceneIndexDic.Add("luotuo", 4);
		animalSceneIndexDic.Add("mao", 1);
		animalSceneIndexDic.Add("xiaochouyu", 3);
		animalSceneIndexDic.Add("gongji", 1);
		animalSceneIndexDic.Add("nainiu", 1);
		animalSceneIndexDic.Add("pangxie", 3);
		animalSceneIndexDic.Add("he", 1);
		animalSceneIndexDic.Add("eyu", 1);
		animalSceneIndexDic.Add("wuya", 1);
		animalSceneIndexDic.Add("wuzei", 3);
		animalSceneIndexDic.Add("gou", 1);
		animalSceneIndexDic.Add("haitun", 3);
		animalSceneIndexDic.Add("lu", 1);
		animalSceneIndexDic.Add("gezi", 1);
		animalSceneIndexDic.Add("long", 1);
		animalSceneIndexDic.Add("qingting", 2);
		animalSceneIndexDic.Add("yazi", 1);
		animalSceneIndexDic.Add("laoying", 1);
		animalSceneIndexDic.Add("jinqiangyu", 3);
		animalSceneIndexDic.Add("daxiang", 1);
		animalSceneIndexDic.Add("milu", 1);
		animalSceneIndexDic.Add("cangying", 2);
		animalSceneIndexDic.Add("huli", 1);
		animalSceneIndexDic.Add("qingwa", 2);
		animalSceneIndexDic.Add("changjinglu", 1);
		animalSceneIndexDic.Add("shanyang", 1);
		animalSceneIndexDic.Add("e", 1);
		animalSceneIndexDic.Add("daxingxing", 1);
		animalSceneIndexDic.Add("huangchong", 2);
		animalSceneIndexDic.Add("muji", 1);
		animalSceneIndexDic.Add("hema", 1);
		animalSceneIndexDic.Add("ma", 1);
		animalSceneIndexDic.Add("fengniao", 1);
		animalSceneIndexDic.Add("shuimu", 3);
		animalSceneIndexDic.Add("daishu", 1);
		animalSceneIndexDic.Add("piaochong", 2);
		animalSceneIndexDic.Add("bao", 1);
		animalSceneIndexDic.Add("shizi", 1);
		animalSceneIndexDic.Add("shiziyu", 3);
		animalSceneIndexDic.Add("xiyi", 1);
		animalSceneIndexDic.Add("longxia", 3);
		animalSceneIndexDic.Add("xique", 1);
		animalSceneIndexDic.Add("tanglang", 2);
		animalSceneIndexDic.Add("houzi", 1);
		animalSceneIndexDic.Add("wenzi", 2);
		animalSceneIndexDic.Add("laoshu", 1);
		animalSceneIndexDic.Add("zhangyu", 3);
		animalSceneIndexDic.Add("hujing", 3);
		animalSceneIndexDic.Add("tuoniao", 4);
		animalSceneIndexDic.Add("maotouying", 1);
		animalSceneIndexDic.Add("xiongmao", 1);
		animalSceneIndexDic.Add("yingwu", 1);
		animalSceneIndexDic.Add("kongque", 1);
		animalSceneIndexDic.Add("qie", 3);
		animalSceneIndexDic.Add("fenghuang", 1);
		animalSceneIndexDic.Add("zhu", 1);
		animalSceneIndexDic.Add("beijixiong", 5);
		animalSceneIndexDic.Add("yilong", 1);
		animalSceneIndexDic.Add("tuzi", 1);
		animalSceneIndexDic.Add("huanxiong", 1);
		animalSceneIndexDic.Add("yao", 3);
		animalSceneIndexDic.Add("xiniu", 1);
		animalSceneIndexDic.Add("xiezi", 4);
		animalSceneIndexDic.Add("haishen", 3);
		animalSceneIndexDic.Add("haigui", 3);
		animalSceneIndexDic.Add("haidan", 3);
		animalSceneIndexDic.Add("haima", 3);
		animalSceneIndexDic.Add("haibao", 3);
		animalSceneIndexDic.Add("shayu", 3);
		animalSceneIndexDic.Add("mianyang", 1);
		animalSceneIndexDic.Add("meihualu", 1);
		animalSceneIndexDic.Add("woniu", 2);
		animalSceneIndexDic.Add("she", 1);
		animalSceneIndexDic.Add("zhizhu", 2);
		animalSceneIndexDic.Add("songshu", 1);
		animalSceneIndexDic.Add("haixing", 3);
		animalSceneIndexDic.Add("fancheyu", 3);
		animalSceneIndexDic.Add("yanzi", 1);
		animalSceneIndexDic.Add("laohu", 1);
		animalSceneIndexDic.Add("wugui", 1);
		animalSceneIndexDic.Add("sanjiaolong", 1);
		animalSceneIndexDic.Add("bawanglong", 1);
		animalSceneIndexDic.Add("tujiu", 1);
		animalSceneIndexDic.Add("haixiang", 5);
		animalSceneIndexDic.Add("huangshulang", 1);
		animalSceneIndexDic.Add("dayan", 1);
		animalSceneIndexDic.Add("lang", 1);
		animalSceneIndexDic.Add("banma", 1);
	}

    void JoystickButton12()
    {
		ChangeSceneRight ( ) ;
    }
    void JoystickButton11()
    {
		ChangeSceneLeft ( ) ;
    }

    void JoystickButton4(int arg1)
    {
        SceneMode();
    }


	public void AddActiveAnimal( TrackableEventHandler trackableEventHandler ){
		
		// Every other active handler loses its outline first, so only the newly added or
		// reselected handler can end up outlined.
		if ( currentIndex  > -1 ) {
			foreach ( var t in activeTrackableEventHandlerList)
            {
				if ( (TrackableEventHandler)t != trackableEventHandler ){
					ClearOutLine((  (TrackableEventHandler)t).parentOfThis.transform ) ;
				}
			}
		}
		
		// A handler is never added twice. Re-adding one that is already in the list just makes it
		// the current one again.
		if ( !activeTrackableEventHandlerList.Contains ( trackableEventHandler ) ) {
			activeTrackableEventHandlerList.Add( trackableEventHandler ) ;
			currentIndex = activeTrackableEventHandlerList.Count - 1;
		}else{
			currentIndex = activeTrackableEventHandlerList.IndexOf ( trackableEventHandler );
		}	

		// An outline is drawn only when at least two animals are tracked; with a single animal
		// there is nothing to tell apart.
		if(activeTrackableEventHandlerList.Count > 1)  {
			AddOutLine ( trackableEventHandler.parentOfThis.transform  ) ;
		}
			
	}
	
	public void RemoveActiveAnimal( TrackableEventHandler trackableEventHandler  ) {
		
		// For a destroyed component, Unity's overloaded == makes this null check true, so the
		// method quits rather than touching a dead object.
		if ( this == null ||  trackableEventHandler == null || trackableEventHandler.parentOfThis == null){
			return;
		}
		
		if ( trackableEventHandler.parentOfThis != null ) {
			ClearOutLine(  trackableEventHandler.parentOfThis.transform ) ;
		}
		
		if ( activeTrackableEventHandlerList. Contains (  trackableEventHandler ) ) {
			// Reads the current handler before removal. With exactly two in the list and a
			// different one being removed, the survivor becomes the only one, so its outline is
			// cleared.
			TrackableEventHandler t = activeTrackableEventHandlerList[currentIndex] as TrackableEventHandler ;
			if(t != null && t.parentOfThis != null &&  activeTrackableEventHandlerList.Count == 2 && trackableEventHandler.parentOfThis.transform != t.parentOfThis.transform ){
				ClearOutLine(  t.parentOfThis.transform ) ;
			}
			
			activeTrackableEventHandlerList.Remove (  trackableEventHandler ) ;
		}				
		
			
		 // After any removal the last handler becomes current. Example: three handlers, remove
		 // one, Count is 2, so currentIndex is 1.
		 currentIndex = activeTrackableEventHandlerList.Count - 1;
		
		// currentIndex > 0 already implies at least two handlers. The newly current last handler
		// is outlined.
		if ( currentIndex > 0 && activeTrackableEventHandlerList.Count > 1 ){
			AddOutLine ( ( activeTrackableEventHandlerList[currentIndex] as TrackableEventHandler ) . parentOfThis.transform  ) ;
		}
	}
	
	/// <summary>
	/// Turns scene mode off only if it is on, and records that so SceneOpen can restore it.
	/// </summary>
	void SceneClose()
	{
		if(sceneMode){
			sceneClose = false ;
			SceneMode ( );
		}
	}
	
	/// <summary>
	/// Acts only after SceneClose has switched the mode off. Example: the mode is off, then CloseCJ
	/// and OPenCJ arrive; sceneClose stays true, so the mode stays off.
	/// </summary>
	void SceneOpen()
	{
		if(!sceneClose){
			sceneClose = true ;
			SceneMode ( );
		}
	}
	
	// Activate the scene.
	public void SceneMode()
	{ 
		if(!sceneMode)
		{   
		 // Any language value other than "_en" gets the German message.
		 if(Language.language == "_en"){
		    Mode = "turn on scenery mode"; 
	      }
		  else{
		   Mode = "Hintergrund einschalten";  
	     }
         API.ShowMessage(Mode);
		 sceneMode = true;
		 
		 left.SetActive (true); 
		 right.SetActive (true);
		 // ImgScene needs at least two sprites: index 1 marks the mode as on, index 0 marks it as
		 // off.
		 sceneBut .GetComponent<Image>().sprite = ImgScene[1] ;

		for ( int i = 0 ; i < activeTrackableEventHandlerList.Count ; i ++ ){
			TrackableEventHandler tempTracker = (TrackableEventHandler)activeTrackableEventHandlerList[i];
			// A handler whose sceneIndex is 0 shows its default scene; any other index shows that
			// numbered scene.
			if ( tempTracker.sceneIndex == 0 ){
				tempTracker.PerformDefualtScene();
			} else {
				tempTracker.PerformScene();				
			}

		}

		}
		else
		{
			sceneMode = false;
		   
            if(Language.language == "_en"){
		    Mode = "turn off scenery mode"; 
	      }
		  else{
		   Mode = "Hintergrund ausschalten";  
	     }
		    API.ShowMessage(Mode);
		    left.SetActive (false); 
		    right.SetActive (false);
		    sceneBut .GetComponent<Image>().sprite = ImgScene[0] ;
		for ( int i = 0 ; i < activeTrackableEventHandlerList.Count ; i ++ ){
			TrackableEventHandler tempTracker = (TrackableEventHandler)activeTrackableEventHandlerList[i];
			tempTracker.DestoryScene();
			
		}
		}
		
		// The ground light is shown exactly while scene mode is on.
		if( GroundLightGo != null ){
			GroundLightGo.SetActive ( sceneMode ) ;
		}
	}

    /// <summary>
    /// Waits until the end of the frame, shows cameratip with the message for two seconds, then
    /// hides it again.
    /// </summary>
    IEnumerator DelayShowMsg(string msg)
    {
        yield return new WaitForEndOfFrame();
        cameratip.SetActive(true);
        cameratip.GetComponentInChildren<Text>().text = msg;
        yield return new WaitForSeconds(2);
        cameratip.SetActive(false);
    }

    /// <summary>
    /// Resets the current handler to its default scene without changing its sceneIndex.
    /// </summary>
    public void ChangeSceneDefualt()
    {

        // Does nothing while no handler is active.
        if (activeTrackableEventHandlerList.Count == 0)
        {
            return;
        }
        TrackableEventHandler tempTracker  = ( TrackableEventHandler ) activeTrackableEventHandlerList[ currentIndex ];
        tempTracker.PerformDefualtScene();

    }
	
	/*Change the current scene to next.*/
	public void ChangeSceneRight(){

		// Does not check sceneMode, so joystick button 12 changes the scene even while the mode is
		// off.
		if(  activeTrackableEventHandlerList.Count > 0 ){
			TrackableEventHandler tempTracker  = ( TrackableEventHandler ) activeTrackableEventHandlerList[ currentIndex ];

			Debug.Log(tempTracker.subGo.name);


			int index = tempTracker . sceneIndex  ;
			index ++ ;
			// Wraps forward: with maxScene 6, index 5 goes to 6 and then to 0.
			if ( index == maxScene ){
				index = 0 ;
			}
			tempTracker . sceneIndex = index ;
			
			tempTracker . PerformScene() ;
		}
	}
	
	/*Change the current scene to prevoius one.*/
	public void ChangeSceneLeft(){
		if(  activeTrackableEventHandlerList.Count > 0 ){
			TrackableEventHandler tempTracker  = ( TrackableEventHandler ) activeTrackableEventHandlerList[ currentIndex ];

			int index = tempTracker . sceneIndex  ;
			index -- ;
			// Wraps backward: index 0 goes to -1 and then to maxScene - 1, which is 5.
			if ( index < 0 ){
				index = maxScene - 1 ;
			}
			tempTracker . sceneIndex = index ;

			tempTracker . PerformScene() ;
		}
	}
	
	
	public void AddOutLine( Transform  outlineTF ){
	}
			
	

	
	public void ClearOutLine( Transform outlineTF ){
		
		// Stops every coroutine running on this component, including any DelayShowMsg that is
		// still showing cameratip.
		this.StopAllCoroutines();
	}
	
	IEnumerator DelayClearOutLine(){
		
		yield return new WaitForSeconds(2f);
	}
	
	
}
