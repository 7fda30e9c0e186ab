using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

#if UNITY_IOS
using UnityEngine.Advertisements;
#elif UNITY_ANDROID
using UnityEngine.Advertisements;
#endif

public class RewardedAds : MonoBehaviour
{
        
}
