/*
 * Alternates timed play periods with rest periods over a Vuforia camera view, and shows a
 * multiplication question during each rest that ends the rest early when answered correctly.
 * Update ticks once per real second: it counts the play seconds up to a limit, then hides the
 * camera, turns off Vuforia, shows the question panel and counts the rest seconds down to zero.
 * The counters and the rest flag live in static fields that SaveData writes to PlayerPrefs on
 * pause. Start and RestoreData read them back and subtract the time spent away. Every UI array is
 * indexed by language in the order _cn, _en, _vn, _th, _de.
 */
using System;
using System.Security.Cryptography;
using Vuforia;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// Static state shared by every RestTime instance and kept across scene loads. playTime and
/// restTime are counts of Update ticks, so 1800 means 30 minutes each.
/// </summary>
public class RestTimeValue
{
	public static long playTime = 1800;
	public static long restTime = 1800;
	/// <summary>
	/// TimeStartS counts play seconds up while playing and keeps its value during a rest. TimeENDS
	/// counts rest seconds down.
	/// </summary>
	public static long TimeStartS = 0;
	public static long TimeENDS = 0;
	public static long TimeStartLong;
	public static long Time_GameOUT = 0;
	/// <summary>
	/// 1 means the rest screen is active and 0 means play. It is persisted under "OrInt".
	/// </summary>
	public static int orGame = 0; 
	/// <summary>
	/// Text of the TimerHelper.Now value that SaveData stored under "TimeS".
	/// </summary>
	public static string Timelong;

	/// <summary>
	/// Set when a pause has saved data, so that the next focus gain restores it.
	/// </summary>
	public static bool isCallOnApplicationPause;

	public static bool isCallOnApplicationFocus;

	public static bool first = false;
}
public class RestTime : MonoBehaviour
{
	
	/// <summary>
	/// Turned off during a rest and on during play. A null reference is skipped everywhere.
	/// </summary>
	public VuforiaBehaviour qCARBehaviour;
	
	/// <summary>
	/// Operand labels, one per language. End, TimeM, TimeS and Mathematics are indexed the same
	/// way, and each needs at least five entries.
	/// </summary>
	public Text[] a;
	public Text[] b;

	public InputField[] End;
	int nowModel_1 = 0;
	int nowModel_2 = 0;

	public GameObject[] Mathematics;

	public Camera MainCamin;
	
	public Text[] TimeM;	
	public Text[] TimeS;
	
	string TimeOver;
	string RestOver;
		
	int GameFist;
	string StrGameFist;
	
	/// <summary>
	/// Records that an answer field had keyboard focus, so the next focus event is ignored.
	/// </summary>
	bool isInput = false;

	/// <summary>
	/// Operands parsed back from the label text when an answer is checked.
	/// </summary>
	long int_a;
	long int_b;
	
	void OnRemove()
	{
		Messenger.RemoveListener("DaTitext",OnSubmit);				
	}
	
