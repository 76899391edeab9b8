/*
 * Keeps one interstitial ad loaded across scenes and shows it at most once per 20 seconds of play.
 * Awake registers the instance and keeps its object alive. Start loads the first ad 0.1 seconds
 * later. Update accumulates the time that ShowInterstitial checks.
 */
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class InterstitialAdADS : MonoBehaviour
{
    private static InterstitialAdADS instance;
    public string fullbaner;
    private BannerView bannerView;
    private InterstitialAd interstitial;
    public static InterstitialAdADS Instance { get { return instance; } }
    float timeDelay;

    void OpenUrlASO()
    {
     
    }

    public void ShowOnmain()
    {
        if (!Soundmanager.ismaplock)
        {
        
                ShowInterstitial();
        }
    }

    private void Start()

    {
        Invoke("Init",0.1f);
    }

    private void Awake()
    {
        instance = this;
        DontDestroyOnLoad(this.gameObject);
    }
    public void Init()
    {
        RequestInterstitial();
    }

    private AdRequest CreateAdRequest()
    {
        return new AdRequest.Builder()
            .Build();
    }


   
    private void RequestInterstitial()
    {
        // Initialize an InterstitialAd.
        this.interstitial = new InterstitialAd(fullbaner);
        this.interstitial.LoadAd(this.CreateAdRequest());



    }
    public void ShowInterstitial()
    {
        // timeDelay resets on every attempt, whether or not an ad is shown. For example, with 25
        // seconds elapsed, a call shows the loaded ad, or calls UnityAds.instance.ShowAds if none
        // is ready, and then requests the next ad.
        if (timeDelay > 20)
        {
            timeDelay = 0;
            if (interstitial.IsLoaded())
            {
                interstitial.Show();
                RequestInterstitial();
            }
            else
            {
                UnityAds.instance.ShowAds();

                RequestInterstitial();
            }
        }
    }

    private void Update()
    {
        timeDelay += Time.deltaTime;
    }
}
