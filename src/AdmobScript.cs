using UnityEngine;
using GoogleMobileAds.Api;
using UnityEngine.UI;
 
 
public class AdmobScript: MonoBehaviour
{
    private InterstitialAd interstitial;
    public bool showAd;
    void Awake()
    {
        RequestInterstitial();
    }
 
    void Start()
    {
        RequestInterstitial();
    }
 
    void Update()
    {
        if (showAd)
        {
            showInterstitial();
        }
    }

    public void adsshow(){
        showAd = true;
    }
    private void RequestInterstitial()
    {
        #if UNITY_ANDROID
string adUnitId = "YOUR_ANDROID_ADMOB_INTERSTITIAL_AD_UNIT_ID";
#elif UNITY_IPHONE
string adUnitId = "YOUR_IOS_ADMOB_INTERSTITIAL_AD_UNIT_ID";
#else
string adUnitId = "unexpected_platform";
#endif

        if (interstitial != null) interstitial.Destroy();
        interstitial = new InterstitialAd(adUnitId);
        AdRequest request = new AdRequest.Builder().Build();
        interstitial.LoadAd(request);
    }
 
 
    void showInterstitial()
    {
        Debug.Log("I was here trying to show interstitial");
        if (interstitial.IsLoaded())
        {
            Debug.Log("Interstitial was loaded");
            interstitial.Show();
            RequestInterstitial();
            showAd = false;    
        }
    }
}
