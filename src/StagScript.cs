using UnityEngine;
using System.Collections;

////////////////////////////////PROJECT BRUTAL SAFARI///////////////////////
///THIS SCRIPT IS WRITTEN FOR THE ANIMAL STAG. THIS NOT ONLY
///CONTROLS THE ANIMAL DIRECTION, BUT ALSO ITS BEHAVIOUR 
///ONCE IT GETS SHOT AT
public class StagScript : MonoBehaviour {
	public float Speed = 4f;    
	public float waitTime = 2f;
	public Transform Myself;	
	public AudioClip[] footstepSound;	
	public Vector3 targetPosition;
	public int timethink;	
	public bool attacked;
	public bool runOneTime = true; 
	public GameObject[] lionsApproaching; 
	public GameController controller;
	public GameObject pointToSurvive;
	public bool isApproached;
	InGameUI pauseCheck;
	public Gun gunFire;
	public bool newtimer;
	public bool bulletHit = false;
	
	public int number; 
	public int findServivalPoint;
	public int newServivalPiont;
	int backupServivalPoint; 
	
	
	MissionScript controllerMissionScript;
	// Use this for initialization
	void Start () 
	{
		//#### Find the Game Objectts and get the reference from the scipt components

		controllerMissionScript = GameObject.Find("GeneralScripts").GetComponent<MissionScript>();
		controller = GameObject.Find("GeneralScripts").GetComponent<GameController>();
		pauseCheck = GameObject.Find("GeneralScripts").GetComponent<InGameUI>();
		gunFire = GameObject.Find("M24_Gun").GetComponent<Gun>();

		//#### Play the walking animation in the script itself.
		Myself.animation.CrossFade("walk", 0.3f);

		//#### Randomly choose whether the stag idles or walks.
		number = Random.Range(1,3);

		//#### Always choose randomly from one of the two survival points.
		findServivalPoint = Random.Range(1,3);
		// Int Random.Range excludes its maximum, so (1,3) gives 1 or 2. The backup keeps the
		// current point so the next pick can differ from it.
		backupServivalPoint = findServivalPoint;

		//#### Setting the survival Point target from the two available. ANy one will be set first.
		if(findServivalPoint == 1)
		{
			pointToSurvive = GameObject.Find("SurvivalPointOne");
		}
		else if(findServivalPoint == 2)
		{
			pointToSurvive = GameObject.Find("SurvivalPointTwo");
		}

	}
	
	// Update is called once per frame
	void Update () 
	{
		//****************Random Numbers are decided when game begins.the number can be either 1 or 2.*********************
		
		//****************This is to make the stag to Sit and Idle*********************
		if(number == 1)
		{
			// In the idle branch nothing moves the stag until it is approached. Its detection
			// radius is 60, larger than the walking stag's 40.
			Myself.animation.CrossFade("idle1");	
			
			if(!isApproached && !attacked && !pauseCheck.isPaused)
			{
				//************* This If Condition is to chck the approach of the player ************
				if(waitTime <= Time.time)
				{
					// The search starts only once game time passes waitTime (2 s by default). Any
					// object tagged Player counts.
					lionsApproaching = GameObject.FindGameObjectsWithTag("Player");
					for(int i = 0; i < lionsApproaching.Length; i++)
					{	
						if(Vector3.Distance(transform.position, lionsApproaching[i].transform.position) < 60 )
						{
							isApproached = true;
							print("player approaching");
							break;
						}
					}
				}
			}
		}
		
		
		
		//****************This is to make the stag to Walk*********************
		else if(number == 2)
		{
			if(!isApproached && !attacked && !pauseCheck.isPaused)
			{
				//#### Walking animation is played.
				Myself.animation.CrossFade("walk", 0.3f);

				//************* This If Condition is to chck the approach of the player ************
				if(waitTime <= Time.time)
				{
					lionsApproaching = GameObject.FindGameObjectsWithTag("Player");
					for(int i = 0; i < lionsApproaching.Length; i++)
					{	
						if(Vector3.Distance(transform.position, lionsApproaching[i].transform.position) < 40 )
						{
							isApproached = true;
							print("player approaching");
							break;
						}
					}
				}
				
				//************ This if Condition when player doesnt approach but keeps on walking in the area**************
				if(timethink <= 0)
				{
					// Int ranges give x 250–449 and z 100–299. The y of 0 is replaced by the
					// stag's own height before it moves.
					targetPosition = new Vector3(Random.Range(250,450), 0, Random.Range(100, 300));
					// timethink counts frames, not seconds, so a new wander target comes every
					// 300–499 frames whatever the frame rate.
					timethink = Random.Range(300, 500);
				}
				else
				{
					timethink--;
				}
			}

			//#### Keep the animal itself on the terrain irrespective of its height.
			// A fleeing stag is moved by the run code below, once a frame.
			if(!isApproached && !bulletHit)
			{
				targetPosition.y = transform.position.y;
				// Levelling the target keeps LookAt from tilting the stag up or down.
				transform.LookAt(targetPosition);
				transform.position = Vector3.MoveTowards(transform.position, targetPosition, Time.deltaTime*Speed);
			}
		}
		
		
		
		//****************This is to make the stag to Run*********************
		
		//****************Survival Suicide point Function*********************
		if(isApproached)
		{
			//Survival Target is for movement towards survival point
			targetPosition = pointToSurvive.transform.position;
			
			Myself.animation.CrossFade("run");
			
			targetPosition.y = transform.position.y;
			transform.LookAt(targetPosition);
			transform.position = Vector3.MoveTowards(transform.position, targetPosition, Time.deltaTime*Speed);
			
			
			//Once reached pick a new survival point
			if(Vector3.Distance(gameObject.transform.position, pointToSurvive.transform.position) <= 10f)
			{
				SurvivalPiontFunction();
			}
			
		}
		//****************End of Survival Suicide point Function*********************	
		
		//****************End of This is to make the stag to Run*********************	
		
		
		//****************When the gun is fired, this condition is satisfied and the stag runs to its survival point*********************	
		
		if(runOneTime == true)
		{
			// runOneTime lets each shot start only one waitFunction. SurvivalPiontFunction sets it
			// back to true.
			if(gunFire.bulletFired == true)
			{
				runOneTime = false;
				StartCoroutine(waitFunction());
			}
		}
		
		
		// Despite its name, bulletHit is set by waitFunction after any shot, so every stag flees
		// when the gun fires. A stag already running from the player has moved above.
		if(bulletHit == true && !isApproached)
		{
			//Survival Target is for movement towards survival point
			targetPosition = pointToSurvive.transform.position;
			
			Myself.animation.CrossFade("run");
			
			targetPosition.y = transform.position.y;
			transform.LookAt(targetPosition);
			transform.position = Vector3.MoveTowards(transform.position, targetPosition, Time.deltaTime*Speed);
			
			
			//Once reached pick a new survival point
			if(Vector3.Distance(gameObject.transform.position, pointToSurvive.transform.position) <= 10f)
			{
				SurvivalPiontFunction();
			}
			
			
		}
	}

