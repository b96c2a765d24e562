/*
 * Drives the game through Program.Command, the same typed commands the console takes, and then
 * checks scene objects, PlayerPrefs and script statics. Each test starts by loading a scene, which
 * rebuilds every object. Time.timeScale, PlayerPrefs, MasterAudio's volumes and the static fields
 * of scripts carry over from one load and one test to the next. Output swaps Console.Out to
 * capture what commands print. Get, Engine and Game look objects up by name, so a hidden or
 * missing object makes them throw NullReferenceException.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is static, so these tests stay in one class and run one at a time.
public class GameTests {
	
	/// <summary>
	/// xUnit makes a new instance for each test, so this runs before every test. A test that pauses
	/// leaves timeScale at 0, and the next test's frames would then get a deltaTime of 0.
	/// </summary>
	public GameTests() { Time.timeScale = 1; }
	
	static void Run(params string[] commands) { foreach(string c in commands) Program.Command(c); }
	
	static string Output(params string[] commands)
	{
		TextWriter console = Console.Out;
		StringWriter written = new StringWriter();
		Console.SetOut(written);
		// The finally block puts the console back even if a command throws, so later tests still
		// print to the real output.
		try { Run(commands); } finally { Console.SetOut(console); }
		return written.ToString();
	}
	
	static T Get<T>(string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }
	
	static EngineSpeed Engine { get { return Get<EngineSpeed>("Controls"); } }
	
	static PlaneGamePlay Game { get { return Get<PlaneGamePlay>("GamePlay"); } }
	
	[Fact]
	public void ChoosingACarSwapsTheButtonsAndEasesTheCamera()
	{
		// The preset 2 shows that after the load and one frame the saved number reads 1, with
		// CarBttn1 disabled as the chosen one.
		PlayerPrefs.SetInt("Carnumber", 2);
		Run("load CarSelection", "frames 1");
		Assert.Equal(1, PlayerPrefs.GetInt("Carnumber"));
		Assert.False(Get<UIButton>("CarBttn1").isEnabled);
		Assert.True(Get<UIButton>("CarBttn2").isEnabled);
		
		Run("click CarBttn2", "frames 30");
		Assert.Equal(2, CarSelection.carNumber);
		Assert.Equal(2, PlayerPrefs.GetInt("Carnumber"));
		Assert.True(Get<UIButton>("CarBttn1").isEnabled);
		Assert.False(Get<UIButton>("CarBttn2").isEnabled);
		// The camera starts at x 927 in BuildScene. This range checks that 30 frames have moved it
		// down while it is still easing.
		Assert.InRange(GameObject.Find("Main Camera").transform.position.x, 888.01f, 900f);
		
		Run("click CarBttn1", "frames 1");
		Assert.Equal(1, PlayerPrefs.GetInt("Carnumber"));
	}
	
	[Fact]
	public void CarSelectionTakesTheSavedVolumesAndHoldsTheCarNumberInBounds()
	{
		PlayerPrefs.SetFloat("SFXvoulme", 0.25f);
		PlayerPrefs.SetFloat("Musicvoulme", 0.75f);
		// Before the first frame both car buttons still take taps.
		Run("load CarSelection", "click CarBttn1");
		Assert.Equal(1, CarSelection.carNumber);
		Assert.Equal(0.25f, MasterAudio.MasterVolumeLevel);
		Assert.Equal(0.75f, MasterAudio.PlaylistMasterVolume);
		// A second tap on the already chosen car leaves the number at 2.
		Run("click CarBttn2", "click CarBttn2");
		Assert.Equal(2, CarSelection.carNumber);
	}
	
	[Fact]
	public void BackAndDriveLeaveCarSelection()
	{
		// MasterAudio.PlaySound writes the sound name to standard output, so a captured line
		// proves that the tap played it.
		Assert.Contains("sound button", Output("load CarSelection", "click Button_Back"));
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Run("load CarSelection", "click Button_Drive");
		Assert.Equal("LevelSelect", Application.loadedLevelName);
	}
	
	[Fact]
	public void ThrottleFollowsTheSlider()
	{
		Run("load Level1", "slider 0.6", "frames 1");
		Assert.Equal(0.6f, Engine.enginecurrentspeed);
	}
	
	/// <summary>
	/// The row values are the z speed, the height, the z position and the expected throttle. The
	/// runway sits at (0, 0, 2000), so PlaneGamePlay's dist is 2000 in the first row and √(200² +
	/// 500²) ≈ 538.5 in the second.
	/// </summary>
	[Theory]
	[InlineData(60, 0, 0, 0f)]
	[InlineData(50, 200, 1500, 0.5f)]
	[InlineData(50, 100, 1500, 0f)]
	public void LandingRulesCutTheThrottle(int speed, int height, int z, float throttle)
	{
		Run("load Level1", "slider 1", "move Player 0 " + height + " " + z, "speed Player 0 0 " + speed, "frames 1");
		Assert.Equal(throttle, Engine.enginecurrentspeed);
	}
	
	[Fact]
	public void StickRollsInTheAirAndSteersOnTheGround()
	{
		// At y 0 the player is level with the runway, so IsGrounded is true. The stick's x then
		// lands in planemovement and wingrotation stays 0. At height 500 the same input shows up
		// in wingrotation.
		Run("load Level1", "stick 0.5 0", "frames 1");
		Assert.Equal(0.5f, Engine.planemovement);
		Assert.Equal(0f, Engine.wingrotation);
		Run("move Player 0 500 0", "stick 0.25 0", "frames 1");
		Assert.Equal(0.25f, Engine.wingrotation);
	}
	
	/// <summary>
	/// The bank is the z angle. 340 and 355 are the same angles as -20 and -5, and they give the
	/// opposite roll to 20 and 5 when the stick is centred.
	/// </summary>
	[Theory]
	[InlineData(300, "-0.5", -0.5f)]
	[InlineData(100, "0.5", 0.5f)]
	[InlineData(300, "0.5", 0f)]
	[InlineData(20, "0", 0.4f)]
	[InlineData(5, "0", 0.2f)]
	[InlineData(340, "0", -0.4f)]
	[InlineData(355, "0", -0.2f)]
	public void BankLimitsAndLevelling(int bank, string stick, float roll)
	{
		Run("load Level1", "move Player 0 500 0", "turn Player 0 0 " + bank, "stick " + stick + " 0", "frames 1");
		Assert.Equal(roll, Engine.wingrotation);
	}
	
	[Fact]
	public void PitchFollowsTheStick()
	{
		Run("load Level1", "frames 1");
		Assert.Equal(-0.3f, Engine.takeoffvalue);
		Run("stick 0 0.5", "frames 1");
		Assert.Equal(0.5f, Engine.takeoffvalue);
	}
	
	[Theory]
	[InlineData(350, -2.5f)]
	[InlineData(250, -3.5f)]
	[InlineData(150, -4f)]
	[InlineData(50, -4.5f)]
	public void LandingBandsHoldTheNoseUp(int height, float pitch)
	{
		Run("load Level1", "move Player 0 " + height + " 0", "turn Player 10 0 0", "stick 0 -0.5", "frames 1");
		Assert.Equal(pitch, Engine.takeoffvalue);
	}
	
	[Fact]
	public void PitchDriftsBackPastTheLimits()
	{
		Run("load Level1", "stick 0 0.5", "turn Player 300 0 0", "frames 1");
		// At timeScale 1 a frame's deltaTime is 1/60, so 10 / 60 is 10 × deltaTime. Turning to 300
		// first makes an x angle equal to -60. The comparison uses 4 decimal places.
		Assert.Equal(10 / 60f, Engine.takeoffvalue, 4);
		Run("turn Player 40 0 0", "frames 2");
		Assert.Equal(-10 / 60f, Engine.takeoffvalue, 4);
	}
	
	[Fact]
	public void BrakeStopsThePlaneUntilReleased()
	{
		// The press on its own already stops the plane before any frame. After that,
		// PlaneGamePlay.Brake zeroes the velocity in every Update while brakeCheck holds.
		Run("load Level1", "speed Player 0 0 10", "press Brake");
		Assert.True(Engine.brakeCheck);
		Assert.Equal(0f, Game.Player.rigidbody.velocity.magnitude);
		Run("speed Player 0 0 10", "frames 1");
		Assert.Equal(0f, Game.Player.rigidbody.velocity.magnitude);
		Run("release Brake", "speed Player 0 0 10", "frames 1");
		Assert.False(Engine.brakeCheck);
		Assert.Equal(10f, Game.Player.rigidbody.velocity.magnitude);
	}
	
	[Fact]
	public void PauseAndResume()
	{
		Run("load Level1", "click Pause_Bttn");
		Assert.Equal(0f, Time.timeScale);
		Assert.True(Game.PauseScreen.activeSelf);
		Run("click P_Re_bttn");
		Assert.Equal(1f, Time.timeScale);
		Assert.False(Game.PauseScreen.activeSelf);
	}
	
	[Fact]
	public void LeavingALevel()
	{
		Run("load Level2", "click Pause_Bttn", "click P_L_bttn");
		Assert.Equal("LevelSelect", Application.loadedLevelName);
		Assert.Equal(1f, Time.timeScale);
		Run("load Level2", "click Pause_Bttn", "click P_M_bttn");
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.Equal(1f, Time.timeScale);
		// P_R_bttn reloads Level2, which builds a new Player at the origin. That is why y reads 0
		// again after the move to 9.
		Run("load Level2", "move Player 0 9 0", "click Pause_Bttn", "click P_R_bttn");
		Assert.Equal("Level2", Application.loadedLevelName);
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(0f, Game.Player.transform.position.y);
		// Level2 follows Level1 in the level order that Program's static constructor sets.
		Run("load Level1", "click LC_N_bttn");
		Assert.Equal("Level2", Application.loadedLevelName);
	}
	
	[Fact]
	public void AdsOpenTheirStorePages()
	{
		Assert.Contains("open https://play.google.com/store/apps/details?id=com.dordelix.sportlimocitydrive", Output("load Level1", "click GC_ad"));
	}
	
	[Fact]
	public void ParkingSlowlyCompletesTheLevelOnce()
	{
		// The plane enters the parking area and is first given 10 and then 2 along z. Only the
		// slower frame opens the screen. Hiding the screen and running another frame checks that
		// completion happens once.
		Run("load Level1", "enter ParkingArea Player", "speed Player 0 0 10", "frames 1");
		Assert.False(Game.LevelCompleteScreen.activeSelf);
		Run("speed Player 0 0 2", "frames 1");
		Assert.True(Game.LevelCompleteScreen.activeSelf);
		Game.LevelCompleteScreen.SetActive(false);
		Run("frames 1");
		Assert.False(Game.LevelCompleteScreen.activeSelf);
	}
	
	[Fact]
	public void NoCompletionAfterThePlaneLeft()
	{
		// The exit arrives before any frame runs, so no Update ever sees the plane inside the
		// area.
		Run("load Level1", "enter ParkingArea Player", "leave ParkingArea Player", "frames 1");
		Assert.False(Game.LevelCompleteScreen.activeSelf);
	}
}
