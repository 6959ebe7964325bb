/*
 * Initializes the ad SDK with appKey, then on the first frame with ShopAdd false shows ad type 2
 * if it is loaded, else an interstitial, and sets ShopAdd so that no further ad follows.
 */
using UnityEngine;
using AppodealAds.Unity.Api;
using AppodealAds.Unity.Common;
public class AllScreen : MonoBehaviour
{
    public string appKey;
    public bool ShopAdd;

   
    void Start()
    {
        Appodeal.initialize(appKey);
       
      
    }
    void Update()
    {
        if (ShopAdd == false)
        {
            if (Appodeal.isLoaded(2))
            {
                Appodeal.show(2);
                ShopAdd = true;
            } 
            else
            {
                Appodeal.show(Appodeal.INTERSTITIAL);
                ShopAdd = true;
            }

           
        }
      

    }
}
