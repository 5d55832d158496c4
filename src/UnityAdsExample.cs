/*
 * Initializes Unity Ads with the inspector's game id, only on supported platforms.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class UnityAdsExample : MonoBehaviour {
    public string gameId;

    void Start()
    {
        if (Advertisement.isSupported)
        {
            Advertisement.Initialize(gameId);
        }
    }
}
