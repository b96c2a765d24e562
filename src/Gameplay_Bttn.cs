/*
 * Shared handler for the in-flight buttons: each button runs this script and picks its action from
 * its own object name. Pause, resume, retry, menu and level-select buttons call into PlaneGamePlay
 * or the scene manager, the brake button toggles a flag on EngineSpeed, and the ad buttons open a
 * fixed store page through Application.OpenURL.
 */
using UnityEngine;

public class Gameplay_Bttn : MonoBehaviour {
	PlaneGamePlay planegame;
	EngineSpeed engine;
	
	// Use this for initialization
	void Start () {
		
		// Each is looked up once by type and the first instance found is used; without one, the
		// handlers below fail with a null reference.
		planegame = (PlaneGamePlay)FindObjectOfType(typeof(PlaneGamePlay));
		
		engine =(EngineSpeed)FindObjectOfType(typeof(EngineSpeed));
	}
	
	void OnPress()
	{
		
			switch(this.gameObject.name)
			{
				case "Brake":
					// Every press flips the flag and calls Brake, so both follow the same event.
					engine.brakeCheck=!engine.brakeCheck;
					planegame.Brake();		
				break;
				
				
			}
	}
	
	void OnClick()
	{
		switch(this.gameObject.name)
		{

            case "Pause_Bttn" :

                planegame.Pause();
                break;

           //Pause Screen
			case "P_L_bttn":
				
				// Time.timeScale is global and survives scene loads, so it is set back to 1 before
				// leaving the pause screen.
				Time.timeScale=1;
						
				MasterAudio.PlaySound("button");
				SMGameEnvironment.Instance.SceneManager.LoadScreen("LevelSelect");
							
				break;
								
			case "P_M_bttn":
				 Time.timeScale=1;
                  SMGameEnvironment.Instance.SceneManager.LoadScreen("MainMenu");
						
				break;
			case "P_Re_bttn":
				
				MasterAudio.PlaySound("button");
				planegame.Resume();						
				break;
				
				
			case "P_R_bttn":
                    Debug.Log("LoadLevel");
                    // Resume is called before reloading the scene named by
                    // Application.loadedLevelName, which is the one currently open.
                    planegame.Resume();
                    MasterAudio.PlaySound("button");
                        SMGameEnvironment.Instance.SceneManager
                            .LoadLevel(Application.loadedLevelName);
				break;
				
			//Level Fail
			case "LF_L_bttn":				
						
						MasterAudio.PlaySound("button");
						SMGameEnvironment.Instance.SceneManager.LoadScreen("LevelSelect");
				
							
				break;
								
			case "LF_M_bttn":				
						MasterAudio.PlaySound("button");
                        SMGameEnvironment.Instance.SceneManager.LoadScreen("MainMenu");
			
				break;


            // Retry reloads the current scene by name, so the level starts over from its initial
            // state.
            case "LF_R_bttn":					
						MasterAudio.PlaySound("button");
                        SMGameEnvironment.Instance.SceneManager
                            .LoadLevel(Application.loadedLevelName);
				
				break;
								
			//Level Complete
			case "LC_M_bttn":
						MasterAudio.PlaySound("button");
                        SMGameEnvironment.Instance.SceneManager.LoadScreen("MainMenu");
						break;
								
			case "LC_N_bttn":
				MasterAudio.PlaySound("button");
                        // The choice of the following scene is left to the scene manager.
                        SMGameEnvironment.Instance.SceneManager.LoadNextLevel();
						break;
								
			case "LC_R_bttn":
				MasterAudio.PlaySound("button");
                        SMGameEnvironment.Instance.SceneManager
                            .LoadLevel(Application.loadedLevelName);
						break;
			case "GC_Level_bttn":
						MasterAudio.PlaySound("button");
                        SMGameEnvironment.Instance.SceneManager.LoadScreen("LevelSelect");
						break;
								
			case "GC_Menu_bttn":
						
						MasterAudio.PlaySound("button");
						SMGameEnvironment.Instance.SceneManager.LoadScreen("MainMenu");
						break;
								
			case "GC_Retry_bttn":
				MasterAudio.PlaySound("button");
                        SMGameEnvironment.Instance.SceneManager
                            .LoadLevel(Application.loadedLevelName);
						break;
						
			//Ad
			case "LC_ad":					
						MasterAudio.PlaySound("button");
						Application.OpenURL("https://play.google.com/store/apps/details?id=com.dordelix.boatparking");
						
						break;
						
			case "GC_ad":					
						MasterAudio.PlaySound("button");
						Application.OpenURL("https://play.google.com/store/apps/details?id=com.dordelix.sportlimocitydrive");
						
						break;
						
			case "LF_ad":					
						MasterAudio.PlaySound("button");
						Application.OpenURL("https://play.google.com/store/apps/details?id=com.dordelix.BlockyCarParking");
						
						break;
			case "P_ad":					
						MasterAudio.PlaySound("button");
						Application.OpenURL("https://play.google.com/store/apps/details?id=com.dordelix.schoolbusdriving");
						
						break;
			
		}
	}
}
