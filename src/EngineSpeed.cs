/*
 * Turns joystick, throttle slider and aircraft state into three control values each frame, left in
 * public fields: throttle, roll input and pitch input. Close to the target distance the throttle
 * is cut or halved. Past 40 degrees of bank only one stick direction per side passes, and a
 * centred stick eases the roll back at a fixed rate. Pitch input creeps step by step once the nose
 * is far from level, and takes strong fixed values when the stick is pushed down low over the
 * ground.
 */
using UnityEngine;

public class EngineSpeed : MonoBehaviour {
	
	public GameObject enginespeed;
	public GameObject rightjoystick;
	public GameObject planemovecontrol;
	public GameObject Player;
	
	
	private UISlider EngineSpeedControl;
	
	public float enginecurrentspeed;
	public float takeoffvalue;
	public  float wingrotation;
	public  float planemovement;
	public float speed;
	
	private float distToGround;
	
	public bool brakeCheck;
	
	public bool landinggear;
	private PlaneGamePlay planegame;
	private Aircraft aircraft;
	
	// Use this for initialization
	void Start () {
		
		EngineSpeedControl =  enginespeed.GetComponent<UISlider>();
		planegame = (PlaneGamePlay)FindObjectOfType(typeof(PlaneGamePlay));
		aircraft =(Aircraft)FindObjectOfType(typeof(Aircraft));
	}
	
	
	// Update is called once per frame
	void Update () {
		
		// Speed, altitude and distance are truncated to whole numbers, so every range check below
		// compares integers.
		int planespeed =(int) aircraft.GetAirspeedKnots();
		int planealt =(int) aircraft.GetAltitude();
		int planedist =(int) planegame.dist;
		
		//Landing distance to airplane
			if(planespeed>100 && planedist>1000)
			{
				enginecurrentspeed=0f;
			}
			else if(planespeed>80 && planedist<1000 && planealt<300 && planealt>=150 && !planegame.IsGrounded)
			{
				enginecurrentspeed=0.5f;
			}
			else if(planespeed >80 && planedist< 1000 && planealt<150 && !planegame.IsGrounded)
			{
				enginecurrentspeed=0f;
			}
			else
			{
				//default
				enginecurrentspeed=EngineSpeedControl.value;
			}
		
			
		//WingRotation
			if(!planegame.IsGrounded)
			{
				//right side
				if(Player.transform.localEulerAngles.z >40 && Player.transform.localEulerAngles.z <320)
				{
					if(rightjoystick.GetComponent<EasyJoystick>().JoystickValue.x<0 && Player.transform.localEulerAngles.z <360 && Player.transform.localEulerAngles.z>250)
					{
						
						wingrotation=rightjoystick.GetComponent<EasyJoystick>().JoystickValue.x;
						
					}
					//left side
					else if(rightjoystick.GetComponent<EasyJoystick>().JoystickValue.x>0  && Player.transform.localEulerAngles.z >0 && Player.transform.localEulerAngles.z <150)
					{
						wingrotation=rightjoystick.GetComponent<EasyJoystick>().JoystickValue.x;	
					}
					else 
					{
						wingrotation=0;
					}
				}
				else
				{
					wingrotation=rightjoystick.GetComponent<EasyJoystick>().JoystickValue.x;
				}
				 
				
				//Fixed right side rotation
				if(Player.transform.localEulerAngles.z >2 && Player.transform.localEulerAngles.z<180 && rightjoystick.GetComponent<EasyJoystick>().JoystickValue.x==0)
				{
					
					if(Player.transform.localEulerAngles.z >10)
					{
						wingrotation=0.4f;
						
					}
					else
					{
						wingrotation=0.20f;
					}
				}
				//Fixed left side rotation
				else if(Player.transform.localEulerAngles.z >180 && Player.transform.localEulerAngles.z <358 && rightjoystick.GetComponent<EasyJoystick>().JoystickValue.x==0)
				{
					
					if(Player.transform.localEulerAngles.z <350 )
					{
						wingrotation=-0.4f;
					}
					else
					{
						wingrotation=-0.20f;
					}
				}
			}
			else
			{
				//plane moving buttons
				planemovement=rightjoystick.GetComponent<EasyJoystick>().JoystickValue.x;
			}
			
		
		
		
		//nose take off 
		
		if(rightjoystick.GetComponent<EasyJoystick>().JoystickValue.y==0)
		{
			takeoffvalue=-0.3f;
		}
		else
		{
			//take off wings down
			if(Player.transform.localEulerAngles.x >25 && Player.transform.localEulerAngles.x <330 )
			{
				if(Player.transform.localEulerAngles.x <330 && Player.transform.localEulerAngles.x>180)
				{
					takeoffvalue += speed * Time.deltaTime;
					Debug.Log("Hello1");
				}
				else if(Player.transform.localEulerAngles.x >25 && Player.transform.localEulerAngles.x<180)
				{
					takeoffvalue -= speed * Time.deltaTime;
					Debug.Log("Hello2");
				}
			}
			//landing nose up
			else if(planealt<400 && planealt >300 && Player.transform.localEulerAngles.x <30 && Player.transform.localEulerAngles.x >0&& !planegame.IsGrounded)
			{
				if(rightjoystick.GetComponent<EasyJoystick>().JoystickValue.y<0)
				{
					takeoffvalue=-2.5f;
				}
				else
				{
					takeoffvalue=rightjoystick.GetComponent<EasyJoystick>().JoystickValue.y;
				}
			}
			//landing nose up
			else if(planealt<300 && planealt>200 && Player.transform.localEulerAngles.x <30 && Player.transform.localEulerAngles.x >0 && !planegame.IsGrounded)
			{
				if(rightjoystick.GetComponent<EasyJoystick>().JoystickValue.y<0)
				{
					takeoffvalue=-3.5f;
				}
				else
				{
					takeoffvalue=rightjoystick.GetComponent<EasyJoystick>().JoystickValue.y;
				}
			}
			//landing nose up
			else if(planealt<200 && planealt>100 && Player.transform.localEulerAngles.x <30 && Player.transform.localEulerAngles.x >0 && !planegame.IsGrounded)
			{
				if(rightjoystick.GetComponent<EasyJoystick>().JoystickValue.y<0)
				{
					takeoffvalue=-4f;
				}
				else
				{
					takeoffvalue=rightjoystick.GetComponent<EasyJoystick>().JoystickValue.y;
				}
			}
			//landing nose up
			else if(planealt<100 && Player.transform.localEulerAngles.x <30 && Player.transform.localEulerAngles.x >0 && !planegame.IsGrounded)
			{
				if(rightjoystick.GetComponent<EasyJoystick>().JoystickValue.y<0)
				{
					takeoffvalue=-4.5f;
				}
				else
				{
					takeoffvalue=rightjoystick.GetComponent<EasyJoystick>().JoystickValue.y;
				}
			}
			else
			{
				takeoffvalue=rightjoystick.GetComponent<EasyJoystick>().JoystickValue.y;
			}
		}
		
	}
}
