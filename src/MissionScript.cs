/*
 * Runs one hunting mission. Start looks up the stag target and time limit for the mission number
 * saved under "level". Update counts whole seconds of play and decides success or failure. OnGUI
 * draws the top bar and, once a result is reached, a paused result screen with its buttons. Kills
 * and shots are read from the public fields stagkilledGame and bulletsFired, which this class
 * itself only resets. A success unlocks the next level key in PlayerPrefs.
 */
using UnityEngine;

public class MissionScript : MonoBehaviour {

	public Texture2D stagBar;
	public Texture2D timeBar;
	public Texture2D levelBar;
	public Texture2D lockIcon;
	public Texture2D unLockIcon;
	public int currentMission = 1;
	public int StagToBeHunt =  1;
	public float timeToBeSpend = 60.0f;
	public int gameTimerOneMint;
	private float waitTime=0;
	/// <summary>
	/// The Time.time at which the next second is counted. Starting at 1 means the first tick comes
	/// one second into the scene.
	/// </summary>
	private float gameSecond = 1;
	public int bulletsFired = 0;
	public int missionsuccess = 0;
	public int stagkilledGame = 0;
	public int totalStag = 0;
	public float score, score1=0.0f;
	GUIStyle myStyle = new GUIStyle();
	public bool gameOver = false;
	public bool missionCompleted = false;
	public Texture2D backGround,levelpassed,missionFailed,replayBtn,nextBtn,menuBtn,Levelfailed;
	private bool startResultDelay = true;
	/// <summary>
	/// True while play is active. False hides the joystick, radar, fire and zoom objects, which
	/// Update applies every frame.
	/// </summary>
	public bool tmp1 = true;
	public int totalTime = 0;
	public bool nextMission;
	public float seconds;
	public float minutes;
	public string time,secondOne,minutesOne;
	public float secondsTwo;
	public string secondsTwoText;
	public float minutesTwo;
	public string minutesTwoText;
	public string timeTwo;
	public GameObject joyStick, fireBtn,zoomBtn, player,radar;
	public string currentLevel;
	public float ScoreFormula;
	private float timeToShow;
		
		
	// Use this for initialization
	void Start () {
		// Mission numbers outside 1 to 10, including a missing key read as 0, keep the field
		// defaults of one stag in 60 seconds.
		currentMission = PlayerPrefs.GetInt("level");
		
		if(currentMission == 1)
		{
			StagToBeHunt = 1;
			timeToBeSpend = 60.0f;
		}	
		else if(currentMission == 2)
		{
			StagToBeHunt = 2;
			timeToBeSpend = 80.0f;
		}
		else if(currentMission == 3)
		{
			StagToBeHunt = 3;
			timeToBeSpend = 120.0f;
		}
		else if(currentMission == 4)
		{
			StagToBeHunt = 5;
			timeToBeSpend = 150.0f;
		}
		else if(currentMission == 5)
		{
			StagToBeHunt = 7;
			timeToBeSpend = 200.0f;
		}
		else if(currentMission == 6)
		{
			StagToBeHunt = 10;
			timeToBeSpend = 230.0f;
		}
		else if(currentMission == 7)
		{
			StagToBeHunt = 15;
			timeToBeSpend = 300.0f;
		}
		else if(currentMission == 8)
		{
			StagToBeHunt = 20;
			timeToBeSpend = 350.0f;
		}
		else if(currentMission == 9)
		{
			StagToBeHunt = 25;
			timeToBeSpend = 420.0f;
		}
		else if(currentMission == 10)
		{
			StagToBeHunt = 30;
			timeToBeSpend = 500.0f;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	if(gameOver)
	{
		// With timeScale at 0, Time.time stops advancing, so the per-second block below stops and
		// the timer freezes at its last value.
		Time.timeScale = 0.0f;
	}
	

		
	// Runs once per second of scaled time, so gameTimerOneMint counts whole seconds. The kill
	// target is checked only on these ticks, so success can register up to a second after the last
	// kill.
	if(gameSecond <= Time.time)
	{
		gameTimerOneMint++;
		gameSecond = Time.time + 1;
		
		// nextMission stays true from the first success until a replay clears it, so a completed
		// mission is counted once.
		if(stagkilledGame >= StagToBeHunt && !nextMission)
		{
			totalStag =  stagkilledGame + totalStag;
			missionCompleted = true;
			missionsuccess++;
		}
	}
	

	
	// Compares whole seconds with the limit; for example, mission 4 fails once the timer reaches
	// 150.
	if(gameTimerOneMint >= timeToBeSpend)
	{
		totalTime = totalTime + gameTimerOneMint;
		gameOver = true;
	}
	
	if(missionCompleted)
	{
		// Unlocks the following level. For example, mission 3 writes "level4" = 1.
		currentLevel = "level" + (currentMission + 1);
		PlayerPrefs.SetInt(currentLevel, 1);
		
		waitTime = Time.time + 2;
		missionCompleted = false;
		// Hands over to OnGUI, which shows the result two seconds later.
		nextMission = true;
		totalTime = totalTime + gameTimerOneMint;
	}	
	
	if(!tmp1)
	{
		joyStick.SetActive(false);
		radar.SetActive(false);
		fireBtn.SetActive(false);
		zoomBtn.SetActive(false);
	}
	
	else
	{
		joyStick.SetActive(true);
		radar.SetActive(true);
		fireBtn.SetActive(true);
		zoomBtn.SetActive(true);
	}
	
	
	}
	
	
	void OnGUI()
	{
		
		
		myStyle.fontSize = 24;
		myStyle.normal.textColor = new Color(228/255.0f,222/255.0f,99/255.0f,1.0f);
	
		GUI.DrawTexture(new Rect(Screen.width * 0.21f, 0,Screen.width * 0.15f, Screen.height * 0.08f), stagBar);
		
		GUI.DrawTexture(new Rect(Screen.width * 0.425f, 0,Screen.width * 0.2f, Screen.height * 0.08f), timeBar);
		
		GUI.DrawTexture(new Rect(Screen.width * 0.68f, 0,Screen.width * 0.15f, Screen.height * 0.08f), levelBar);
		
		GUI.Label(new Rect(Screen.width * 0.265f, Screen.height * 0.01f,Screen.width * 0.3f, Screen.height * 0.2f),"" + stagkilledGame + "\t\t\t" + StagToBeHunt + "",myStyle);
		
		
		// The counter is an int, so % and / are integer operations: 75 seconds gives minutes 1 and
		// seconds 15, shown as "01:15".
		seconds = (gameTimerOneMint%60);
		
		if(seconds <= 9)
		{
			secondOne = "0" + seconds.ToString();
		}
		else
		{
			secondOne = seconds.ToString();
		}
		
		minutes = (gameTimerOneMint/ 60);
		
		if(minutes <= 9)
		{
			minutesOne = "0" + minutes.ToString();
		}
		else
		{
			minutesOne = minutes.ToString();
		}
		
		time = (minutesOne + ":" + secondOne);
		
		// The cast comes before %, so the limit is formatted the same way: 230 seconds becomes
		// "03:50".
		secondsTwo = (int)timeToBeSpend%60;
		
		if(secondsTwo <=9)
		{
			secondsTwoText = "0" + secondsTwo.ToString();
		}
		else
		{
			secondsTwoText = secondsTwo.ToString();
		}
		
		minutesTwo = (int)timeToBeSpend/60;
		if(minutesTwo <= 9)
		{
			minutesTwoText = "0" + minutesTwo.ToString();
		}
		else
		{
			minutesTwoText = minutesTwo.ToString();
		}
		
		
		timeTwo = (minutesTwoText + ":" + secondsTwoText);
		
		
		GUI.Label(new Rect(Screen.width * 0.478f, Screen.height * 0.01f,Screen.width * 0.3f, Screen.height * 0.2f),
		time,myStyle);
		
		GUI.Label(new Rect(Screen.width * 0.55f, Screen.height * 0.01f,Screen.width * 0.3f, Screen.height * 0.2f),
		timeTwo,myStyle);
		
		GUI.Label(new Rect(Screen.width * 0.79f, Screen.height * 0.01f,Screen.width * 0.3f, Screen.height * 0.2f),
		"" + currentMission + "", myStyle);
		

		
		if(nextMission)
		{
			// Records the moment once, so the result appears two seconds after success while the
			// mission keeps running.
			if(startResultDelay)
			{
				timeToShow = Time.time + 2;
				startResultDelay = false;
			}
			
			if(timeToShow <= Time.time)
			{
				
				
				Time.timeScale = 0.0f;
				tmp1 = false;
				
				// Scales the score by half the mission number, so mission 4 doubles the base score
				// and mission 1 halves it.
				ScoreFormula = PlayerPrefs.GetInt("level") * 0.5f;
				// The base is the floor of kills*100/(shots+0.1) plus 100/(seconds*60), times 25.
				// For example, 1 kill, 2 shots and 30 seconds give 47.62+0.06, floored to 47,
				// times 25 is 1175; mission 1 halves that to 587.5, shown as 587.
				score =	 (Mathf.Floor((stagkilledGame * 100)/((bulletsFired) + 0.1f) + (100.0f/(gameTimerOneMint * 60)))* 25)* ScoreFormula;
				
				GUI.DrawTexture(new Rect(0, 0,Screen.width, Screen.height), backGround);
			
				
				
				GUI.DrawTexture(new Rect(Screen.width * 0.35f, Screen.height * 0.2f,Screen.width * 0.3f, Screen.height * 0.1f), levelpassed);
			
				GUI.Label(new Rect(Screen.width * 0.37f, Screen.height * 0.35f,Screen.width * 0.3f, Screen.height * 0.2f),
				"Time Elapsed:\t\t\t\t\t" + time + "\tmins", myStyle);
				
				GUI.Label(new Rect(Screen.width * 0.37f, Screen.height * 0.45f,Screen.width * 0.3f, Screen.height * 0.2f),
				"Bullets Fired:\t\t\t\t\t\t" + bulletsFired,myStyle);
				
				GUI.Label(new Rect(Screen.width * 0.37f, Screen.height * 0.55f,Screen.width * 0.3f, Screen.height * 0.2f),
				"Stags Killed:\t\t\t\t\t\t" + stagkilledGame,myStyle);
				
				GUI.Label(new Rect(Screen.width * 0.37f, Screen.height * 0.65f,Screen.width * 0.3f, Screen.height * 0.2f),
				"Total Score:\t\t\t\t\t\t\t" + (int)(score),myStyle);
				
				
				
				// Replays in place: the counters and the result delay are reset and time resumes,
				// without reloading the scene. StagToBeHunt and the limit stay as Start set them.
				if (GUI.Button(new Rect(Screen.width * 0.35f,Screen.height * 0.75f,Screen.width * 0.15f, Screen.height * 0.1f), replayBtn,"label"))
				{
					StartApp.StartAppWrapper.showAd();
					StartApp.StartAppWrapper.loadAd();
					
					
					gameTimerOneMint = 0;
					bulletsFired = 0;
					stagkilledGame = 0;
					tmp1 = true;
					nextMission = false;
					startResultDelay = true;
					Time.timeScale = 1.0f;
					
					
				
				}
				
				if (GUI.Button(new Rect(Screen.width * 0.54f,Screen.height * 0.75f,Screen.width * 0.15f, Screen.height * 0.1f), nextBtn,"label"))
				{
					StartApp.StartAppWrapper.showAd();
					StartApp.StartAppWrapper.loadAd();
					
					Application.LoadLevel("LevelSelection");
				}
				
			}
		}
		
		if(gameOver)
		{
			tmp1 = false;

			// Uses the same base formula as a success, but without the mission factor.
			score1 = Mathf.Floor((stagkilledGame * 100)/((bulletsFired) + 0.1f) + (100.0f/(gameTimerOneMint * 60)))* 25;
			
			GUI.DrawTexture(new Rect(0, 0,Screen.width, Screen.height), backGround);
			
			GUI.DrawTexture(new Rect(Screen.width * 0.35f, Screen.height * 0.2f,Screen.width * 0.3f, Screen.height * 0.1f), Levelfailed);
			
			// Shows timeTwo, the formatted limit, which the elapsed timer has reached at this
			// point.
			GUI.Label(new Rect(Screen.width * 0.37f, Screen.height * 0.35f,Screen.width * 0.3f, Screen.height * 0.2f),
			"Time Elapsed:\t\t\t\t\t" + timeTwo + "\tmins", myStyle);
				
			GUI.Label(new Rect(Screen.width * 0.37f, Screen.height * 0.45f,Screen.width * 0.3f, Screen.height * 0.2f),
			"Bullets Fired:\t\t\t\t\t\t" + bulletsFired,myStyle);
				
			GUI.Label(new Rect(Screen.width * 0.37f, Screen.height * 0.55f,Screen.width * 0.3f, Screen.height * 0.2f),
			"Stags Killed:\t\t\t\t\t\t" + stagkilledGame,myStyle);
				
			GUI.Label(new Rect(Screen.width * 0.37f, Screen.height * 0.65f,Screen.width * 0.3f, Screen.height * 0.2f),
			"Total Score:\t\t\t\t\t\t\t" + score1,myStyle);
				
				
			if (GUI.Button(new Rect(Screen.width * 0.35f,Screen.height * 0.75f,Screen.width * 0.15f, Screen.height * 0.1f), menuBtn,"label"))
			{
				StartApp.StartAppWrapper.showAd();
				StartApp.StartAppWrapper.loadAd();
				
				// Frees unused assets and forces a collection before returning to the splash
				// scene.
				Resources.UnloadUnusedAssets();
				System.GC.Collect();
				
				Application.LoadLevel("SplashScene");
				
				
			
			}
				
			// Unlike the success replay, this reloads the mission scene. Start runs again, every
			// field returns to its default, and OnDestroy restores the time scale.
			if (GUI.Button(new Rect(Screen.width * 0.54f,Screen.height * 0.75f,Screen.width * 0.15f, Screen.height * 0.1f), replayBtn,"label"))
			{
				StartApp.StartAppWrapper.showAd();
				StartApp.StartAppWrapper.loadAd();
				tmp1 = true;
				Application.LoadLevel("StagScene");
			}
			
		}
	
		
	}
	
	// The result screens stop the game; leaving the mission lets the next scene run at normal speed.
	void OnDestroy()
	{
		Time.timeScale = 1.0f;
	}
	
}
