using UnityEngine;

/// <summary>
/// The level's game play: the plane's distance to the runway and whether it is grounded, the brake,
/// the pause screen and the level-complete screen.
/// </summary>
public class PlaneGamePlay : MonoBehaviour {
	
	public GameObject Player;
	public GameObject Runway;
	public GameObject PauseScreen;
	public GameObject LevelCompleteScreen;
	
	public float dist;
	public bool IsGrounded;
	
	private EngineSpeed engine;
	
	// Use this for initialization
	void Start () {
		
		PauseScreen.SetActive(false);
		LevelCompleteScreen.SetActive(false);
		
		engine = (EngineSpeed)FindObjectOfType(typeof(EngineSpeed));
	}
	
	// Update is called once per frame
	void Update () {
		
		dist = Vector3.Distance(Player.transform.position, Runway.transform.position);
		
		// The plane's origin is at its wheels.
		IsGrounded = Player.transform.position.y <= Runway.transform.position.y;
		
		Brake();
	}
	
	// Holds the plane still while the brake is on.
	public void Brake()
	{
		if(engine.brakeCheck)
		{
			Player.rigidbody.velocity = Vector3.zero;
		}
	}
	
	public void Pause()
	{
		Time.timeScale = 0;
		PauseScreen.SetActive(true);
	}
	
	public void Resume()
	{
		Time.timeScale = 1;
		PauseScreen.SetActive(false);
	}
	
	// Time keeps running behind the level-complete screen.
	public void LeveComplete()
	{
		LevelCompleteScreen.SetActive(true);
	}
}
