using UnityEngine;
using UnityEngine.Advertisements;

public class UnityAdsExample : MonoBehaviour

{
    [SerializeField]
    private bool testMode = false;

    [SerializeField]
    private string androidGameId = "YOUR_ANDROID_GAME_ID";

    [SerializeField]
    private string iosGameId = "YOUR_IOS_GAME_ID";

    void Start()

    {
        var platformId = string.Empty;
#if UNITY_IPHONE
		platformId = iosGameId;
#else
		platformId = androidGameId;
#endif

        if (Advertisement.isSupported && !Advertisement.isInitialized)
        {
            Advertisement.Initialize(platformId, testMode);
        }
    }
}