	/// <summary>
	/// True while resting. It decides whether Update counts TimeENDS down or TimeStartS up.
	/// </summary>
	bool EndGame = false;
	void  Start(){
		API.exiting = false;
		Debug.Log (">>>>>>>>>>>>>>>>>>>>exiting: " + API.exiting);
		API.exiting = false;
		Debug.Log (">>>>>>>>>>>>>>>>>>>>exiting: " + API.exiting);

		API.Log ("Start");

		// "FestYK" disables this component, which stops Update and freezes both counters.
		Messenger.AddListener ("FestYK", CloseTime);
		Messenger.AddListener("DaTitext",OnSubmit);	
		// Answer fields accept only integers and open a number pad.
		for (int i = 0;i<5;i++)
		{
			//只允许输入数字
			End [i].characterValidation = InputField.CharacterValidation.Integer;
			
			//指定输入框键盘类型
			End [i].keyboardType = TouchScreenKeyboardType.NumberPad;
				
		}
			 
		RestTimeValue.orGame = PlayerPrefs.GetInt ("OrInt",0);
		RestTimeValue.Timelong = PlayerPrefs.GetString ("TimeS","0");
		// The stored strings come from long.ToString in SaveData; any other text makes long.Parse
		// throw here.
		TimeOver = PlayerPrefs.GetString ("TimeStartSS", "0");
		
		RestOver = PlayerPrefs.GetString ("TimeENDS", "0");
		
		//用于Start()时转换为长整型
		RestTimeValue.TimeStartS = long.Parse(TimeOver);
		RestTimeValue.TimeENDS = long.Parse (RestOver);
		
		// A blank saved time returns before GameOverTime and Mathema run, so the panel and labels
		// keep their scene state.
		if (RestTimeValue.Timelong == null || RestTimeValue.Timelong == string.Empty || RestTimeValue.Timelong == " ") {
			return;
			}
			long time = long.Parse (RestTimeValue.Timelong);

			// Zero is the default when nothing was saved, so no away time is taken. Example: a
			// saved TimeStartS of 1000 with 300 away resumes play at 700.
			if (time != 0) {
				//游戏外时间
				RestTimeValue.Time_GameOUT = TimerHelper.Now () - time;
				
				// Both counters are reduced by the time away. A play count that this takes below zero
				// starts again from zero, as after a rest.
				RestTimeValue.TimeStartS -= RestTimeValue.Time_GameOUT;
				RestTimeValue.TimeENDS -= RestTimeValue.Time_GameOUT;
				if (RestTimeValue.TimeStartS < 0) RestTimeValue.TimeStartS = 0;
				
		
			}
		// A saved rest resumes with the panel shown. If TimeENDS is already at or below zero, the
		// first Update tick ends the rest.
		if (RestTimeValue.orGame == 1) {
				EndGame = true;
				GameOverTime(true);
				if(qCARBehaviour!=null)
				{       
					qCARBehaviour.enabled =   false ;  
				}
				if(MainCamin!=null)
				{
					// During a rest the camera object stays active only in the "viewer" scene.
					if(Application.loadedLevelName == "viewer")
					{
						MainCamin.gameObject.SetActive(true);
					}else
					{
						MainCamin.gameObject.SetActive(false);
					}

				}
		} else {
			EndGame = false;
				GameOverTime(false);
				if(qCARBehaviour!=null)
				{       
					qCARBehaviour.enabled =   true ;  
				}
				
				RestTimeValue.orGame = 0;
				
				if(MainCamin!=null)
				{
					MainCamin.gameObject.SetActive(true);
				}
		}
		// Fills the question labels, because they start empty after a scene load.
		Mathema();
		
	}
	void CloseTime()
	{
		this.GetComponent<RestTime> ().enabled = false;
	}
	
