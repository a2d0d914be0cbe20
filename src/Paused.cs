using UnityEngine;

public class Paused : MonoBehaviour {

	public GUIController guiController;
	
	private bool paused;
	
	// Use this for initialization
	void Start () {
		guiController.Unpaused();
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			SetPause();
		}
	}
	
	public void SetPause()
	{
		if(!paused)
		{	
			// The pause ad and panel come after a 0.25 second delay; a press before then cancels it.
			paused=true;
			Invoke("Pause",0.25f);
		}
		else
		{
			CancelInvoke("Pause");
			guiController.Unpaused();
			paused=false;
		}
	}
	
	private void Pause()
	{
		if(AdsManager.Instance)
		{
			AdsManager.Instance.ShowAds(Location.Pause);
		}
		guiController.Paused();
	}
	
}
