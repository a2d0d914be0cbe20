using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The engine's state is static: each test starts from a fresh one, on the example's scenes.</summary>
public abstract class GameTest {
	protected GameTest () {
		Engine.Reset();
	}

	protected static T Get<T> (string name) where T : Component {
		return Scenes.Find(name).GetComponent<T>();
	}

	protected static string Text (string name) {
		return Scenes.Find(name).guiText.text;
	}

	protected static bool Logged (string line) {
		return Debug.log.Contains(line);
	}

	protected static string ActiveCar (string list) {
		return Scenes.Find(list).transform.Cast<Transform>().Single(t => t.gameObject.activeSelf).gameObject.name;
	}

	protected static void SaveMoney (int money) {
		PlayerPrefs.SetInt("money", money);
		PlayerPrefs.SetString(Utilities.moneyVerifyField, Utilities.Md5Sum(money + ""));
	}

	protected static void SaveCarList (string cars) {
		PlayerPrefs.SetString("carListStr", cars);
		PlayerPrefs.SetString(Utilities.carListStrVerifyField, Utilities.Md5Sum(cars));
	}

	/// <summary>A scene object of one's own: a 100x40 text at the origin with that component.</summary>
	protected static T Make<T> (string name) where T : Component, new() {
		GameObject go = new GameObject(name);
		GUIText text = go.AddComponent<GUIText>();
		text.fontSize = 40;
		text.screenRect = new Rect(0, 0, 100, 40);
		return go.AddComponent<T>();
	}
}