	void OnApplicationFocus(bool hasFocus)
	{
		
		
		// Gaining or losing focus while an answer field is being edited is a keyboard change, not
		// leaving the app.
		for(int i = 0;i<5;i++)
		{
			if(End[i].isFocused)
			{
				isInput = true;
				return;
			}
		}
		
	
		// The flag is only ever cleared here and in the else branch; it is never set to true. The
		// saved time is restored only when focus comes back after a pause saved it, so a focus
		// change without a pause keeps the counters as they are.
		if(RestTimeValue.isCallOnApplicationFocus)
		{
			RestTimeValue.isCallOnApplicationFocus = false;
		}else
		{	
			
			// A recorded edit consumes one focus event. isCallOnApplicationPause stays set, so a
			// later focus gain still restores.
			if(isInput)
			{
				isInput = false;
				return ;
			}else if(hasFocus && RestTimeValue.isCallOnApplicationPause)
			{
				RestoreData();
				RestTimeValue.isCallOnApplicationFocus = false;
				RestTimeValue.isCallOnApplicationPause = false;
			}
			
			
			
		}
	}
	void OnApplicationPause(bool pause)
	{
		
		// Saves when the app is paused, not when it resumes, so the save time is when it left.
		if(pause && !RestTimeValue.isCallOnApplicationFocus)
		{
			
			// Marks that data was saved, so OnApplicationFocus restores on the next focus gain.
			RestTimeValue.isCallOnApplicationPause = true;
			SaveData();
		}
		
	}

//保存数据，防止退出APP后再次打开时状态重置
public void SaveData()
{
	// Writes the same four keys that Start and RestoreData read. "TimeS" records when the app
	// left.
	PlayerPrefs.SetInt ("OrInt", RestTimeValue.orGame);
	PlayerPrefs.SetString ("TimeS",TimerHelper.Now().ToString());
	
	PlayerPrefs.SetString ("TimeStartSS",RestTimeValue.TimeStartS.ToString());
	PlayerPrefs.SetString ("TimeENDS",RestTimeValue.TimeENDS.ToString());
}
public void RestoreData()
{


	RestTimeValue.Timelong = PlayerPrefs.GetString ("TimeS","0");
	TimeOver = PlayerPrefs.GetString ("TimeStartSS", "0");
	RestOver = PlayerPrefs.GetString ("TimeENDS", "0");
	
	//转换为长整型
	RestTimeValue.TimeStartS = long.Parse(TimeOver);
	RestTimeValue.TimeENDS = long.Parse (RestOver);
	
	
	// The away time is taken from the saved timestamp, which is the same value Start uses.
	long time = long.Parse (RestTimeValue.Timelong);
	//游戏外时间
	RestTimeValue.Time_GameOUT = TimerHelper.Now () - time;
	
	
	RestTimeValue.TimeStartS -= RestTimeValue.Time_GameOUT;
	RestTimeValue.TimeENDS -= RestTimeValue.Time_GameOUT;
	// A play count used up while away goes back to play at 1 rather than 0.
	if(RestTimeValue.TimeStartS<=0)
	{
		EndGame = false;
		RestTimeValue.TimeStartS = 1;
		
		RestTimeValue.orGame = 0;
		GameOverTime(false);
		if(MainCamin!=null)
		{
			MainCamin.gameObject.SetActive(true);
		}
		if(qCARBehaviour!=null)
		{       
			qCARBehaviour.enabled =   true ;  
		}
		
	}
	
	// A rest that ran out while away returns to play and leaves TimeStartS as the previous step
	// left it. Example: a rest began at TimeStartS 1800 and paused at TimeENDS 1000, then 1200
	// passed away; the counts become 600 and -200, so play resumes at 600.
	if(RestTimeValue.TimeENDS<=0)
	{
		EndGame = false;
		
		RestTimeValue.orGame = 0;
		RestTimeValue.TimeENDS = 1;
		
		GameOverTime(false);
		if(MainCamin!=null)
		{
			MainCamin.gameObject.SetActive(true);
		}
		if(qCARBehaviour!=null)
		{       
			qCARBehaviour.enabled =   true ;  
		}
		
	}
	
	
}		
	/// <summary>
	/// Runs on the "DaTitext" message. It checks only the current language's field, does nothing
	/// for an empty field or an unmatched language, and accepts the product of the two labels.
	/// </summary>
	public void OnSubmit()
	{		
		Debug.Log(Language.language);
		
		if (Language.language == "_cn") {
			if(End[0].text==null ||End[0].text.Trim().Length==0)
			{				
				return ;
			}	
			
			// Example: labels 7 and 8 accept only "56".
			int_a = long.Parse(a[0].text.Trim()); 
			int_b = long.Parse(b[0].text.Trim());
			
			// Answer text that is not a number, such as a lone "-" allowed by Integer validation,
			// makes long.Parse throw.
			if(long.Parse(End[0].text.Trim())==int_a*int_b)
			{
				
				// A correct answer ends the rest at once and restarts play from zero. TimeENDS
				// keeps its value, because play mode does not read it.
				RestTimeValue.TimeStartS = 0;
				
				GameOverTime(false);
				if(qCARBehaviour!=null)
				{       
					qCARBehaviour.enabled =   true ;  
				}
				
				EndGame = false;			
				Mathema();
				End[0].text = string.Empty;
				RestTimeValue.orGame = 0;
				if(MainCamin!=null)
				{
					MainCamin.gameObject.SetActive(true);
				}

				// Saved at once so that a restart before the next pause opens in play.
				PlayerPrefs.SetInt ("OrInt", RestTimeValue.orGame);
				API.ShowMessage("答案正确!");
			}else
			{
				// A wrong answer keeps the rest and its countdown running and poses a new
				// question.
				RestTimeValue.orGame = 1;			
				EndGame = true;				
				Handheld.Vibrate();
				End[0].text = string.Empty;
				Mathema();
				API.ShowMessage("答案错误!");
			}
		}else if(Language.language == "_en")
		{
			if(End[1].text==null ||End[1].text.Trim().Length==0)
			{				
				return ;
			}	
			int_a = long.Parse(a[1].text.Trim()); 
			int_b = long.Parse(b[1].text.Trim());
			API.Log ("输入答案了");
			if(long.Parse(End[1].text.Trim())==int_a*int_b)
			{
				
				RestTimeValue.TimeStartS = 0;
				
				GameOverTime(false);
				if(qCARBehaviour!=null)
				{       
					qCARBehaviour.enabled =   true ;  
				}
				
				EndGame = false;			
				Mathema();
				End[1].text = string.Empty;
				RestTimeValue.orGame = 0;
				if(MainCamin!=null)
				{
					MainCamin.gameObject.SetActive(true);
				}

				PlayerPrefs.SetInt ("OrInt", RestTimeValue.orGame);
				API.ShowMessage("right answer!");
			}else
			{
				RestTimeValue.orGame = 1;			
				EndGame = true;				
				Handheld.Vibrate();
				End[1].text = string.Empty;
				Mathema();
				API.ShowMessage("wrong answer!");
			}
		}else if(Language.language == "_vn")
		{
			if(End[2].text==null ||End[2].text.Trim().Length==0)
			{				
				return ;
			}	
			int_a = long.Parse(a[2].text.Trim()); 
			int_b = long.Parse(b[2].text.Trim());
			API.Log ("输入答案了");
			if(long.Parse(End[2].text.Trim())==int_a*int_b)
			{
				
				RestTimeValue.TimeStartS = 0;
				
				GameOverTime(false);
				if(qCARBehaviour!=null)
				{       
					qCARBehaviour.enabled =   true ;  
				}
				
				EndGame = false;			
				Mathema();
				End[2].text = string.Empty;
				RestTimeValue.orGame = 0;
				if(MainCamin!=null)
				{
					MainCamin.gameObject.SetActive(true);
				}

				PlayerPrefs.SetInt ("OrInt", RestTimeValue.orGame);
				API.ShowMessage("Trả lời chính xác!");
			}else
			{
				RestTimeValue.orGame = 1;			
				EndGame = true;				
				Handheld.Vibrate();
				End[2].text = string.Empty;
				Mathema();
				API.ShowMessage("Trả lời sai!");
			}
		}else if(Language.language == "_th")
		{
			if(End[3].text==null ||End[3].text.Trim().Length==0)
			{				
				return ;
			}	
			int_a = long.Parse(a[3].text.Trim()); 
			int_b = long.Parse(b[3].text.Trim());
			API.Log ("输入答案了");
			if(long.Parse(End[3].text.Trim())==int_a*int_b)
			{
				
				RestTimeValue.TimeStartS = 0;
				
				GameOverTime(false);
				if(qCARBehaviour!=null)
				{       
					qCARBehaviour.enabled =   true ;  
				}
				
				EndGame = false;			
				Mathema();
				End[3].text = string.Empty;
				RestTimeValue.orGame = 0;
				if(MainCamin!=null)
				{
					MainCamin.gameObject.SetActive(true);
				}

				PlayerPrefs.SetInt ("OrInt", RestTimeValue.orGame);
				API.ShowMessage("คำตอบถูกต้อง");
			}else
			{
				RestTimeValue.orGame = 1;			
				EndGame = true;				
				Handheld.Vibrate();
				End[3].text = string.Empty;
				Mathema();
				API.ShowMessage("คำตอบไม่ถูกต้อง");
			}
		}else if(Language.language == "_de")
		{
			if(End[4].text==null ||End[4].text.Trim().Length==0)
			{				
				return ;
			}	
			int_a = long.Parse(a[4].text.Trim()); 
			int_b = long.Parse(b[4].text.Trim());
			API.Log ("输入答案了");
			if(long.Parse(End[4].text.Trim())==int_a*int_b)
			{
				
				RestTimeValue.TimeStartS = 0;
				
				GameOverTime(false);
				if(qCARBehaviour!=null)
				{       
					qCARBehaviour.enabled =   true ;  
				}
				
				EndGame = false;			
				Mathema();
				End[4].text = string.Empty;
				RestTimeValue.orGame = 0;
				if(MainCamin!=null)
				{
					MainCamin.gameObject.SetActive(true);
				}

				PlayerPrefs.SetInt ("OrInt", RestTimeValue.orGame);
				API.ShowMessage("Richtig");
			}else
			{
				RestTimeValue.orGame = 1;			
				EndGame = true;				
				Handheld.Vibrate();
				End[4].text = string.Empty;
				Mathema();
				API.ShowMessage("Falsch");
			}
		}
	}
	
