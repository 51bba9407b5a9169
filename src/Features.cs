/*
 * Maps feature names to arrays of Feature objects, each built from a path under /Engine/.Features,
 * a second path and a boolean. The nested Android and iOS classes hold the name constants, and
 * each value carries a platform prefix. The static constructor registers an array under many of
 * those names before any static member is used. Callers then look an array up by name through
 * GetFeature, which reads the shared static dictionary. Several constants have no registered
 * array, and several path pairs are registered under more than one name.
 */
using System.Collections.Generic;

public class Features {

    /// <summary>
    /// Name constants for Android features; every value starts with "Android: ", so none can
    /// collide with an iOS value as a dictionary key. Only values passed to dict.Add in the static
    /// constructor can be found. Facebook, FacebookCardview, FacebookAndroidSDK,
    /// FacebookAndoridWrapper, FbAudienceNetwork and HeyzapFacebookFyber are never added, so
    /// GetFeature returns null for them.
    /// </summary>
    public class Android {
        /// <summary>
        /// The static constructor registers this entry with a string literal equal to this value
        /// rather than with the constant, so changing the text here alone would leave its array
        /// registered under the old name.
        /// </summary>
        public const string GooglePlayGames = "Android: Google Play Games Library";
        /// <summary>
        /// Google library pack
        /// </summary>
        public const string PlayServicesLibs = "Android: Google library pack";

        public const string AdmobFyberAdapter = "Android: Admob Fyber Adapter";

        public const string AndroidManifest = "Android: Manifest";
        /// <summary>
        /// Common Plugins
        /// </summary>
        public const string CommonPlugins = "Android: Common Plugins";
        /// <summary>
        /// Facebook
        /// </summary>
        public const string Facebook = "Android: Facebook";
        /// <summary>
        /// Facebook Cardview
        /// </summary>
        public const string FacebookCardview = "Android: Facebook Cardview";
        /// <summary>
        /// Facebook Android SDK
        /// </summary>
        public const string FacebookAndroidSDK = "Android: Facebook Android SDK";
        /// <summary>
        /// Facebook Android Wrapper
        /// </summary>
        public const string FacebookAndoridWrapper = "Android: Facebook Android Wrapper";
        /// <summary>
        /// Google Mobile Ads Plugin
        /// </summary>
        public const string GoogleMobileAdsPlugin = "Android: Google Mobile Ads Plugin";

        public const string Vungle = "Android: Vungle";

        public const string AdMobAds = "Android: Ad Mob Ads";

        public const string UnityAds = "Android: Unity Ads";

        public const string FbAudienceNetwork = "Android: Facebook Audience Network";

        public const string Ixty = "Android: Ixty framework";

        public const string FirebasePlugin = "Android: Firebase Plugin";

        public const string Notifications = "Android: Notifications";

        public const string Adjust = "Android: Adjust";

        /// <summary>
        /// AdMobAdapters and AdMobOptionalAdapters register the same second path as
        /// GoogleMobileAdsPlugin and its libs subpath.
        /// </summary>
        public const string AdMobAdapters = "Android: Admob Adapters";
        public const string AdMobOptionalAdapters = "Android: Admob Optional Adapters";
        public const string ApplovinSdk = "Android: Applovin";
        public const string HeyzapSdk = "Android: Heyzap";
        public const string HeyzapAdColony = "Android: Heyzap AdColony";
        public const string HeyzapAdMob = "Android: Heyzap AdMob";
        public const string HeyzapAppLovin = "Android: Heyzap AppLovin";
        public const string HeyzapChartboost = "Android: Heyzap Chartboost";
        public const string HeyzapFacebookFyber = "Android: Heyzap Facebook Fyber";
        public const string HeyzapUnityAds = "Android: Heyzap UnityAds";
        public const string Heyzap9 = "Android: Heyzap9";
        public const string ChartboostSDK = "Android: Chartboost";
        public const string AdColonySDK = "Android: AdColony";
    }

