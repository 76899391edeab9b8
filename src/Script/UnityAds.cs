/*
 * A singleton set on Awake; ShowAds plays a Unity Ads video through Advertisement.Show.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class UnityAds : MonoBehaviour
{
    public static UnityAds instance;

    private void Awake()
    {
        instance = this;
    }

    public void ShowAds()
    {
        Advertisement.Show();
    }
}