	/// <summary>
	/// Next(2, 10) excludes 10, so both operands are 2 to 9 and the products range from 4 to 81.
	/// All five languages get the same pair.
	/// </summary>
	void Mathema()
	{
		
		System.Random random = new System.Random(GetRandomSeed());
		 
		nowModel_1 =  random.Next(2,10);
		
		nowModel_2 =  random.Next(2,10);
		
		a[0].text = nowModel_1.ToString();
		b[0].text = nowModel_2.ToString();

		
		a[1].text = nowModel_1.ToString();
		b[1].text = nowModel_2.ToString();
		
		a[2].text = nowModel_1.ToString();
		b[2].text = nowModel_2.ToString();
		
		a[3].text = nowModel_1.ToString();
		b[3].text = nowModel_2.ToString();
		
		a[4].text = nowModel_1.ToString();
		b[4].text = nowModel_2.ToString();
	}

	/// <summary>
	/// Seeds each generator from four cryptographic bytes. Generators built in quick succession
	/// therefore do not share the clock-based seed the parameterless constructor would use.
	/// </summary>
	private int GetRandomSeed()
	{
		byte[] bytes = new byte[4];
		using (System.Security.Cryptography.RNGCryptoServiceProvider rng = new System.Security.Cryptography.RNGCryptoServiceProvider())
		{
			rng.GetBytes(bytes);
		}
		return BitConverter.ToInt32(bytes, 0);
	}
	
