/*
 * Drives the garage menu scene. Its button handlers switch between the main and garage panels,
 * load other scenes, open a store link and ask AdsManager for ads, while car browsing, choosing
 * and buying are passed on to the CarList component found in Awake. Awake must run before any car
 * button is pressed, because NextCar, PrevCar, SelectCar and BtnBuyCar use carList without a null
 * check. CarLocked and CarUnlocked set the same four widgets to opposite states, so whichever runs
 * last decides what the garage shows.
 */
using UnityEngine;
using UnityEngine.UI;

public class GUIControllerGarage2 : MonoBehaviour {
	public GameObject guiMain;
	public GameObject guiGarage;
	public GameObject btnAdsOffGO;
	public string googlePlayLink;
	public Transform selectBtn;
	public Transform padlockIcon;
	public Transform priceLbl;
	public Transform pricePanel;
	public Transform buyBtn;
	
	private Transform carListT;
	private CarList carList;
	
	private string exitLevelName = "ads";
	private string playLevelName = "preview";
	
	void Awake()
	{
		InitGO();
		if(carListT)
		{
			carList=carListT.gameObject.GetComponent<CarList>();	
		}
	}
	
	private void InitGO()
	{
		try
		{
			// GameObject.Find returns null when no object is named CarList, so .transform throws;
			// the catch then leaves carListT null, which Awake checks.
			carListT = GameObject.Find("CarList").transform; 
		}
		catch
		{
			Debug.LogWarning("GameObject CarList not found. This is NO GOOD !");
		}
	}
	
	public void Start () {	
		if(AdsManager.Instance)
		{
			if (AdsManager.Instance.adsDisable)
			{
				btnAdsOffGO.SetActive(false);
			}
			AdsManager.Instance.ShowAds(Location.MainMenu);
		}
	}
	
	public void BtnExit()
	{	
		// The audio pause and the time scale are global and outlive a scene load, so both are
		// reset before leaving.
		AudioListener.pause=false;	
		Time.timeScale = 1;
		Application.LoadLevel(exitLevelName);
	}
	
	public void BtnPlay()
	{	
		AudioListener.pause=false;	
		Time.timeScale = 1;
		Application.LoadLevel(playLevelName);
	}
	
	public void BtnCar()
	{
		guiMain.SetActive(false);
		guiGarage.SetActive(true);
	}
	
	public void BtnMoreGames()
	{
		if(AdsManager.Instance)
		{
			AdsManager.Instance.ShowAds(Location.MoreGames);
		}
	}
	
	public void BtnRateApp()
	{
		if(googlePlayLink!=null && !googlePlayLink.Equals(string.Empty))
		{
			Application.OpenURL(googlePlayLink);	
		}
		else
		{
			Debug.LogWarning("Google Play Link is not define");
		}
	}
	public void BtnAdsOff()
	{
		
	}
	
	public void NextCar()
	{
		carList.NextCar();
	}
	
	public void PrevCar()
	{
		carList.PrevCar();
	}
	
	public void SelectCar()
	{
		carList.ChooseCar(false);
		guiMain.SetActive(true);
		guiGarage.SetActive(false);
	}
	
	public void BtnBuyCar()
	{
		carList.BuyCar();
	}
	
	public void CarLocked(int price)
	{
		padlockIcon.gameObject.SetActive(true);
		selectBtn.gameObject.SetActive(false);
		pricePanel.gameObject.SetActive(true);
		priceLbl.GetComponent<Text>().text = "price : " + price;
		buyBtn.gameObject.SetActive(true);
	}
	
	public void CarUnlocked()
	{
		padlockIcon.gameObject.SetActive(false);
		selectBtn.gameObject.SetActive(true);
		pricePanel.gameObject.SetActive(false);
		buyBtn.gameObject.SetActive(false);
	}
}
