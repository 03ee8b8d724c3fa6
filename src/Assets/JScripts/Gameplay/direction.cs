/*
 * Turns this object each frame toward the first active waypoint among destinationpoint1,
 * destinationpoint2 and destinationpoint3, and falls back to arrow_1 when none is active. Start
 * finds the objects by name once. Update refreshes one active flag per object, picks a target, and
 * then calls SmoothLookAt to ease the rotation toward it.
 */
using UnityEngine;

public class direction : MonoBehaviour {
	private GameObject target = null;
	private Texture2D before;
	private Texture2D after;
	private Shader shader1;
	private GameObject destination1;
	private GameObject destination2;
	private GameObject destination3;
	private GameObject finaldestination;
	private bool enabledest1;
	private bool enabledest2;
	private bool enabledest3;
	private bool enablefinaldest;

	void Start () {
		
		before = Resources.Load ("pbox") as Texture2D;
		after = Resources.Load ("pbox1") as Texture2D;
		   if(JControlledCar.currentlevel != 5  && JControlledCar.currentlevel != 9) {
	        shader1 = Shader.Find ("Diffuse");
	        }
	       
	        else {
	        shader1 = Shader.Find ("Diffuse");
	        }
	   destination1 = GameObject.Find("destinationpoint1");
	   destination2 = GameObject.Find("destinationpoint2");
	   destination3 = GameObject.Find("destinationpoint3");
	   finaldestination = GameObject.Find("arrow_1");
	}

	void Update () {


		// If an object was not found, its flag keeps its previous value, which starts false, so a
		// missing waypoint counts as inactive.
		if(destination1!=null)
		{
			if(destination1.gameObject.activeInHierarchy)
			{
			    enabledest1=true;
			    
			}
			else
			{
			enabledest1=false;
			
			}
		}

		if(destination2!=null)
		{
			if(destination2.gameObject.activeInHierarchy)
			{
			    enabledest2=true;
			}
			else
			{
				enabledest2=false;
			}
		}

		if(destination3!=null)
		{
			if(destination3.gameObject.activeInHierarchy)
			{
			    enabledest3=true;
			}
			else
			{
				enabledest3=false;
			}
		}

		if(finaldestination!=null)
		{
			if(finaldestination.gameObject.activeInHierarchy)
			{
			    enablefinaldest=true;
			}
			else
			{
				enablefinaldest=false;
			}
		}
		

		// These four cases cover every state in which destination1 is active, so it always wins.
		// The later branches can then only match with it inactive, which gives the priority 1, 2,
		// 3, then final.
		if(enabledest1==true&&enabledest2==false&&enabledest3==false||
		   enabledest1==true&&enabledest2==false&&enabledest3==true||
		   enabledest1==true&&enabledest2==true&&enabledest3==false||
		   enabledest1==true&&enabledest2==true&&enabledest3==true)
		   {
	          target = destination1;
	          print ("destination1_");
	           
	         
		     }
		     
		else if(enabledest1==false&&enabledest2==true&&enabledest3==false||
	      enabledest1==false&&enabledest2==true&&enabledest3==true||
	      enabledest1==false&&enabledest2==true&&enabledest3==true||
	      enabledest1==true&&enabledest2==true&&enabledest3==true) 
	      {
	       target=destination2;
	      print ("destinaiton2");
	     }

	else if(enabledest1==false&&enabledest2==false&&enabledest3==true||
	   enabledest1==false&&enabledest2==true&&enabledest3==true||
	   enabledest1==true&&enabledest2==false&&enabledest3==true||
	   enabledest1==true&&enabledest2==true&&enabledest3==true) 
	   {
	        target=destination3;
	       print ("destinaiton2");
	    }
	    
	else if(enabledest1==false&&enabledest2==false&&enabledest3==false)
	{
		target=finaldestination;
		print("final destinations is calling");

	}  
	   SmoothLookAt ();
	}
	/// <summary>
	/// The blend factor is Time.deltaTime * 5. At 60 fps that is about 0.083, so each frame covers
	/// roughly 8% of the remaining angle. Frames of 0.2 s or longer reach 1 and snap straight to
	/// the target. target must be set here, because reading the position of a null target throws.
	/// </summary>
	void SmoothLookAt () {
	    // Look at and dampen the rotation
	   Vector3 rotation = target.transform.position - transform.position; 
	   Quaternion look = Quaternion.LookRotation(rotation,Vector3.up);
	    transform.rotation = Quaternion.Lerp(transform.rotation, look, Time.deltaTime * 5.0f);
	}
}
