/*
 * Moves an agent through random waypoints, chases PlayerPoint_, or attacks player_, depending on
 * how near colliders on the zmask layer are. Each frame, Update acts on the current flags first
 * and then rescans a 25-unit sphere to set them for the next frame. Within 20 units patrol stops,
 * within 8 it attacks, and an empty sphere resumes patrol.
 */
using UnityEngine;
using System.Collections;

public class Rendom_NevMesh : MonoBehaviour {

	public Transform PlayerPoint_;
	public Transform[] points;
	int destPoint = 0;
	NavMeshAgent agent;
	public GameObject player_;
	float distance;
	bool attack_Status = false;

	Animation anim;
	// Use this for initialization
	void Start () 
	{
		agent  = GetComponent<NavMeshAgent> ();
		anim = GetComponent <Animation> ();
	    GotoNextPoint ();
	}
	public float radius=5f;
	/// <summary>
	/// Bit 11 alone, so OverlapSphere only finds colliders on layer 11.
	/// </summary>
	public int zmask = 1<<11;
	bool patrol_Status = true;
	bool can_Hit = true;

	
	// Update is called once per frame
	void Update () 
	{
		if (patrol_Status==true && agent.isActiveAndEnabled) 
		{
			if (agent.remainingDistance <0.1f) 
			{
				GotoNextPoint();
			}
		}
		else if (attack_Status==true) 
		{
			Attack_Animation ();
		}
		
		else 
		{
			GoToPlayerDestination ();
		}
		Collider[] hitColliders = Physics.OverlapSphere(gameObject.transform.position, 25, zmask);
	    if(hitColliders.Length>0) 
		{
			Debug.Log("HitColliders"+ hitColliders.Length);
			for(int i=0;i<hitColliders.Length;i++)
			{
				float dist = Vector3.Distance (hitColliders[i].gameObject.transform.position, gameObject.transform.position);
				// Colliders between 20 and 25 units leave the flags unchanged, and a later
				// collider in the array overwrites attack_Status set by an earlier one.
				if (dist < 20)
				{
					Debug.Log ("dis---under--18");
					patrol_Status = false;
					if (dist < 8) 
					{
						attack_Status = true;
					}
					else
						attack_Status = false;
				}
			}
		}
		else if(hitColliders.Length==0)
		{
			
			patrol_Status=true;
			agent.enabled = true;
		}
	}
	void  Attack_Animation ()
		{
		if (this.gameObject.name.Equals ("Lion_LP")) 
				{
					// GotoNextPoint and GoToPlayerDestination turn the agent back on.
					agent.enabled = false;
					anim.Play ("Attack Paw");
					gameObject.transform.LookAt (player_.transform);
					if (can_Hit == true) 
					{
						StartCoroutine (Delay_For_HealthDecrease ());					
						print ("boolforco");
					}
				}
		}
	IEnumerator Delay_For_HealthDecrease()
	{
		// While the one-second wait runs, can_Hit blocks new coroutines, so health drops at most
		// once per second.
		can_Hit = false;
		yield return new  WaitForSeconds(1f);
		player_.GetComponent<PlayerHealth>().SendMessage("DecreaseHealth");
		can_Hit = true;
	
	}
    
		void GotoNextPoint() 
		{
			agent.enabled = true;
			if (anim)
			{
					anim.Play ("Walk");
			}
			// Returns if no points have been set up
			
			
			destPoint = Random.Range(0,points.Length);
			if (points.Length == 0)
				return;
		

			// Set the agent to go to the currently selected destination.
			agent.destination = points[destPoint].position;
			
			// Choose the next point in the array as the destination,
			// cycling to the start if necessary.
			destPoint = (destPoint + 1) % points.Length;
		}
		void GoToPlayerDestination()
		{		
			agent.enabled = true;
			anim.Play ("Walk");
			agent.destination = PlayerPoint_.position;
		}
}
