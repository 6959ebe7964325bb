/*
 * Initializes the ad SDK with appKey, then requests a bottom banner on every frame.
 */
using UnityEngine;
using AppodealAds.Unity.Api;
using AppodealAds.Unity.Common;
public class banner_Botton : MonoBehaviour
{
    public string appKey;
    void Start()
    {
        Appodeal.initialize(appKey);


    }
    void Update()
    {

       
        Appodeal.show(Appodeal.BANNER_BOTTOM);

    }
}