    /// <summary>
    /// Name constants for iOS features, each prefixed "iOS: ". Bolts, the three Facebook SDK kits,
    /// UnityAdsBundle, FbAudienceNetwork and HeyzapFacebookFyberIOS get no dictionary entry, so
    /// GetFeature returns null for them.
    /// </summary>
    public class iOS {

        public const string Bolts = "iOS: Bolts framework";

        public const string FacebookSDKCoreKit = "iOS: Facebook SDK Core Kit";
        public const string FacebookSDKLoginKit = "iOS: Facebook SDK Login Kit";
        public const string FacebookSDKShareKit = "iOS: Facebook SDK Share Kit";

        public const string UnityAdsBundle = "iOS: Unity Ads Bundle";
        public const string UnityAdsFramework = "iOS: Unity Ads Framework";
        public const string FbAudienceNetwork = "iOS: Facebook Audience Network";

        public const string HeyzapSdkIOS = "iOS: Heyzap SDK";
        public const string HeyzapAdColonyIOS = "iOS: Heyzap AdColony";
        public const string HeyzapAdMobIOS = "iOS: Heyzap AdMob";
        public const string HeyzapAppLovinIOS = "iOS: Heyzap AppLovin";
        public const string HeyzapChartboostIOS = "iOS: Heyzap Chartboost";
        public const string HeyzapFacebookFyberIOS = "iOS: Heyzap Facebook Fyber";
        public const string HeyzapUnityAdsIOS = "iOS: Heyzap UnityAds";
        public const string AdMobAds = "iOS: Admob";
        public const string FirebaseIOS = "iOS: Firebase";
        public const string Heyzap9IOS = "iOS: Heyzap 9 SDK";
        public const string Chartboost = "iOS: Charboost";
        public const string Applovin = "iOS: Applovin";
        public const string AdColonyFramework = "iOS: AdColony Framework";
        public const string AdMobFramework = "iOS: AdMob Framework";

        public const string Adjust = "iOS: Adjust";
    }

    /// <summary>
    /// Shared lookup table filled by the static constructor. It is assigned only after the whole
    /// table is built, so no reader sees a partly filled dictionary through this field. The field
    /// is public and not readonly, so other code can replace it, and GetFeature reads whatever it
    /// holds at the time.
    /// </summary>
    public static Dictionary<string, Feature[]> features;

    /// <summary>
    /// Returns the array registered under exactly this name, compared case-sensitively by the
    /// default string comparer, or null when none is registered, so callers must check for null.
    /// The array returned is the one stored in the table, not a copy, so changing its elements
    /// changes what later lookups return. A null name makes TryGetValue throw
    /// ArgumentNullException.
    /// </summary>
    public static Feature[] GetFeature(string name) {
        Feature[] feature;
        if (features.TryGetValue(name, out feature)) {
            return feature;
        }
        return null;
    }

