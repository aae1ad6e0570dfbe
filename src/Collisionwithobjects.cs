/*
 * Handles what happens when the player hits a scene object, and awards that object's score value.
 * A trigger contact plays the optional hit sound, flashes "<tag> + score" and adds the points to
 * the shared score, capped at the saved target. It then hides the object after 0.3 s and spawns a
 * blood effect. A solid collision picks an impact effect from this object's own tag. Fuel tanks,
 * cars and planes also explode, are hidden after one second and are retagged Untagged, so they
 * award points only once. Each award refreshes the "Score" text.
 */
using UnityEngine;

public class Collisionwithobjects : MonoBehaviour
{
	public int score;
	public string name;
	public GameObject textdisplay;
	private AudioSource hitSound;
   
	public AudioClip hitClip;
	private GameObject objtoremove;
	
	GameObject particle;
	GameObject waterParticle;
	GameObject wallhit;
	GameObject steelhit;
	GameObject fireworks;
	// Use this for initialization
	void Start () 
	{
		textdisplay.SetActive(false);
		if (hitClip != null) {
		 	// The AudioSource is added at runtime only when a clip is assigned, and hitSound stays
		 	// null otherwise. The large min and max distance keep the volume from fading with
		 	// distance from the listener.
		 	hitSound = gameObject.AddComponent<AudioSource>();
        hitSound.minDistance = 100000;
			hitSound.maxDistance = 100000;
         hitSound.playOnAwake = false;
		 hitSound.loop = false;
		 hitSound.clip = hitClip;
     }
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
	
	void destroyObj()
	{
		objtoremove.SetActive(false);
	}
	
	void OnTriggerEnter(Collider other)
	{
		if(other.collider.tag.Equals("Player"))
		{
			if(StaticVariables.iseffects && hitSound != null){
				hitSound.Play();
				print ("hit sound played");
			}
			
			textdisplay.GetComponent<TextMesh>().text = transform.collider.tag+" + "+score;
			// Score is capped at the target. With target 100, score 90 and an object worth 25, the
			// sum of 115 is cut to 100, and later hits leave it at 100.
			if(StaticVariables.score < PlayerPrefs.GetInt("targetScore"))
			{
				StaticVariables.score +=score;
			if(StaticVariables.score >= PlayerPrefs.GetInt("targetScore"))
			{
				StaticVariables.score = PlayerPrefs.GetInt("targetScore");
			}
			}else if(StaticVariables.score >= PlayerPrefs.GetInt("targetScore"))
			{
				StaticVariables.score = PlayerPrefs.GetInt("targetScore");
			}
			
			
			GameObject.Find("Score").GetComponent<TextMesh>().text = StaticVariables.score+"/"+PlayerPrefs.GetInt("targetScore");
			
			textdisplay.SetActive(true);
			// resetText only clears the text. The display object itself stays active.
			Invoke("resetText",1.5f);
			Invoke("hideObject", 0.3f);
			particle = (GameObject) Instantiate(Resources.Load("particles/BloodSplat/Blood"),transform.position , transform.rotation);
		}
	}
	
	void hideObject()
	{
		this.gameObject.SetActive(false);
	}
	
	void OnCollisionEnter(Collision other)
	{
		if(other.collider.tag.Equals("Player"))
		{
			if(StaticVariables.iseffects && !StaticVariables.isGameOver && !StaticVariables.game_Pause && hitSound != null){
				hitSound.Play();
				print ("hit sound played");
			}
			// collider here is this object's own collider, so the branch depends on what was hit,
			// not on the player.
			if(
				collider.tag.Equals("FuelTank") 	|| collider.tag.Equals("Car")
				||collider.tag.Equals("AeroPlane")
				)
			{
				Debug.Log("hitting car");
				this.gameObject.GetComponent<MyDetonator>().explosionposition = transform.position;
				this.gameObject.GetComponent<MyDetonator>().makeExplosion();
				
				objtoremove = this.gameObject;
				
				Invoke("destroyObj",1f);
				
				textdisplay.GetComponent<TextMesh>().text = transform.collider.tag+" + "+score;
				if(StaticVariables.score < PlayerPrefs.GetInt("targetScore"))
				{
					StaticVariables.score +=score;
					if(StaticVariables.score >= PlayerPrefs.GetInt("targetScore"))
					{
						StaticVariables.score = PlayerPrefs.GetInt("targetScore");
					}
				}else if(StaticVariables.score >= PlayerPrefs.GetInt("targetScore"))
				{
					StaticVariables.score = PlayerPrefs.GetInt("targetScore");
				}
			
			
				GameObject.Find("Score").GetComponent<TextMesh>().text = StaticVariables.score+"/"+PlayerPrefs.GetInt("targetScore");
			
				textdisplay.SetActive(true);
				Invoke("resetText",1.5f);

				// Retagging stops every later branch in this method from matching. That blocks a
				// second explosion, a second impact effect and the award below.
				gameObject.collider.tag = "Untagged";
			}
			
			// The first matching group decides the spawned prefab. Tags outside all three groups,
			// including Untagged, spawn nothing.
			if(collider.tag.Equals("Barrier") 	||
				collider.tag.Equals("Table")	||
				collider.tag.Equals("Signals") 	|| 
				collider.tag.Equals("Benche")	||
				collider.tag.Equals("Wall")
				)
			{
				wallhit = (GameObject) Instantiate(Resources.Load("wallhit"),transform.position , transform.rotation);
			}else if(
				collider.tag.Equals("RoadConstruction")	||
				collider.tag.Equals("TrashBox") || 
				collider.tag.Equals("FuelTank") ||
				collider.tag.Equals("JohnnyPump")||
				collider.tag.Equals("Car")		||
				collider.tag.Equals("Cylinder")	||
				collider.tag.Equals("Fence")	||
				collider.tag.Equals("TrashCan")	||
				collider.tag.Equals("Drum")		||
				collider.tag.Equals("Container")||
				collider.tag.Equals("AeroPlane")	
				)
				{
					steelhit = (GameObject) Instantiate(Resources.Load("steelhit"),transform.position , transform.rotation);
				}else if(
					collider.tag.Equals("MailBox") ||
					collider.tag.Equals("Umbrella")||
					collider.tag.Equals("LampPost")||
					collider.tag.Equals("Barrel")	||
					collider.tag.Equals("Tree")		
				)
				{
					fireworks = (GameObject) Instantiate(Resources.Load("fireworks"),transform.position , transform.rotation );
				}
			
			// Points are awarded only while the game is running and not paused. Retagged explosive
			// objects skip this because they already scored above.
			if(!StaticVariables.isGameOver && !StaticVariables.game_Pause && !collider.tag.Equals("Untagged"))
			{
				
				textdisplay.GetComponent<TextMesh>().text = transform.collider.tag+" + "+score;
				if(StaticVariables.score < PlayerPrefs.GetInt("targetScore"))
				{
					StaticVariables.score +=score;
				if(StaticVariables.score >= PlayerPrefs.GetInt("targetScore"))
				{
					StaticVariables.score = PlayerPrefs.GetInt("targetScore");
				}
				}else if(StaticVariables.score >= PlayerPrefs.GetInt("targetScore"))
				{
					StaticVariables.score = PlayerPrefs.GetInt("targetScore");
				}
			
			
				GameObject.Find("Score").GetComponent<TextMesh>().text = StaticVariables.score+"/"+PlayerPrefs.GetInt("targetScore");
			
				textdisplay.SetActive(true);
				Invoke("resetText",1.5f);
			}
		}
	}
	
	void resetText()
	{
		textdisplay.GetComponent<TextMesh>().text = "";
	}
	
	void OnCollisionExit(Collision other)
	{
		
	}
}
