using UnityEngine;

////////////////////////////////PROJECT BRUTAL SAFARI///////////////////////
///THIS SCRIPT IS WRITTEN FOR THE ANIMAL ZEBRA. THIS NOT ONLY
///CONTROLS THE ANIMAL DIRECTION, BUT ALSO ITS BEHAVIOUR 
///ONCE IT GETS ATTACKED BY A LION
public class ZebraScript : MonoBehaviour {
	public float Speed = 3f;    
	public float waitTime = 2f;
	public Transform Myself;	
	public AudioClip[] footstepSound;	
	public Vector3 targetPosition;
	public int timethink;	
	public bool attacked;
	public GameObject[] lionsApproaching; 
	public GameController controller;
	public GameObject pointToSurvive;
	public bool isApproached;
	InGameUI pauseCheck;
	
	// Use this for initialization
	void Start () 
	{
		//Get the Component reference
		controller = GameObject.Find("GeneralScripts").GetComponent<GameController>();
		pauseCheck = GameObject.Find("GeneralScripts").GetComponent<InGameUI>();

		//Play the walking animation
		Myself.animation.CrossFade("walk", 0.3f);
	}
	
	// Update is called once per frame
	void Update () 
	{
		//Target Position is for walking random
		if(!isApproached && !attacked && !pauseCheck.isPaused)
		{
			Myself.animation.CrossFade("walk", 0.3f);
			
			// Lion detection starts only after game time passes waitTime.
			if(waitTime <= Time.time)
			{
				//Sear for the lions within the 30 mtres
				lionsApproaching = GameObject.FindGameObjectsWithTag("Lion");
				for(int i = 0; i < lionsApproaching.Length; i++)
				{	
					//Detect the lions and start running if approached
					if(Vector3.Distance(transform.position, lionsApproaching[i].transform.position) < 30 )
					{
						//Is Approached True thereby making the animal run
						isApproached = true;
						// The first object found with the SurvivalPoint tag is used. With several
						// such objects, which one is returned is not fixed.
						pointToSurvive = GameObject.FindGameObjectWithTag("SurvivalPoint");
						break;
					}
				}
			}
			
			//Once the lions are farther this condtiion randomizes the zebra animal's movemenrt on the terrain
			if(timethink <= 0)
			{
				// Int ranges give x 250–449 and z 100–299. timethink below counts frames.
				targetPosition = new Vector3(Random.Range(250,450), 0, Random.Range(100, 300));
				timethink = Random.Range(300, 500);
			}
			else
			{
				timethink--;
			}
		}
		
		//Is Approached True thereby making the animal run
		else if(isApproached)
		{
			
			//Survival Target is for movement towards survival point
			targetPosition = pointToSurvive.transform.position;
			// Speed is not restored because the flight always ends with the zebra destroyed.
			Speed = 7f;
			Myself.animation.CrossFade("galop");
			
			
			//Once reached destroy the zebra object
			if(Vector3.Distance(gameObject.transform.position, pointToSurvive.transform.position) <= 3f)
			{
				Destroy(gameObject, 0);
			}
			
		}
		
		
		// This runs in every state. After death, Speed 0 keeps the zebra in place.
		targetPosition.y = transform.position.y;
		transform.LookAt(targetPosition);
		transform.position = Vector3.MoveTowards(transform.position, targetPosition, Time.deltaTime*Speed);
	}
	

	//Condition when the zebra is attacked
	void OnCollisionEnter (Collision col)
	{
		//Make the animal run only if its not attacked
		if(!attacked)
		{
		// The attacked guard means the death and zebraAttacked are set only once.
		if(col.gameObject.tag == "Lion")
		{
			attacked = true;
			isApproached = false;
			controller.zebraAttacked = true;
			Myself.animation["death"].wrapMode = WrapMode.ClampForever;
			Myself.animation.Play("death");	
			Speed = 0f;
			
			
		}
		}
	}
	
	
	
}
