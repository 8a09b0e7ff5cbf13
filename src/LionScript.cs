using UnityEngine;
using System.Collections;

public class LionScript : MonoBehaviour {


	public GameObject[] animalsToHunt;
	public bool searchAnimal = true;
	public float Speed = 3.0f;
	private InGameUI pauseCheck;
	public GameObject animalDetected;
	public float waitTime, interval;
	public Transform anims;
	public bool isDead; 
	public AudioClip[] footstepSound;  

	// Use this for initialization
	void Start () {

		anims.animation.CrossFade("walk", 0.3f);
		// Needs a GameObject named "GeneralScripts" with InGameUI in the scene, or Update throws
		// on pauseCheck.
		pauseCheck = GameObject.Find ("GeneralScripts").GetComponent<InGameUI>();
	   
		
	}
	public Vector3 targetPosition;
	public int timethink;
	// Update is called once per frame
	void Update () {
	

		if(!anims.animation.IsPlaying("run")&&!anims.animation.IsPlaying("jumpAttack")&&!anims.animation.IsPlaying("bite")&&!anims.animation.IsPlaying("death")&&!isDead){ //if no other animation is playing, walk
			anims.animation.CrossFade("walk", 0.3f);	
		}
		if(searchAnimal&&!pauseCheck.isPaused){
			if(timethink<=0){
				// Integer Random.Range excludes the max: x is 100..349, z 150..399, and a new
				// target comes every 300..499 frames, so the real time depends on frame rate.
				targetPosition = new Vector3(Random.Range(100,350),0,Random.Range(150,400));
				timethink = Random.Range(300,500);
			}
			else timethink--;
			
			// Holding y at the lion's own height keeps LookAt from tilting it and the move level.
			targetPosition.y = transform.position.y;			
			transform.LookAt(targetPosition);  //find the direction of the object
			
			transform.position = Vector3.MoveTowards(transform.position, targetPosition, Time.deltaTime*Speed); //move my object
			
			if(waitTime <= Time.time){ //if the interval has passed then do the checking again!
			animalsToHunt = GameObject.FindGameObjectsWithTag("Zebra"); //find all the objects that have the same tag
			// The first Zebra within 150 units in array order becomes the target, not the nearest
			// one.
			for(int i=0; i< animalsToHunt.Length;i++){ //do the checking on each animals on the scene!
			float dis = Vector3.Distance(transform.position,animalsToHunt[i].transform.position);
			if(dis <= 150){ //just to prevent the predator from seeing animal all over the map!
			animalDetected = animalsToHunt[i]; //this animal will be the target
			searchAnimal = false;
			break;	
			}
			}
			waitTime = Time.time + interval; //don't do the checking again if the time isn't up
		}
	}
	
		if(animalDetected!=null&&!isDead){ //if the animal detected and it's not dead yet!	
		//inner check for attack point!
			if(Vector3.Distance(transform.position,animalDetected.transform.position) < 5 && Vector3.Distance(transform.position,animalDetected.transform.position) >= 3){
				anims.animation["jumpAttack"].wrapMode = WrapMode.Once;
				anims.animation.CrossFade("jumpAttack");	
				StartCoroutine(biteAnimationStart());
			}
				if(Vector3.Distance(transform.position,animalDetected.transform.position)>=5){	
					anims.animation.CrossFade("run");
			}	
			transform.LookAt(animalDetected.transform);
			// The chase runs at four times Speed, 12 units/s at the default 3.
			transform.position = Vector3.MoveTowards(transform.position, animalDetected.transform.position, Time.deltaTime*Speed*4);
		}
		else if(isDead){ //if my animal is dead! then don't search for other animal
			searchAnimal = false;
			Speed = 2f;
		}
		else searchAnimal = true;
		
		}
	IEnumerator biteAnimationStart(){
		// The bite starts 1 s after the jump attack.
		yield return new WaitForSeconds(1);
		anims.animation.CrossFade("bite");	
		
		}
	void OnCollisionEnter(Collision col){
		if(col.gameObject.tag == "Zebra")
		{
			// With Speed 0, MoveTowards no longer moves the lion, so it stays in contact.
			Speed = 0f;

		}
		
		}
	}