	IEnumerator waitFunction()
	{
		yield return new WaitForSeconds(0.1f);
		bulletHit = true;
	}

	/// <summary>
	/// bulletHit is cleared both before and after the 0.1 s wait so the flight started by
	/// waitFunction stops. Setting number to 6 matches neither branch, so idle and walk logic never
	/// run again.
	/// </summary>
	IEnumerator bulletColliderWait()
	{
		bulletHit = false;
		yield return new WaitForSeconds(0.1f);
		bulletHit = false;
		print("***********Stag hit***************");
		Speed = 0f;
		attacked = true;	
		isApproached = false;	
		// ClampForever holds the last death frame until the object is removed 5 seconds later.
		Myself.animation["death"].wrapMode = WrapMode.ClampForever;
		Myself.animation.Play("death");	
		number = 6;
		bulletHit = false;
		controllerMissionScript.stagkilledGame = controllerMissionScript.stagkilledGame + 1;
		Destroy(gameObject, 5);
	}

	void SurvivalPiontFunction()
	{
		isApproached = false;
		bulletHit = false;
		runOneTime = true;
		
		//Function to randomly assign survival point after each survival
		newServivalPiont = Random.Range(1, 5);
		
		
		// The loop draws again until the pick differs from the last point. With four choices it
		// usually ends within a draw or two.
		while(true)
		{
		if(newServivalPiont == backupServivalPoint)
		{
		   newServivalPiont = Random.Range(1, 5);
		}
		
		else if (newServivalPiont != backupServivalPoint)
		{	
			 backupServivalPoint = newServivalPiont;	
			if(newServivalPiont == 1)
			{
				pointToSurvive = GameObject.Find("SurvivalPointOne");
			}
			else if (newServivalPiont == 2)
			{
				pointToSurvive = GameObject.Find("SurvivalPointTwo");
			}
			else if (newServivalPiont == 3)
			{
				pointToSurvive = GameObject.Find("SurvivalPointThird");
			}
			else if (newServivalPiont == 4)
			{
				pointToSurvive = GameObject.Find("SurvivalPointFourth");
			}
			
			
			break;
		}
		}
	}
	

	//****************This condition is when the stag is attacked*********************
	void OnCollisionEnter (Collision col)
	{
		if(col.gameObject.tag == "Bullet")
		{
			
			//Bullet hits collider is run after this function, for the first hit only
			if(number != 6)
			{
				StartCoroutine(bulletColliderWait());
			}
			gunFire.bulletFired = false;
			// Setting number here stops the idle and walk logic at once rather than after the 0.1
			// s wait, and marks the stag as hit.
			number = 6;
		}
	}
	
	
	
}
