/*
 * Garage button that acts on the CarList found by name in Awake. Depending on action, it moves to
 * the next or previous car, or saves the current car and loads the menu scene.
 */
using UnityEngine;

public class SelectCar : Button1 {

	public	Action			action	= Action.Next;
			Transform		carListT;
			CarList			carList;

	void Awake () {
		InitGO();
		if (carListT) {
			carList	= carListT.gameObject.GetComponent<CarList>();
		}
	}

	void InitGO () {
		try {
			carListT	= GameObject.Find("CarList").transform;
		} catch {
			Debug.LogWarning("GameObject CarList not found. This is NO GOOD !");
		}
	}

	public override void ButtonClick () {
		switch (action) {
			case Action.Next:
				carList.NextCar();
				break;
			case Action.Prev:
				carList.PrevCar();
				break;
			case Action.Select:
				// Passing true makes ChooseCar load the menu after saving.
				carList.ChooseCar(true);
				break;
		}
	}

	public enum Action {
		Next,
		Prev,
		Select
	}
}
