/*
 * Sets up the Chartboost binding when the component starts, then shows the "Default" interstitial.
 */
using UnityEngine;

public class CBIntegration : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        Chartboost.CBBinding.init("YOUR_APP_ID", "YOUR_APP_SIGNATURE");
        // Called after init, which this ad request relies on.
        Chartboost.CBBinding.showInterstitial("Default");
    }

    void Update()
    {
    }
}
