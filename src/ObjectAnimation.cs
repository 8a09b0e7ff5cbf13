/*
 * Each frame, plays a legacy animation clip on anim, picking idle, walk or run from the owning
 * object's name. Walkers move forward 1 unit per second and runners 3. If several flags are set,
 * idle wins over walk and walk over run.
 */
using UnityEngine;

public class ObjectAnimation : MonoBehaviour {
	
	public bool walk;
	public bool idle;
	public bool run;
	public GameObject anim;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
		if(gameObject.name == "LionParent1")
		{
			idle = true;
		}
		else
		if(gameObject.name == "LionParent2")
		{
			run = true;
		}
		else
		if(gameObject.name == "LionParent3")
		{
			walk = true;
		}
		else
		if(gameObject.name == "LionParent4")
		{
			idle = true;
		}
		
		if(idle)
		{
			anim.animation.Play("idle");
		}
		else
		if(walk)
		{
			anim.animation.Play("walk");
			transform.Translate(0,0,1 * Time.deltaTime);
		
		}
		else
		if(run)
		{
			anim.animation.Play("run");
			transform.Translate(0,0,3 * Time.deltaTime);
		}
		
		
	}
}
