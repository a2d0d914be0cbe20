/*
 * Holds one car's lock flag and purchase price, which CarList reads and toggles.
 */
using UnityEngine;

public class CarLocked : MonoBehaviour {

	public	bool	carLocked 	= true;
	public	int		price		= 0;

	public void Unlocked () {
		carLocked = false;
	}

	public void Locked () {
		carLocked = true;
	}
}
