/*
 * Runs one level of play. On Start it loads saved progress from PlayerPrefs. It then tracks the
 * play, pause, win and lose states by setting Time.timeScale and shows the win or lose screen. The
 * restart, next-level and menu methods save progress, put the time scale back to 1 and load a
 * scene, and the newly loaded scene reads the saved values. The param_level key written before
 * loading the menu tells MenuManager which panel to open.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class GameManager : MonoBehaviour {
	public GameObject screenGame;
	public GameObject screenPause;
	public GameObject screenWin;
	public GameObject screenLose;
	public GameState gameState;
	public GameObject PL;
	public string gameURL;
	public Vector2 JoyPos;
	public Sprite[] star;
	private static Dictionary<string, int> hi;
	
	/// <summary>
	/// OnColEnter and PeeSc add XP by going through this field on the found component, so they
	/// change this copy directly; SavePlayerData writes only some of its fields to PlayerPrefs.
	/// </summary>
	public PlayerData playerInfo = new PlayerData();	
	public enum GameState { Play, Pause, Win, Lose };

	[System.Serializable]
	public struct PlayerData{
		public int LevelCurrent;
		public int LevelEnded;
		public int LevelMax;
		public int Score;
		public int Star;
		public int XP;
		public int PLEVEL;
		public int PHEALTH;
		public int PENERGY;
		public int PFOOD;
		public int GAMEMODE;
	}

	void Start () {		
		LoadPlayerData ();
		// Star is not saved, so it is reset here and set again by Win.
		playerInfo.Star = 0;
		ChangeState ("Play");
	}

	public void SetJoy(Vector2 v){
		JoyPos = v;
	}		

	void Update(){
		if (gameState == GameState.Play) {
		}
	}

	/// <summary>
	/// Sets the global time scale without changing gameState; the next ChangeState call overwrites
	/// it.
	/// </summary>
	public void SetPlaySpeed( float di ) {
		Time.timeScale = di;
	}

	/// <summary>
	/// Play runs time at 1 and the other three states freeze it at 0. An unknown name only logs a
	/// warning and leaves both the state and the time scale as they were.
	/// </summary>
	public void ChangeState (string state){
		Debug.Log("Switch game state to "+state);	
		switch (state) {
			case "Play" :
				gameState = GameState.Play;
				Time.timeScale=1;
				break;			
			case "Pause" :
				gameState = GameState.Pause;
				Time.timeScale=0;
				break;
			case "Win" :
				gameState = GameState.Win;
				Time.timeScale=0;				
				break;
			case "Lose" :
				gameState = GameState.Lose;
				Time.timeScale=0;
				break;
			default :
				Debug.LogWarning("STATE NOT FOUND!");
				break;
		}
	}

	/// <summary>
	/// Time.timeScale is global and survives scene loads, so it is reset to 1 here after Win, Lose
	/// or Pause set it to 0.
	/// </summary>
	public void LevelRestart () {
		SavePlayerData ();
		Time.timeScale=1;
		Application.LoadLevel ("game");
	}

	/// <summary>
	/// LevelCurrent is increased and saved before the load, so the reloaded game scene's Start
	/// reads the next level. For example, 4 is stored as 5.
	/// </summary>
	public void LevelNext () {
		SavePlayerData ();
		playerInfo.LevelCurrent++;
		SavePlayerData ();
		Time.timeScale=1;
		Application.LoadLevel ("game");
	}

	/// <summary>
	/// A param_level of 0 makes MenuManager.Start keep the main menu; LoadMenulLevel stores 1 to
	/// open the level list instead.
	/// </summary>
	public void LoadMenu () {
		PlayerPrefs.SetInt ("param_level",0);
		SavePlayerData ();
		Time.timeScale=1;
		Application.LoadLevel ("menu");
	}

	public void LoadMenulLevel () {
		PlayerPrefs.SetInt ("param_level",1);
		SavePlayerData ();
		Time.timeScale=1;
		Application.LoadLevel ("menu");
	}

	/// <summary>
	/// GameObject.Find only sees active objects, so every named sound object must exist and be
	/// active or this call throws. The city sound is also stopped, and only the death sound plays.
	/// </summary>
	public void Lose () {
		gameState = GameState.Lose;
		Time.timeScale=0;
		Debug.Log("Lose");
		screenGame.SetActive (false);
		screenLose.SetActive (true);
		GameObject.Find ("soundWin").GetComponent<AudioSource>().mute = true;
		GameObject.Find ("soundEat").GetComponent<AudioSource>().mute = true;
		GameObject.Find ("soundCity").GetComponent<AudioSource>().mute = true;
		GameObject.Find ("soundCity").GetComponent<AudioSource>().Stop();
		GameObject.Find ("soundJump").GetComponent<AudioSource>().mute = true;
		GameObject.Find ("soundPunch1").GetComponent<AudioSource>().mute = true;
		GameObject.Find ("soundCoin").GetComponent<AudioSource>().mute = true;
		GameObject.Find ("soundGoat").GetComponent<AudioSource>().mute = true;
		GameObject.Find ("soundHealth").GetComponent<AudioSource>().mute = true;	
		GameObject.Find ("soundKick").GetComponent<AudioSource>().mute = true;
		GameObject.Find ("soundManScream").GetComponent<AudioSource>().mute = true;
		GameObject.Find ("soundOuch").GetComponent<AudioSource>().mute = true;
		GameObject.Find ("soundBack").GetComponent<AudioSource>().mute = true;
		GameObject.Find ("soundDeath").GetComponent<AudioSource>().Play();	
		Time.timeScale=0;
	}

	/// <summary>
	/// Always awards 3 stars. The clamp keeps the value a valid index into star, which therefore
	/// needs at least four sprites. The best star count is written now, but the raised LevelEnded
	/// reaches PlayerPrefs only on the next SavePlayerData from a restart, next-level or menu call.
	/// </summary>
	public void Win () {
		playerInfo.Star=3;   // starcount
		gameState = GameState.Win;
		Time.timeScale=0;
		Debug.Log("Win "+playerInfo.Star.ToString()+" stars");
		screenGame.SetActive (false);
		screenWin.SetActive (true);
		playerInfo.Star=Mathf.Clamp (playerInfo.Star,0,3);
		SetLevelStar(playerInfo.Star  );
		if (playerInfo.LevelCurrent>playerInfo.LevelEnded) playerInfo.LevelEnded = playerInfo.LevelCurrent; 
		screenWin.transform.Find("Image").GetComponent<Image>().sprite=star[playerInfo.Star];
	}
		
	/// <summary>
	/// Missing keys leave level and score at their current values and set defaults: XP 0, PLEVEL 1,
	/// PHEALTH 40, PENERGY 80, PFOOD 40.
	/// </summary>
	public void LoadPlayerData () {
		if(PlayerPrefs.HasKey("LevelCurrent"))	playerInfo.LevelCurrent = PlayerPrefs.GetInt ("LevelCurrent");	
		if(PlayerPrefs.HasKey("LevelEnded"))	playerInfo.LevelEnded = PlayerPrefs.GetInt ("LevelEnded");
		if(PlayerPrefs.HasKey("Score"))	playerInfo.Score = PlayerPrefs.GetInt ("Score");
		if(PlayerPrefs.HasKey("XP")) playerInfo.XP = PlayerPrefs.GetInt ("XP"); else playerInfo.XP=0;
		if(PlayerPrefs.HasKey("PLEVEL")) playerInfo.PLEVEL = PlayerPrefs.GetInt ("PLEVEL");	else playerInfo.PLEVEL=1;
		if(PlayerPrefs.HasKey("PHEALTH")) playerInfo.PHEALTH = PlayerPrefs.GetInt ("PHEALTH"); else playerInfo.PHEALTH=40;
		if(PlayerPrefs.HasKey("PENERGY")) playerInfo.PENERGY = PlayerPrefs.GetInt ("PENERGY");      else playerInfo.PENERGY=80;
		if(PlayerPrefs.HasKey("PFOOD")) playerInfo.PFOOD = PlayerPrefs.GetInt ("PFOOD");      else playerInfo.PFOOD=40;
	}

	/// <summary>
	/// Star, LevelMax and GAMEMODE are not written. Health, energy and food are raised to floors of
	/// 25, 50 and 25, in the struct as well as in storage. For example, PHEALTH 10 is kept and
	/// saved as 25, while 30 stays 30.
	/// </summary>
	void SavePlayerData () {
		PlayerPrefs.SetInt ("LevelCurrent", playerInfo.LevelCurrent);
		PlayerPrefs.SetInt ("LevelEnded", playerInfo.LevelEnded);
		PlayerPrefs.SetInt ("Score", playerInfo.Score);
		if (playerInfo.PHEALTH<25)playerInfo.PHEALTH=25;
		PlayerPrefs.SetInt ("PHEALTH", playerInfo.PHEALTH);
		if (playerInfo.PENERGY<50)playerInfo.PENERGY=50;
		PlayerPrefs.SetInt ("PENERGY", playerInfo.PENERGY);
		if (playerInfo.PFOOD<25)playerInfo.PFOOD=25;
		PlayerPrefs.SetInt ("PFOOD", playerInfo.PFOOD);
		PlayerPrefs.SetInt ("XP", playerInfo.XP);
		PlayerPrefs.SetInt ("PLEVEL", playerInfo.PLEVEL);
		Debug.Log ("L"+playerInfo.PLEVEL+" XP"+playerInfo.XP+"  H"+playerInfo.PHEALTH+" E"+playerInfo.PENERGY+" F"+playerInfo.PFOOD);
	}

	/// <summary>
	/// Reads the count stored under "lvl" plus the current level, such as "lvl3" for level 3, and
	/// returns 0 when the key is absent.
	/// </summary>
	int GetLevelStar () {
		int stars = 0;
		string levelStr = "lvl" + playerInfo.LevelCurrent.ToString();
		if(PlayerPrefs.HasKey(levelStr)) stars = PlayerPrefs.GetInt (levelStr);
		return stars;
	}

	/// <summary>
	/// Only raises a stored count, and a first result is always written. With 2 stored, stars 1
	/// leaves it unchanged and stars 3 writes 3.
	/// </summary>
	void SetLevelStar (int stars) {
		string levelStr = "lvl" + playerInfo.LevelCurrent.ToString();
		if(PlayerPrefs.HasKey(levelStr)) {
			if (PlayerPrefs.GetInt (levelStr)<stars) {
				PlayerPrefs.SetInt (levelStr,stars);
				Debug.Log ("saved stars: ");
				Debug.Log (stars);
			}
		} else {
			PlayerPrefs.SetInt (levelStr,stars);
			Debug.Log ("saved stars: ");
			Debug.Log (stars);
	}
	}

	public void OpenGameURL(string sURL)
	{
		Application.OpenURL(sURL);
	}

}
