/*
 * Garage button that passes each click to the assigned CarList's BuyCar.
 */
using UnityEngine;

public class BuyInGarage : Button1 {

	public	CarList	carList;

	public override void ButtonClick () {
		carList.BuyCar();
	}
}
