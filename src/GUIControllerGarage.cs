/*
 * Garage GUI toggle. For a locked car, it shows the padlock, the price label as "price : N" and
 * the buy button, and hides the select button; for an unlocked car, it does the opposite.
 */
using UnityEngine;

public class GUIControllerGarage : MonoBehaviour {

	public	Transform	selectBtn;
	public	Transform	padlockIcon;
	public	Transform	priceLbl;
	public	Transform	buyBtn;

	public void CarLocked (int price) {
		padlockIcon.gameObject.SetActive(true);
		selectBtn.gameObject.SetActive(false);
		priceLbl.gameObject.SetActive(true);
		priceLbl.guiText.text					= "price : " + price;
		buyBtn.gameObject.SetActive(true);
	}

	public void CarUnlocked () {
		padlockIcon.gameObject.SetActive(false);
		selectBtn.gameObject.SetActive(true);
		priceLbl.gameObject.SetActive(false);
		buyBtn.gameObject.SetActive(false);
	}
}
