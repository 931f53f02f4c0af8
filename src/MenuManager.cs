/*
 * Drives the menu scene. On Start it picks the main or level panel from param_level, loads saved
 * progress and gives each level button its star, blocked or next-level icon. Choosing a level
 * checks it against progress, saves it as LevelCurrent and loads the game scene, where GameManager
 * reads it back. Panels are shown and hidden by moving them rather than deactivating them.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuManager : MonoBehaviour {
	public RectTransform MainMenu;
	public RectTransform LevelMenu;
	public Sprite blocked;
	public Sprite[] star;
	public GameObject[] lvlButton;
	public GameObject textLoading;
	public PlayerData playerInfo = new PlayerData();
	[System.Serializable]
	public struct PlayerData{
		public int LevelCurrent;
		public int LevelEnded;
		public int LevelMax;
		public int Score;
		public int GAMEMODE;
	}		


	void Start () {		
		HidePanel (LevelMenu);	
		// A value of 1, left by GameManager.LoadMenulLevel, opens the level list once. It is then
		// reset to 0 so later menu visits start on the main menu.
		if (PlayerPrefs.HasKey("param_level")){
			if (PlayerPrefs.GetInt("param_level")==1){
				ShowPanel (LevelMenu);	
				HidePanel (MainMenu);	
				PlayerPrefs.SetInt ("param_level",0);
			}
		} 
		LoadPlayerData ();
		UpdateStars (lvlButton.Length);
	}

	/// <summary>
	/// LevelMax is never read from storage, so it keeps the value set on this component.
	/// </summary>
	void LoadPlayerData () {
		if(PlayerPrefs.HasKey("LevelCurrent"))	playerInfo.LevelCurrent = PlayerPrefs.GetInt ("LevelCurrent");	
		if(PlayerPrefs.HasKey("LevelEnded"))	playerInfo.LevelEnded = PlayerPrefs.GetInt ("LevelEnded");
		if(PlayerPrefs.HasKey("Score"))	playerInfo.Score = PlayerPrefs.GetInt ("Score");
		if(PlayerPrefs.HasKey("GAMEMODE"))	playerInfo.GAMEMODE = PlayerPrefs.GetInt ("GAMEMODE");
	}	

	/// <summary>
	/// The mode stays in memory until LoadLevel or LoadSurvival saves it.
	/// </summary>
	public void SetGameMode(int a){
		playerInfo.GAMEMODE=a;
	}

	void SavePlayerData () {
		PlayerPrefs.SetInt ("LevelCurrent", playerInfo.LevelCurrent);
		PlayerPrefs.SetInt ("LevelEnded", playerInfo.LevelEnded);
		PlayerPrefs.SetInt ("Score", playerInfo.Score);
		PlayerPrefs.SetInt ("GAMEMODE", playerInfo.GAMEMODE);
	}

	public void ShowPanel(RectTransform panelRect)	{	
		panelRect.anchoredPosition = Vector2.zero;	
	}

	public void HidePanel(RectTransform panelRect) {
		// Moving the panel 2000 units down keeps it active but out of view.
		panelRect.anchoredPosition = new Vector2(0, -2000);
	}

	public void LoadLevel (int levelID) {
		// Only the next level or an earlier one can start, capped by LevelMax. For example, with
		// LevelEnded 2 and LevelMax 9, level 3 loads and level 4 does nothing.
		if (levelID <= playerInfo.LevelEnded + 1&&levelID<=playerInfo.LevelMax) {
			playerInfo.LevelCurrent = levelID;
			SavePlayerData ();
			textLoading.GetComponent<Text>().enabled=true;
			Debug.Log("Level "+levelID.ToString()+" loaded");
			Application.LoadLevel("game");
		}
	}

	public void LoadSurvival () {
		Debug.Log("SURVIVAL MODE ACTIVATED");
		// Sets level 10 directly, skipping the LevelEnded and LevelMax checks that LoadLevel
		// applies.
		playerInfo.LevelCurrent = 10;		
		SavePlayerData ();
		textLoading.GetComponent<Text>().enabled=true;
		Application.LoadLevel("game");
	}
	
	/// <summary>
	/// Button j stands for level j+1. Buttons past LevelEnded or at LevelMax and beyond get star[4]
	/// and the blocked sprite. The button at LevelEnded gets star[0], and earlier buttons show
	/// their saved count of 0 to 3. For example, with LevelEnded 2 and LevelMax 5, buttons 0 and 1
	/// show their saved stars, button 2 shows star[0], and buttons 3 and 4 are locked.
	/// </summary>
	void UpdateStars (int n) {
		for (int j=0;j<n;j++) {
			if(j>playerInfo.LevelEnded||playerInfo.LevelMax<=j) {				
				lvlButton[j].transform.FindChild("Image").GetComponent<Image>().sprite = star[4];
				lvlButton[j].transform.FindChild("Text").GetComponent<Text>().enabled=false;
				lvlButton[j].GetComponent<Image>().sprite = blocked;
			} else {
				if (j==playerInfo.LevelEnded){
					lvlButton[j].transform.FindChild("Image").GetComponent<Image>().sprite = star[0];
				} else {
					int stars=0;
					string levelStr = "lvl" + (j+1).ToString();
					if(PlayerPrefs.HasKey(levelStr)) stars = PlayerPrefs.GetInt (levelStr);
					if((stars>=0)&(stars<4)) lvlButton[j].transform.FindChild("Image").GetComponent<Image>().sprite = star[stars];	
				}
			}
		}
	}

	public void OpenGameURL(string sURL)
	{
		Application.OpenURL(sURL);
	}
}
