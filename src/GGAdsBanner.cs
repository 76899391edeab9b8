/*
 * Creates, loads, shows and hides one bottom SmartBanner whose ad unit id is the baner field, and
 * exposes the last awakened instance as instance1.
 */
using GoogleMobileAds.Api;
using UnityEngine;

public class GGAdsBanner : MonoBehaviour
{
    public static GGAdsBanner instance1;
    private BannerView bannerView;
    public string baner;
    private void Awake()
    {
        instance1 = this;
    }
    public void HideBanner()
    {
        bannerView.Hide();
    }
    public void ShowBanner()
    {
        bannerView.Show();
 
     
    }
    private AdRequest CreateAdRequest()
    {
        return new AdRequest.Builder()
            .Build();
    }
    private void OnDestroy()
    {
        bannerView.Hide();
        bannerView.Destroy();
    }
    /// <summary>
    /// Must run before ShowBanner, HideBanner or OnDestroy, because each of them calls into
    /// bannerView.
    /// </summary>
    public void RequestBanner()
    {

          bannerView = new BannerView(baner, AdSize.SmartBanner, AdPosition.Bottom);

        // Load a banner ad.
        bannerView.LoadAd(CreateAdRequest());
    }
}
