/*
 * Runs the garage car carousel, in which this object's children are the cars and one is shown at a
 * time. On Start it restores each car's lock state from the saved carListStr preference, which
 * holds one '0' (locked) or '1' (unlocked) per child index. It also restores the chosen car index
 * from playerCar, and checks each value against a digest stored under a Utilities field name.
 * NextCar and PrevCar cycle the visible car, and ShowCar updates whichever garage GUI controller
 * is assigned. BuyCar spends PlayerMoney to unlock a car and saves the string again, and ChooseCar
 * saves the current index.
 */
using UnityEngine;

public class CarList : MonoBehaviour {

	public	Transform[]	carList;
			/// <summary>
			/// Index into carList of the car on display; ChooseCar saves it.
			/// </summary>
			int			currentCar					= 0;
			/// <summary>
			/// Saved lock string, one character per car in child order.
			/// </summary>
			string		carListStr					= null;
	public	GUIControllerGarage		guiController;
	public	GUIControllerGarage2	guiController2;

	Transform	moneyT;

	void Start () {
		InitGO();

		LoadCarList();
		LoadPlayerCar();
		ShowCar(currentCar);

		if (AdsManager.Instance) {
			AdsManager.Instance.ShowAds(Location.Garage);
		}
	}

	void InitGO () {
		try {
			moneyT  = GameObject.Find("PlayerMoney").transform;
		} catch {
			Debug.LogWarning("GameObject PlayerMoney not found. This is NO GOOD !");
		}
	}

	void LoadCarList () {
		string		carListCheck				= null;
		
		// The scene's children replace any array assigned in the inspector, in hierarchy order.
		carList			= new Transform[transform.childCount];
		int		index	= 0;
		foreach (Transform t in transform) {
			carList[index]							= t;
			
			// if car lock, write 0, else 1
			if (carList[index].gameObject.GetComponent<CarLocked>().carLocked) {
				// Appending to null starts an empty string, so cars that are locked, unlocked,
				// unlocked give "011".
				carListCheck						+= "0";
			} else {
				carListCheck						+= "1";
			}

			index++;
		}

		string		carListStrVerifyValue					= null;
		string		carListStrVerify						= null;
		string		carListStrVerifyField					= Utilities.carListStrVerifyField;
		if (PlayerPrefs.HasKey("carListStr")) {
			carListStr 								= PlayerPrefs.GetString("carListStr");
			carListStrVerify						= Utilities.Md5Sum(carListStr);
		}
		
		if (PlayerPrefs.HasKey(carListStrVerifyField)) {
			carListStrVerifyValue					= PlayerPrefs.GetString(carListStrVerifyField);
		}

		// The scene defaults replace the saved string in three cases: its digest differs from the
		// stored one, no string was saved, or it is shorter than the car count, as when a new car
		// child is added.
		if (carListStrVerify != null && !carListStrVerify.Equals(carListStrVerifyValue) || carListStrVerify == null || carListStr.Length < carList.Length) {
			carListStr								= carListCheck;
			PlayerPrefs.SetString("carListStr", carListStr);
			PlayerPrefs.SetString(carListStrVerifyField, Utilities.Md5Sum(carListStr));
		}

		for (int i = 0; i < carList.Length; i++) {
			// Characters beyond the car count are ignored, and any character other than '0' or '1'
			// leaves that car at its scene setting.
			if (carListStr[i].Equals('0')) {
				carList[i].gameObject.GetComponent<CarLocked>().Locked();
			} else if (carListStr[i].Equals('1')) {
				carList[i].gameObject.GetComponent<CarLocked>().Unlocked();
			} else {
				Debug.Log("Something wrong");
			}
		}
	}

	void LoadPlayerCar () {
		string		playerCarStrVerifyValue		= null;
		string		playerCarStrVerify			= null;

		string		playerCarStrVerifyField		= Utilities.playerCarVerifyField;
		if (PlayerPrefs.HasKey("playerCar")) {
			currentCar 								= PlayerPrefs.GetInt("playerCar");
			// The digest covers the index's decimal text; for example, 2 becomes "2".
			playerCarStrVerify						= Utilities.Md5Sum(currentCar + string.Empty);
		}
		
		if (PlayerPrefs.HasKey(playerCarStrVerifyField)) {
			playerCarStrVerifyValue					= PlayerPrefs.GetString(playerCarStrVerifyField);
		}

		// A digest mismatch resets the choice to car 0. When no playerCar key exists, the index
		// stays at its initial 0 and nothing is written.
		if (playerCarStrVerify != null && !playerCarStrVerify.Equals(playerCarStrVerifyValue)) {
			currentCar								= 0;
			PlayerPrefs.SetInt("playerCar", currentCar);
			PlayerPrefs.SetString(playerCarStrVerifyField, Utilities.Md5Sum(currentCar + string.Empty));
		}
	}

	public void NextCar () {
		HideCar(currentCar);
		currentCar++;
		// Wraps past the last car to the first; with 3 cars, index 2 goes to 0.
		if (currentCar == carList.Length) {
			currentCar		= 0;
		}
		ShowCar(currentCar);
	}

	public void PrevCar () {
		HideCar(currentCar);
		currentCar--;
		// Wraps below the first car to the last; with 3 cars, index 0 goes to 2.
		if (currentCar == -1) {
			currentCar		= carList.Length - 1;
		}
		ShowCar(currentCar);
	}
	
	public void ChooseCar (bool loadLevel) {
		// The index and its digest are written together so that LoadPlayerCar accepts them on the
		// next load.
		PlayerPrefs.SetInt("playerCar", currentCar);
		PlayerPrefs.SetString(Utilities.playerCarVerifyField, Utilities.Md5Sum(currentCar + string.Empty));
		
		if (loadLevel) {
			Application.LoadLevel("menu");
		}
	}

	void HideCar (int carIndex) {
		carList[carIndex].gameObject.SetActive(false);
	}

	void ShowCar (int carIndex) {
		carList[carIndex].gameObject.SetActive(true);

		// guiController takes precedence, and guiController2 is updated only when the first is
		// unassigned.
		if (carList[carIndex].gameObject.GetComponent<CarLocked>().carLocked) {
			if (guiController) {
				guiController.CarLocked(carList[carIndex].gameObject.GetComponent<CarLocked>().price);
			} else if (guiController2) {
				guiController2.CarLocked(carList[carIndex].gameObject.GetComponent<CarLocked>().price);
			}
		} else {
			if (guiController) {
				guiController.CarUnlocked();
			} else if (guiController2) {
				guiController2.CarUnlocked();
			}
		}
	}

	public void BuyCar () {
		// This local shadows the field and is rebuilt from every car's current lock flag.
		string		carListStr		= null;

		int			playerMoney		= moneyT.gameObject.GetComponent<PlayerMoney>().GetMoney();
		int			carPrice		= carList[currentCar].gameObject.GetComponent<CarLocked>().price;
		// A price equal to the balance is allowed; with less money, nothing changes.
		if (playerMoney >= carPrice) {
			carList[currentCar].gameObject.GetComponent<CarLocked>().Unlocked();
			
			for (int i = 0; i < carList.Length; i++) {
				if (carList[i].gameObject.GetComponent<CarLocked>().carLocked) {
					carListStr			+= "0";
				} else {
					carListStr			+= "1";
				}
			}
			
			PlayerPrefs.SetString("carListStr", carListStr);
			PlayerPrefs.SetString(Utilities.carListStrVerifyField, Utilities.Md5Sum(carListStr));

			ShowCar(currentCar);

			moneyT.gameObject.GetComponent<PlayerMoney>().AddMoney(-carPrice, true);
		}
	}
}
