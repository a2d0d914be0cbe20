/*
 * Shows the saved level number, asks for a preview ad and loads that level's scene after
 * waitForAds seconds. WaitAds lets ad code either hold the load (true cancels the pending call) or
 * run it at once (false).
 */
using UnityEngine;

public class PreviewSceneController : MonoBehaviour {

	public string[] levels;
	private Transform levelLabelT;
	private Transform loadingLabelT;
	private int currentLevel;
	public float waitForAds=5.0f;
	
	// Use this for initialization
	void Start () {
		InitGO();
		
		if(PlayerPrefs.HasKey("playerLevel"))
		{	
			currentLevel = PlayerPrefs.GetInt("playerLevel");
		}
		
		if(levelLabelT)
		{
			levelLabelT.gameObject.GetComponent<GUIText>().text = "LEVEL "+(currentLevel+1);
		}
				
		// With five levels and a saved index of 4 or more, index 3 is saved and level 4 is loaded;
		// the label, already set, still shows the unclamped number.
		if(currentLevel>=(levels.Length-1))
		{
			PlayerPrefs.SetInt("playerLevel", levels.Length-2);
			currentLevel = levels.Length-1;
			
			if(loadingLabelT)
			{
				loadingLabelT.gameObject.GetComponent<GUIText>().text = "Coming Soon ...";
			}
		}
		
		if(AdsManager.Instance)
		{
			AdsManager.Instance.ShowAds(Location.Preview);
		}

		Invoke("LoadGame",waitForAds);
	}
	
	private void InitGO()
	{
		try
		{
			levelLabelT = GameObject.Find("LevelLabel").transform; 
		}
		catch
		{
			Debug.LogWarning("GameObject LevelLabel not found. This is NO GOOD !");
		}
		
		try
		{
			loadingLabelT = GameObject.Find("LoadingLabel").transform; 
		}
		catch
		{
			Debug.LogWarning("GameObject LoadingLabel not found. This is NO GOOD !");
		}
	}
	
	private void LoadGame()
	{
		// currentLevel is the value read at Start, held at the last entry when it was at or past it.
		Application.LoadLevel(levels[currentLevel]);
	}
	
	public void WaitAds(bool wait)
	{
		if(wait)
		{
			CancelInvoke("LoadGame");
		}
		else
		{
			LoadGame();
		}
		
	}
}
