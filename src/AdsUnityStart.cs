/*
 * On scene start, asks the shared AdsManager, if one exists, to show ads for the Quit location.
 */
using UnityEngine;

public class AdsUnityStart : MonoBehaviour {

    void Start () {
        if (AdsManager.Instance) {
            AdsManager.Instance.ShowAds(Location.Quit);
        }
    }
}
