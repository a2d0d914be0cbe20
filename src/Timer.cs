using UnityEngine;

/// <summary>
/// Counts down a race limit on a GUIText, measured from the level time at StartTimer. SaveTime
/// freezes the shown value, ShowMissionTimeIsOut fires once when the count reaches zero, and
/// testMode instead shows seconds since the level loaded.
/// </summary>
public class Timer : MonoBehaviour {

	public float timeToWin;
	public bool testMode;
	public GUIController guiController;
	
	private float timeLeft;
	private bool isSaveTime;
	private bool startTimer;
	
	private float startTime;
	
	private bool msgSend;
	
	public float GetTime()
	{
		return timeToWin-(Time.timeSinceLevelLoad-startTime);
	}
	
	public void SaveTime()
	{
		isSaveTime=true;
		timeLeft=timeToWin-(Time.timeSinceLevelLoad-startTime);
	}
	
	public void StartTimer()
	{
		startTimer=true;
		startTime=Time.timeSinceLevelLoad;
	}
	
	public void InitRaceTime(float time)
	{
		startTimer=false;
		msgSend=false;
		timeToWin=time;
		guiText.text = "Time: "+timeToWin.ToString("0.00");
	}
	
	// Update is called once per frame
	void Update () {
		if(!testMode)
		{
			if(startTimer)
			{
				if(!isSaveTime)
				{
					// For example, timeToWin 60 with StartTimer at 5 s leaves 45 at 20 s.
					timeLeft=timeToWin-(Time.timeSinceLevelLoad-startTime);
				}
				
				if(timeLeft>0)
				{
					guiText.text = "Time: "+timeLeft.ToString("0.00");
				}
				else
				{
					guiText.text = "Time is out ";
					// Only InitRaceTime clears msgSend, so the time-out message is sent once per
					// race.
					if(!msgSend)
					{
						guiController.ShowMissionTimeIsOut();
						msgSend=true;
					}
				}
			}
			else
			{
				guiText.text = "Time: "+timeToWin.ToString("0.00");
			}
		}
		else
		{
			guiText.text = "Time: "+Time.timeSinceLevelLoad.ToString("0.00");
		}
	
	}
}
