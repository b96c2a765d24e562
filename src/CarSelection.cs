/*
 * Runs a two-car selection screen: a static index picks the car, and each frame the camera slides
 * toward that car's x position while the button that would step past either end is disabled.
 * Clicks are routed by the clicked object's name.
 */
using UnityEngine;

public class CarSelection : MonoBehaviour {
	
	private GameObject carButton1;
	
	private GameObject carButton2;
	
	public GameObject _Camera;
	
	private float posX;
	private float posY;
	private float posZ;
	
	private Vector3 newPosition;
	
	public float smooth;
	
	
	public static string player_car;
	
	/// <summary>
	/// Static, so a click handled by one button's instance changes what every instance shows;
	/// OnClick keeps it within 1..2.
	/// </summary>
	public static int carNumber;
	// Use this for initialization
	void Start () {
		posX = _Camera.transform.position.x;
		posY = _Camera.transform.position.y;
		posZ = _Camera.transform.position.z;
		
		MasterAudio.MasterVolumeLevel	 = PlayerPrefs.GetFloat("SFXvoulme");		
		MasterAudio.PlaylistMasterVolume = PlayerPrefs.GetFloat("Musicvoulme");	
		
		carButton1 = GameObject.Find("CarBttn1");
		
		carButton2 = GameObject.Find("CarBttn2");
		
		// Every load starts on car 1, both in memory and in the saved preference.
		PlayerPrefs.SetInt("Carnumber", 1);
		carNumber = 1;
	}
	
	// Update is called once per frame
	void Update () {	
		
		changeStat();
	}
	
	void changeStat()
	{
		if(carNumber==1)
		{
			newPosition = new Vector3(927, posY,posZ);
			carButton1.GetComponent< UIButton >().isEnabled = false;
			carButton2.GetComponent<UIButton>().isEnabled = true;
			
			PlayerPrefs.SetInt("Carnumber", 1);
		}
		else if(carNumber==2)
		{
			newPosition = new Vector3(888, posY,posZ);
			
			
			carButton1.GetComponent< UIButton >().isEnabled = true;
			carButton2.GetComponent<UIButton>().isEnabled = false;
			
			PlayerPrefs.SetInt("Carnumber", 2);
		}
		
		// Lerp clamps t to 0..1 and moves this fraction of the remaining gap each frame; e.g.
		// smooth 2 at 0.02 s covers 4% per frame, easing in.
		_Camera.transform.position = Vector3.Lerp(_Camera.transform.position, newPosition, smooth * Time.deltaTime);	
		
	}
	
	void OnClick()
	{
		switch(this.gameObject.name)
		{
			case "CarBttn1":
			
			if(carNumber > 1)
            {
			    carNumber --;
			}				
			
			
			MasterAudio.PlaySound("bttn_Click");
			
			break;
			
			case "CarBttn2":
			if(carNumber < 2)
			{
				carNumber ++;
			}
			
			MasterAudio.PlaySound("bttn_Click");
			
			break;
			
			case "Button_Back":
			
			MasterAudio.PlaySound("button");
			
		    SMGameEnvironment.Instance.SceneManager.LoadScreen("MainMenu");
			break;
			
			case "Button_Drive":
			
			MasterAudio.PlaySound("button");
			
		    SMGameEnvironment.Instance.SceneManager.LoadScreen("LevelSelect");
			
			break;
			
		}
	}
}