    /// <summary>
    /// Runs once, before the first use of any static member of Features, and builds the table in a
    /// local before publishing it. Dictionary.Add throws on a duplicate key, so registering the
    /// same name twice would make the type initializer fail and every later use of Features throw
    /// TypeInitializationException.
    /// </summary>
    static Features() {
        Dictionary<string, Feature[]> dict;

        dict = new Dictionary<string, Feature[]>();
       
        dict.Add(Features.Android.AndroidManifest, new Feature[] {
            new Feature("/Engine/.Features/AndroidMain/AndroidManifest.xml", "/Plugins/Android/AndroidManifest.xml", false)
        });

        dict.Add(Features.Android.CommonPlugins, new Feature[] {
            new Feature ("/Engine/.Features/Common/Plugins/Android", "/Plugins/Android/Common", false)
        });

        dict.Add(Features.Android.Notifications, new Feature[] {
            new Feature("/Engine/.Features/Notifications", "/Plugins/Android/Notifications", true)
        });

        // The Firebase x86_64 pair here is the same pair that FirebaseIOS registers.
        dict.Add(Features.Android.PlayServicesLibs, new Feature[] {
            new Feature ("/Engine/.Features/GoogleLibs", "/Plugins/Android", true),
            new Feature ("/Engine/.Features/Firebase/x86_64/", "/Plugins/x86_64/", true)
        });

        dict.Add(Features.Android.GoogleMobileAdsPlugin, new Feature[] {
            new Feature("/Engine/.Features/GoogleMobileAdsPlugin", "/Plugins/Android/GoogleMobileAdsPlugin", false)
        });

        dict.Add(Features.Android.AdmobFyberAdapter, new Feature[] {
            new Feature("/Engine/.Features/AdMob_Fyber_Adapter", "/Plugins/Android/AdMob_Fyber_Adapter", false)
        });

        dict.Add(Features.Android.Vungle, new Feature[] {
            new Feature ("/Engine/.Features/Vungle/Vungle_lib","/Plugins/Android/Vungle_lib", false)
        });

        // The AppLovin Base pair at the end is also listed under ApplovinSdk, iOS.AdMobAds and
        // iOS.Applovin, and the NP_AdmobAd_WP.dll and StandardAssets pairs are repeated under
        // iOS.AdMobAds.
        dict.Add(Features.Android.AdMobAds, new Feature[] {
            new Feature("/Engine/.Features/AdMobAds/Android", "/Plugins/Android/", true),
            new Feature("/Engine/.Features/AdMobAds/Base/Plugins/NP_AdmobAd_WP.dll", "/Plugins/NP_AdmobAd_WP.dll", false),
            new Feature("/Engine/.Features/AdMobAds/Base/StandardAssets/", "/AdMediation/NeatPlug/Ads/", true),
            new Feature("/Engine/.Features/AdMobAds/Editor/", "/AdMediation/AdMobAds/", true),
            new Feature("/Engine/.Features/AppLovin/Base/", "/Engine/Libs/AppLovin/", true)
        });

        // The UnityAdsLibs pair is shared with iOS.UnityAdsFramework.
        dict.Add(Features.Android.UnityAds, new Feature[] {
            new Feature ("/Engine/.Features/unityads/Android", "/Plugins/Android/unityads", true),
            new Feature ("/Engine/.Features/UnityAdsLibs", "/AdMediation/UnityAdsLibs", true)
        });

        dict.Add(Features.Android.Adjust, new Feature[] {
            new Feature("/Engine/.Features/Adjust/Android/", "/Plugins/Android/Adjust/", true)
        });

        // This second path equals the one GoogleMobileAdsPlugin registers, and
        // AdMobOptionalAdapters below targets its libs subpath.
        dict.Add(Features.Android.AdMobAdapters, new Feature[] {
            new Feature("/Engine/.Features/AdMobAdapters", "/Plugins/Android/GoogleMobileAdsPlugin", true)
        });
        dict.Add(Features.Android.AdMobOptionalAdapters, new Feature[] {
            new Feature("/Engine/.Features/AdMobOptionalAdapters", "/Plugins/Android/GoogleMobileAdsPlugin/libs", true)
        });
        // Inside Features the bare name Android resolves to the nested Features.Android class, so
        // this key is the same constant as Features.Android.ApplovinSdk.
        dict.Add(Android.ApplovinSdk, new Feature[] {
            new Feature("/Engine/.Features/AppLovin/ApplovinSdk/", "/Plugins/Android/ApplovinSdk/", true),
            new Feature("/Engine/.Features/AppLovin/Base/", "/Engine/Libs/AppLovin/", true)
        });

        // Ixty, FirebasePlugin, GooglePlayGames, PlayServicesLibs and the first AdMobAds pair all
        // give /Plugins/Android, with or without a trailing slash, as their second path.
        dict.Add(Features.Android.Ixty, new Feature[] {
            new Feature("/Engine/.Features/Ixty/", "/Plugins/Android/", true)
        });

        dict.Add(Features.Android.FirebasePlugin, new Feature[] {
            new Feature("/Engine/.Features/Firebase/Android", "/Plugins/Android", true)
        });

        dict.Add("Android: Google Play Games Library", new Feature[] {
            new Feature("/Engine/.Features/GooglePlayGames/", "/Plugins/Android/", true)
        });
        
        // The Heyzap Base pair is registered again under iOS.HeyzapSdkIOS. The trailing commas in
        // this and the following initializers are allowed by C# and add no element.
        dict.Add(Android.HeyzapSdk, new Feature[] {
            new Feature ("/Engine/.Features/Heyzap/Android/Heyzap", "/Plugins/Android/Heyzap", true),
            new Feature ("/Engine/.Features/Heyzap/Android/fyber-sdk-bridge.jar", "/Plugins/Android/fyber-sdk-bridge.jar", false),
            new Feature ("/Engine/.Features/Heyzap/Base", "/AdMediation/Heyzap", true),
        });
        dict.Add(Android.HeyzapAdColony, new Feature[] {
            new Feature ("/Engine/.Features/HeyzapAdColony/Android", "/Plugins/Android/AdColony", true),
        });
        dict.Add(Android.HeyzapAdMob, new Feature[] {
            new Feature ("/Engine/.Features/HeyzapAdMob/Android", "/Plugins/Android/AdMob", true),
        });
        dict.Add(Android.HeyzapAppLovin, new Feature[] {
            new Feature ("/Engine/.Features/HeyzapAppLovin/Android", "/Plugins/Android/AppLovin", true),
        });
        dict.Add(Android.HeyzapChartboost, new Feature[] {
            new Feature ("/Engine/.Features/HeyzapChartboost/Android", "/Plugins/Android/Chartboost", true),
        });
        dict.Add(Android.HeyzapUnityAds, new Feature[] {
            new Feature ("/Engine/.Features/HeyzapUnityAds/Android", "/Plugins/Android/UnityAds", true),
        });
        // The /Engine/.Features/Heyzap9/Heyzap/ pair is shared with iOS.Heyzap9IOS.
        dict.Add(Android.Heyzap9, new Feature[] {
            new Feature ("/Engine/.Features/Heyzap9/Android/Heyzap/", "/Plugins/Android/Heyzap/", true),
            new Feature ("/Engine/.Features/Heyzap9/Heyzap/", "/Plugins/Heyzap/", true),
        });
        // ChartboostSDK and AdColonySDK take their first paths from the Heyzap9 source tree, not
        // from separate Chartboost or AdColony trees.
        dict.Add(Features.Android.ChartboostSDK, new Feature[] {
            new Feature ("/Engine/.Features/Heyzap9/Android/Chartboost/", "/Plugins/Android/Chartboost/", true),
        });
        // The first pair names a single versioned jar on both sides, so a jar with a different
        // version number would need both paths changed.
        dict.Add(Features.Android.AdColonySDK, new Feature[] {
            new Feature ("/Engine/.Features/Heyzap9/Android/AdColony/adcolony-3.1.1.jar", "/Plugins/Android/adcolony-3.1.1.jar", false),
            new Feature ("/Engine/.Features/Heyzap9/Android/AdColony/AdColony_libs/", "/Plugins/Android/AdColony_libs/", true),
        });

        //---------------- IOS ---------

        dict.Add(Features.iOS.UnityAdsFramework, new Feature[] {
            new Feature ("/Engine/.Features/iOSAdsProviders/UnityAds/", "/Plugins/iOS/UnityAds/", true),
            new Feature ("/Engine/.Features/UnityAdsLibs", "/AdMediation/UnityAdsLibs", true)
        });
        // This key differs from Android.AdMobAds only by its prefix and spelling, so the two
        // platforms keep separate arrays.
        dict.Add(Features.iOS.AdMobAds, new Feature[] {
            new Feature ("/Engine/.Features/AdMobAds/iOS", "/Plugins/iOS/AdMob", false),
            new Feature ("/Engine/.Features/AdMobAds/Base/Plugins/NP_AdmobAd_WP.dll", "/Plugins/NP_AdmobAd_WP.dll", false),
            new Feature ("/Engine/.Features/AdMobAds/Base/StandardAssets/", "/AdMediation/NeatPlug/Ads/", true),
            new Feature("/Engine/.Features/AppLovin/Base/", "/Engine/Libs/AppLovin/", true)
        });

        dict.Add(Features.iOS.Adjust, new Feature[] {
            new Feature("/Engine/.Features/Adjust/iOS/", "/Engine/Libs/Adjust/iOS/", true)
        });

        dict.Add(iOS.HeyzapSdkIOS, new Feature[] {
            new Feature ("/Engine/.Features/Heyzap/IOs/fyber-unity-bridge", "/Plugins/iOS/fyber-unity-bridge", true),
            new Feature ("/Engine/.Features/Heyzap/IOs/Heyzap", "/Plugins/iOS/Heyzap", true),
            new Feature ("/Engine/.Features/Heyzap/IOs/Fyber.projmods", "/Plugins/iOS/Fyber.projmods", false),
            new Feature ("/Engine/.Features/Heyzap/Base", "/AdMediation/Heyzap", true)
        });
        // All five Heyzap adapter entries for iOS register the same second path,
        // /AdMediation/Heyzap/Fyber/iOS/mediation, and differ only in their first path.
        dict.Add(iOS.HeyzapAdColonyIOS, new Feature[] {
            new Feature ("/Engine/.Features/HeyzapAdColony/iOS", "/AdMediation/Heyzap/Fyber/iOS/mediation", true),
        });
        dict.Add(Features.iOS.HeyzapAdMobIOS, new Feature[] {
            new Feature ("/Engine/.Features/HeyzapAdMob/iOS", "/AdMediation/Heyzap/Fyber/iOS/mediation", true),
        });
        dict.Add(iOS.HeyzapAppLovinIOS, new Feature[] {
            new Feature ("/Engine/.Features/HeyzapAppLovin/iOS", "/AdMediation/Heyzap/Fyber/iOS/mediation", true),
        });
        dict.Add(iOS.HeyzapChartboostIOS, new Feature[] {
            new Feature ("/Engine/.Features/HeyzapChartboost/iOS", "/AdMediation/Heyzap/Fyber/iOS/mediation", true),
        });
        dict.Add(iOS.HeyzapUnityAdsIOS, new Feature[] {
            new Feature ("/Engine/.Features/HeyzapUnityAds/iOS", "/AdMediation/Heyzap/Fyber/iOS/mediation", true),
        });
        // The x86_64 pair is the same one PlayServicesLibs registers for Android.
        dict.Add(iOS.FirebaseIOS, new Feature[] {
            new Feature("/Engine/.Features/Firebase/iOS/Firebase/", "/Plugins/iOS/Firebase/", true),
            new Feature ("/Engine/.Features/Firebase/x86_64/", "/Plugins/x86_64/", true)
        });
        dict.Add(iOS.Heyzap9IOS, new Feature[] {
            new Feature ("/Engine/.Features/Heyzap9/iOS/Heyzap/", "/Plugins/iOS/Heyzap/", true),
            new Feature ("/Engine/.Features/Heyzap9/Heyzap/", "/Plugins/Heyzap/", true),
            new Feature ("/Engine/.Features/Heyzap9/iOS/Editor", "/AdMediation/Editor/", true)
        });
        dict.Add(iOS.AdColonyFramework, new Feature[] {
            new Feature ("/Engine/.Features/iOSAdsProviders/AdColony/AdColony.framework", "/Plugins/iOS/AdColony.framework", true)
        });

        dict.Add(iOS.AdMobFramework, new Feature[] {
            new Feature ("/Engine/.Features/iOSAdsProviders/AdMob/GoogleMobileAds.framework", "/Plugins/iOS/GoogleMobileAds.framework", true)
        });

        dict.Add(Features.iOS.Applovin, new Feature[] {
            new Feature ("/Engine/.Features/iOSAdsProviders/Applovin/", "/Plugins/iOS/Applovin/", true),
            new Feature ("/Engine/.Features/AppLovin/Base/", "/Engine/Libs/AppLovin/", true)
        });
        dict.Add(Features.iOS.Chartboost, new Feature[] {
            new Feature ("/Engine/.Features/iOSAdsProviders/Chartboost/", "/Plugins/iOS/Chartboost/", true)
        });

        // Publishing the table is the last step, so the field stays null until every Add above has
        // succeeded.
        features = dict;
    }
}
