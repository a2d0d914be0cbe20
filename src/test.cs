/*
 * Logs the verify hash of the text "10000" to the console.
 */
using UnityEngine;

public class test : MonoBehaviour {

	// Use this for initialization
	void Start () {
			
		
			int money=10000;
			
			string verifyString=money+(string.Empty);
			
			Debug.Log(Utilities.Md5Sum(verifyString));
			
	}
	
}
