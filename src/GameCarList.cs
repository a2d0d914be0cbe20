/*
 * Shows only the player's saved car among this object's children. The saved index is read and
 * checked against its stored hash, every other child is deactivated, and the chosen car is moved
 * to the StartPoint object and given to the camera as its target.
 */
using UnityEngine;

public class GameCarList : MonoBehaviour {

	public Transform[] carList;
	private int currentCar;
	
	private Transform carStartPointT;
	private Transform autoCamT;
	
	void Awake()
	{
		InitGO();
		LoadPlayerCar();
		
		// The inspector array is replaced by the children in hierarchy order, so the saved index
		// must be below the child count.
		carList = new Transform[transform.childCount];
		
		int i=0;
		foreach (Transform child in transform) {
			carList[i]=child;
			if(i!=currentCar)
			{
				child.gameObject.SetActive(false);
			}
			i++;
		}
		
		if(carStartPointT)
		{
			carList[currentCar].transform.position = carStartPointT.position;
			carList[currentCar].transform.rotation = carStartPointT.rotation;
		}
		
		if(autoCamT)
		{
			autoCamT.gameObject.GetComponent<AutoCam>().SetTarget(carList[currentCar]);
		}
	}
	
	private void InitGO()
	{
		try
		{
			carStartPointT = GameObject.Find("StartPoint").transform; 
		}
		catch
		{
			Debug.LogWarning("GameObject StartPoint not found. This is NO GOOD !");
		}
		
		try
		{
			autoCamT = GameObject.Find("Camera").transform; 
		}
		catch
		{
			Debug.LogWarning("GameObject Multipurpose Camera Rig not found. This is NO GOOD !");
		}
	}
	
	private void LoadPlayerCar()
	{
		//Smart Lock
		string verifyText=null;
		string md5Hash=null;
		string playerCarVerifyField= Utilities.playerCarVerifyField;
		
		if(PlayerPrefs.HasKey("playerCar"))
		{	
			currentCar=PlayerPrefs.GetInt("playerCar");
			md5Hash=Utilities.Md5Sum(currentCar+(string.Empty));
		}
		
		//SmartLock2
		if(PlayerPrefs.HasKey(playerCarVerifyField))
		{
			verifyText=PlayerPrefs.GetString(playerCarVerifyField);
		}
		
		// The saved car is reset to 0 and both keys are rewritten when its hash differs from the
		// verify entry or that entry is missing. With no saved car, md5Hash stays null and car 0
		// is used without writing anything.
		if(md5Hash!=null && !md5Hash.Equals(verifyText))
		{	
			currentCar=0;
			PlayerPrefs.SetInt("playerCar", currentCar);
			PlayerPrefs.SetString(playerCarVerifyField, Utilities.Md5Sum(currentCar+(string.Empty)));
		}
	}	
	
}