	/// <summary>
	/// Shows or hides only the current language's question panel and does nothing for other
	/// languages.
	/// </summary>
	public void GameOverTime(bool bl)
	{		   
		if (Language.language == "_cn") {
			Mathematics[0].SetActive (bl);
		}else if(Language.language == "_en")
		{
			Mathematics[1].SetActive (bl);
		}else if(Language.language == "_vn")
		{
			Mathematics[2].SetActive (bl);
		}else if(Language.language == "_th")
		{
			Mathematics[3].SetActive (bl);
		}else if(Language.language == "_de")
		{
			Mathematics[4].SetActive (bl);
		}
	}
	
	    /// <summary>
	    /// Starts at 0, so the first tick comes once one real second has passed since startup.
	    /// </summary>
	    private float touchTime;   
	    void Update()
	    {
	    	
	    	// realtimeSinceStartup ignores Time.timeScale. Each tick moves a counter by exactly
	    	// one, since touchTime is set to the current time rather than advanced by one.
	    	if(Time.realtimeSinceStartup - touchTime >= 1)
	    	{        
				touchTime = Time.realtimeSinceStartup;
			
			if(!EndGame)
			{
				
				RestTimeValue.TimeStartS ++;
				// Shows minutes and seconds without padding. Example: 65 shows "1" and "5", and
				// 1799 shows "29" and "59".
				TimeS [0].text =  (RestTimeValue.TimeStartS %60).ToString();	
			   TimeM [0].text =  (RestTimeValue.TimeStartS/60).ToString();
		    	TimeS [1].text =  (RestTimeValue.TimeStartS %60).ToString();	
			   TimeM [1].text =  (RestTimeValue.TimeStartS/60).ToString();
		    	TimeS [2].text =  (RestTimeValue.TimeStartS %60).ToString();	
			   TimeM [2].text =  (RestTimeValue.TimeStartS/60).ToString();
		    	TimeS [3].text =  (RestTimeValue.TimeStartS %60).ToString();	
			   TimeM [3].text =  (RestTimeValue.TimeStartS/60).ToString();
		    	TimeS [4].text =  (RestTimeValue.TimeStartS %60).ToString();	
			   TimeM [4].text =  (RestTimeValue.TimeStartS/60).ToString();
			   
	    	   
			   // Starts the rest. TimeStartS is not reset, so it stays at playTime or above until
			   // a correct answer, the rest's end or a restore.
			   if(RestTimeValue.TimeStartS>=RestTimeValue.playTime)
			   {
				RestTimeValue.TimeENDS = RestTimeValue.restTime;

					if(MainCamin!=null)
					{
						if(Application.loadedLevelName == "viewer")
						{
						MainCamin.gameObject.SetActive(true);
						}else if(Application.loadedLevelName == "viewer")
						{
						MainCamin.gameObject.SetActive(true);
						}else
						{
						MainCamin.gameObject.SetActive(false);
						}
					}
          		    End[0].text = string.Empty;
          		    End[1].text = string.Empty;
					End[2].text = string.Empty;
					End[3].text = string.Empty;
					End[4].text = string.Empty;
			   	// The rest flag is set before the next save, so an exit during the rest resumes it
			   	// in Start.
			   	RestTimeValue.orGame = 1;
					
				Mathema();
				GameOverTime(true);
				if(qCARBehaviour!=null){       
					qCARBehaviour.enabled =   false ;  
				}
				EndGame = true;
				
				// Overwrites the play time just shown with the full rest time, here 30 and 0.
				TimeS [0].text =  (RestTimeValue.TimeENDS  %60).ToString();	
			   TimeM [0].text =  (RestTimeValue.TimeENDS/60).ToString();
		    	TimeS [1].text =  (RestTimeValue.TimeENDS  %60).ToString();	
			   TimeM [1].text =  (RestTimeValue.TimeENDS/60).ToString();
		    	TimeS [2].text =  (RestTimeValue.TimeENDS  %60).ToString();	
			   TimeM [2].text =  (RestTimeValue.TimeENDS/60).ToString();
		    	TimeS [3].text =  (RestTimeValue.TimeENDS  %60).ToString();	
			   TimeM [3].text =  (RestTimeValue.TimeENDS/60).ToString();
		    	TimeS [4].text =  (RestTimeValue.TimeENDS  %60).ToString();	
			   TimeM [4].text =  (RestTimeValue.TimeENDS/60).ToString();
				
				}
			}else
			  {//游戏结束 计时时间结束
			  
			  // Counts the rest down one second per tick. A value that Start or RestoreData left
			  // at or below zero ends the rest on this tick.
			  RestTimeValue.TimeENDS --;
			   
				TimeS [0].text =  (RestTimeValue.TimeENDS  %60).ToString();	
			   TimeM [0].text =  (RestTimeValue.TimeENDS/60).ToString();
		    	TimeS [1].text =  (RestTimeValue.TimeENDS  %60).ToString();	
			   TimeM [1].text =  (RestTimeValue.TimeENDS/60).ToString();
		    	TimeS [2].text =  (RestTimeValue.TimeENDS  %60).ToString();	
			   TimeM [2].text =  (RestTimeValue.TimeENDS/60).ToString();
		    	TimeS [3].text =  (RestTimeValue.TimeENDS  %60).ToString();	
			   TimeM [3].text =  (RestTimeValue.TimeENDS/60).ToString();
		    	TimeS [4].text =  (RestTimeValue.TimeENDS  %60).ToString();	
			   TimeM [4].text =  (RestTimeValue.TimeENDS/60).ToString();
			   
			   if(RestTimeValue.TimeENDS<=0)
			   {
			   	if(MainCamin!=null)
				{
					MainCamin.gameObject.SetActive(true);
				}
			   	// The rest is over and the play screen is back, so a save now brings back play
			   	// on the next Start.
			   	RestTimeValue.orGame = 0;
				EndGame = false;							
				// The next play period starts from zero. TimeENDS stays at zero or below, which
				// RestoreData treats as a finished rest.
				RestTimeValue.TimeStartS = 0;
				End[0].text = string.Empty;
				End[1].text = string.Empty;
				End[2].text = string.Empty;
				End[3].text = string.Empty;
				End[4].text = string.Empty;
				Mathema();
				GameOverTime(false);
				if(qCARBehaviour!=null)
				{       
					qCARBehaviour.enabled =   true ;  
				}
				}
			  
			  } 
			
	    	}
	    }
}
