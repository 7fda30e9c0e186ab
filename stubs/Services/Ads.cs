// Stand-in for the ad services (legacy Unity Ads, UnityEngine.Advertisements; and the SA.* plugin's ads client,
// SA.CrossPlatform.Advertisement with its settings singletons): no ad is ever shown. An ad is ready a frame after
// it is asked for (Initialize or Load) and, shown, reports a frame later that it was watched to the end.
// A test may ask, through AdsStandIn.NextResult, for the next ad to be skipped or to fail.
using System;
using StandIn;
using SA.Foundation.Templates;
using UnityEngine;

namespace StandIn
{
    public enum AdOutcome { Completed, Skipped, Failed }

    /// <summary>The test's handle on the ad stand-ins.</summary>
    public static class AdsStandIn
    {
        /// <summary>What the next shown ad reports; it goes back to Completed once used.</summary>
        public static AdOutcome NextResult = AdOutcome.Completed;
        /// <summary>How many ads have been shown (none is really displayed).</summary>
        public static int Shown;
        internal static AdOutcome Take()
        {
            var r = NextResult;
            NextResult = AdOutcome.Completed;
            Shown++;
            return r;
        }
        static AdsStandIn() => Engine.ResetActions.Add(() => { NextResult = AdOutcome.Completed; Shown = 0; });
    }
}

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback { get; set; }
    }

    public static class Advertisement
    {
        static int readyFrame = -1;
        public static void Initialize(string gameId) { readyFrame = Time.frameCount + 1; }
        public static bool IsReady() => readyFrame >= 0 && Time.frameCount >= readyFrame;
        /// <summary>
        /// The placement id is ignored here, so every placement shares one readiness; Unity Ads
        /// reports readiness for the placement that is named.
        /// </summary>
        public static bool IsReady(string placementId) => IsReady();
        /// <summary>
        /// Nothing is displayed and placementId is ignored, even when IsReady is false, while Unity
        /// Ads plays an ad for the named placement; here the outcome chosen through AdsStandIn only
        /// reaches resultCallback a frame later.
        /// </summary>
        public static void Show(string placementId, ShowOptions options)
        {
            var r = AdsStandIn.Take();
            readyFrame = Time.frameCount + 1;
            var result = r == AdOutcome.Completed ? ShowResult.Finished : r == AdOutcome.Skipped ? ShowResult.Skipped : ShowResult.Failed;
            Engine.NextFrame(() => options?.resultCallback?.Invoke(result));
        }
    }
}

namespace SA.Foundation.Templates
{
    public class SA_Error
    {
        public int Code { get; }
        public string Message { get; }
        public string FullMessage => Code + "::" + Message;
        public SA_Error(int code, string message) { Code = code; Message = message; }
    }

    public class SA_Result
    {
        public SA_Error Error { get; }
        public bool IsSucceeded => Error == null;
        public SA_Result() { }
        public SA_Result(SA_Error error) { Error = error; }
    }
}

namespace SA.Foundation.Patterns
{
    public abstract class SA_ScriptableSingleton<T> : ScriptableObject where T : ScriptableObject, new()
    {
        static T instance;
        public static T Instance => instance ??= new T();
    }
}

namespace SA.CrossPlatform.Advertisement
{
    public enum UM_AdPlatform { AdMob }
    public enum UM_RewardedAdsResult { WatchCompleted, Skip, Fail }

    public class UM_PlatformAdIds
    {
        public string AppId { get; set; } = "";
        public string RewardedId { get; set; } = "";
    }

    public abstract class UM_AbstractAdsSettings : ScriptableObject
    {
        public UM_PlatformAdIds AndroidIds { get; } = new UM_PlatformAdIds();
        public UM_PlatformAdIds IOSIds { get; } = new UM_PlatformAdIds();
    }
    public class UM_GoogleAdsSettings : UM_AbstractAdsSettings
    {
        public bool NPA { get; set; }
    }
    public class UM_UnityAdsSettings : UM_AbstractAdsSettings { }

    public interface UM_iBaseAds
    {
        bool IsReady { get; }
        void Load(Action<SA_Result> callback);
    }
    public interface UM_iBannerAds : UM_iBaseAds
    {
        void Show(Action callback);
        void Hide();
        void Destroy();
    }
    public interface UM_iRewardedAds : UM_iBaseAds
    {
        void Show(Action<UM_RewardedAdsResult> callback);
    }
    public interface UM_iAdsClient
    {
        void Initialize(Action<SA_Result> callback);
        UM_iBannerAds Banner { get; }
        UM_iRewardedAds RewardedAds { get; }
    }

    public static class UM_AdvertisementService
    {
        public static UM_iAdsClient GetClient(UM_AdPlatform platform) => new AdsClient();

        class AdsClient : UM_iAdsClient
        {
            public UM_iBannerAds Banner { get; } = new BannerAds();
            public UM_iRewardedAds RewardedAds { get; } = new Rewarded();
            public void Initialize(Action<SA_Result> callback) => Engine.NextFrame(() => callback(new SA_Result()));
        }

        class Ads
        {
            public bool IsReady { get; protected set; }
            public void Load(Action<SA_Result> callback) => Engine.NextFrame(() => { IsReady = true; callback(new SA_Result()); });
        }
        class BannerAds : Ads, UM_iBannerAds
        {
            public void Show(Action callback) => Engine.NextFrame(() => callback?.Invoke());
            /// <summary>
            /// Hide does nothing in this stub, while a real banner's Hide takes the banner off the
            /// screen.
            /// </summary>
            public void Hide() { }
            public void Destroy() { IsReady = false; }
        }
        class Rewarded : Ads, UM_iRewardedAds
        {
            public void Show(Action<UM_RewardedAdsResult> callback)
            {
                IsReady = false;
                var r = AdsStandIn.Take();
                var result = r == AdOutcome.Completed ? UM_RewardedAdsResult.WatchCompleted
                    : r == AdOutcome.Skipped ? UM_RewardedAdsResult.Skip : UM_RewardedAdsResult.Fail;
                Engine.NextFrame(() => callback(result));
            }
        }
    }
}
