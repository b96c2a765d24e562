/*
 * Completes the level once the player rests inside this trigger: Player-tagged colliders entering
 * or leaving set IsinnerCollider, and Update reports completion when PlayerCar also slows below 3.
 */
using UnityEngine;

public class ParkingTrigger : MonoBehaviour {
	
	/// <summary>
	/// Static, so these outlive the scene; Start clears them on each load.
	/// </summary>
	public static bool Isouter_topCollider ;
	
	public static bool Isouter_ButtomCollider ;
	
	public static bool Isouter_LeftCollider ;
	
	public static bool Isouter_RightCollider ;
	
	public bool IsinnerCollider;
	
	public GameObject PlayerCar;
	private bool parked;
	
	PlaneGamePlay planegame;
	// Use this for initialization
	void Start () {
		
		IsinnerCollider=false;
		Isouter_topCollider=false;
		Isouter_ButtomCollider=false;
		Isouter_LeftCollider=false;
		Isouter_RightCollider=false;
		
		planegame= (PlaneGamePlay)FindObjectOfType(typeof(PlaneGamePlay));
		
		// parked limits LeveComplete to one call per instance.
		parked=false;
	}
	
	// Update is called once per frame
	void Update () {
		
		if(PlayerCar.rigidbody.velocity.magnitude<3 && IsinnerCollider && parked==false)
		{
			planegame.LeveComplete();
			parked=true;
		}
		
	}
	 public void OnTriggerEnter(Collider ParkingArea)
	 {
		if(ParkingArea.gameObject.tag=="Player" )
		{
			IsinnerCollider=true;
			Debug.Log("Parked In");
		}
	 }
	 
	 
	 public void OnTriggerExit(Collider ParkingArea)
	 {
		 if(ParkingArea.gameObject.tag=="Player" )
		{
			IsinnerCollider=false;
		}
		
	 }
}
