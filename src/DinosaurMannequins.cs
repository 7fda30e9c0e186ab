/*
 * Keeps one persistent instance that configures the dinosaur app and routes per-mannequin work to
 * the right component. GetAppInfo fills shared AppData, GlobalInfo and AdsMaster settings.
 * GetMannequinSlugByID and GetNumberOfMannequins describe the catalogue as IDs 0 to 29, each
 * mapped to a slug string. GetMainInfo and SetAllReferences_LoadAllData both switch on
 * GlobalInfo.mannequinSlug, so that value must hold one of those slugs before either is called.
 * Adding a mannequin needs a field, an ID case and a case with the same slug in both switches.
 */
using UnityEngine;
using UnityEngine.UI;

public class DinosaurMannequins : MonoBehaviour {

    //this class helps keep track of which Mannequin is being used

    public static DinosaurMannequins dinosaurMannequin;


    //mannequins
    public AllosaurusAW allosaurusaw;
    /// <summary>
    /// Each of these components, like allosaurusaw above, is the target of one case in GetMainInfo
    /// and one in SetAllReferences_LoadAllData. Unity serializes these public fields. A field left
    /// unset makes its case throw a NullReferenceException when that slug is selected.
    /// </summary>
    public Ankylosaurus4T ankylosaurus4t;
    public AnkylosaurusMu ankylosaurusmu;
    public ArgentinosaurusMu argentinosaurusmu;
    public BaryonyxMu baryonyxmu;
    public BrachiosaurusMu brachiosaurusmu;
    public CarnotaurusMu carnotaurusmu;
    public CompsognathusMu compsognathusmu;
    public DilophosaurusMu dilophosaurusmu;
    public GallimimusMu gallimimusmu;
    public KentrosaurusMu kentrosaurusmu;
    public Mosasaurus4T mosasaurus4t;
    public MosasaurusMu mosasaurusmu;
    public PachycephalosaurusMu pachycephalosaurusmu;
    public ParasaurolophusMu parasaurolophusmu;
    public PteranodonMu pteranodonmu;
    public SpinosaurusBa spinosaurusba;
    public Stegosaurus4T stegosaurus4t;
    public StegosaurusMu stegosaurusmu;
    public StyracosaurusMu styracosaurusmu;
    public TriceratopsBa triceratopsba;
    public TriceratopsMu triceratopsmu;
    public TroodonMu troodonmu;
    public TyrannosaurusrexPo tyrannosaurusrexpo;
    public TyrannosaurusrexMu tyrannosaurusrexmu;
    public Velociraptor3F velociraptor3f;
    public VelociraptorBa velociraptorba;
    public VelociraptorMu velociraptormu;
    /// <summary>
    /// adventuremanas and adventurewomanvg take IDs 28 and 29, the last entries in
    /// GetMannequinSlugByID, so a new mannequin would get ID 30.
    /// </summary>
    public AdventureManAS adventuremanas;
    public AdventureWomanVG adventurewomanvg;

    //methods
    public void GetAppInfo() {
        //setup all the data for menus

        //global info
        AppData.appData.appTitle = "Dinosaur Mannequins";
        // GetAppInfo writes app-wide settings through AppData.appData, GlobalInfo and
        // AdsMaster.adsMaster. Those static instances must be set before it runs, or the first
        // member access throws.
        AppData.appData.appSubTitle = "Adjustable 3D Dinosaurs for Drawing";
        // The IAP prefix is lower-case and keeps a trailing dot, unlike appComLink below, so the
        // two strings are not interchangeable.
        AppData.appData.appIAPComCompanyAppName = "com.mivomex.dinosaurmannequins.";
        GlobalInfo.AppTheme = 1;
        AppData.appData.appComLink = "com.mivoMex.DinosaurMannequins";

        //folder stuff
        GlobalInfo.folderAppName = "DinosaurMannequins/";

        //info for DatabaseController
        GlobalInfo.productImageSubscription = "App/" + GlobalInfo.folderAppName + "Products/img_subscription";
        // The product image paths are built from folderAppName, so it has to be assigned before
        // them. With this app's value, the subscription path above becomes
        // App/DinosaurMannequins/Products/img_subscription. The download-pass and full-version
        // paths follow the same form.
        GlobalInfo.productImageDownloadPass = "App/" + GlobalInfo.folderAppName + "Products/img_downloadpass";
        GlobalInfo.productImageFullVersion = "App/" + GlobalInfo.folderAppName + "Products/img_fullversion";
        // The no-ads image comes from the shared AllApps folder, so it does not change with
        // folderAppName.
        GlobalInfo.productImageNoAds = "App/AllApps/Products/img_noads";

        //Ad System
        AdsMaster.adsMaster.adID_Android_GoogleAds_App = "YOUR_ADMOB_APP_ID";
        AdsMaster.adsMaster.adID_Android_GoogleAds_Rewarded = "YOUR_ADMOB_REWARDED_ID";
        AdsMaster.adsMaster.adID_Android_UnityAds_App = "YOUR_UNITY_ADS_GAME_ID_ANDROID";
        AdsMaster.adsMaster.adID_Android_UnityAds_Rewarded = "AdmobRewardedMediation";

        // On iOS only the Unity Ads app ID gets a value. The other three iOS fields are set to
        // empty strings, replacing whatever AdsMaster held before.
        AdsMaster.adsMaster.adID_IOS_GoogleAds_App = "";
        AdsMaster.adsMaster.adID_IOS_GoogleAds_Rewarded = "";
        AdsMaster.adsMaster.adID_IOS_UnityAds_App = "YOUR_UNITY_ADS_GAME_ID_IOS";
        AdsMaster.adsMaster.adID_IOS_UnityAds_Rewarded = "";

        AdsMaster.adsMaster.advertisingPlatform = 1;

        // AppType receives 5 here, while TriceratopsMannequin passes 4 for its app.
        AppData.appData.AppType(5);

        // The default recommended product index is 3 here and 7 in TriceratopsMannequin.
        GlobalInfo.appDefaultRecommendedProduct = 3;

        //MenuMainMenu (buttons under Download New Animals)
        AppData.appData.AddTagButton("Show All", "All");
        // Together with the Show All call above, these calls register label and tag pairs for the
        // filter buttons. The first argument is the visible text and the second is the tag key.
        // The two can differ in case and spacing, as Update Available maps to UpdateAvailable.
        AppData.appData.AddTagButton("Downloaded", "Downloaded");
        AppData.appData.AddTagButton("Update Available", "UpdateAvailable");
        // From here on the tag keys are lower-case category words, while the three entries above
        // use status names.
        AppData.appData.AddTagButton("Carnivores", "carnivore");
        AppData.appData.AddTagButton("Herbivores", "herbivore");
        AppData.appData.AddTagButton("Bipedal", "bipedal");
        AppData.appData.AddTagButton("Quadrupedal", "quadrupedal");
        AppData.appData.AddTagButton("Aquatic", "aquatic");
        AppData.appData.AddTagButton("Flying", "flying");
        AppData.appData.AddTagButton("Human", "human");






        //setup starting info message
        GlobalInfo.AppStartingInfoMessage("Hello!");

    }

    /// <summary>
    /// Awake keeps the first instance in the static dinosaurMannequin field, so other code can
    /// reach it without a scene reference.
    /// </summary>
    private void Awake() {
        // Unity objects convert to bool, so a destroyed instance also counts as missing here, and
        // the next one to wake takes its place.
        if(!dinosaurMannequin) {
            dinosaurMannequin = this;
        } else {
            // Any later instance destroys its own GameObject, so the static field keeps pointing
            // at the first one registered.
            Destroy(this.gameObject);
        }
        // DontDestroyOnLoad keeps this GameObject alive across scene loads.
        DontDestroyOnLoad(this.gameObject);
    }

    /// <summary>
    /// Maps a numeric ID to its slug: 0 gives allosaurusaw, 16 gives spinosaurusba and 29 gives
    /// adventurewomanvg. IDs must stay contiguous from 0, because GetNumberOfMannequins stops at
    /// the first ID with no slug. Each slug must also match a case label in GetMainInfo and
    /// SetAllReferences_LoadAllData.
    /// </summary>
    public string GetMannequinSlugByID(int tempID) {

        // Any ID without a case, including negatives and anything from 30 up, returns this empty
        // string, which GetNumberOfMannequins uses as its end marker.
        string tempString = "";

        switch(tempID) {
            case 0:
            tempString = "allosaurusaw";
            break;
            case 1:
            tempString = "ankylosaurus4t";
            break;
            case 2:
            tempString = "ankylosaurusmu";
            break;
            case 3:
            tempString = "argentinosaurusmu";
            break;
            case 4:
            tempString = "baryonyxmu";
            break;
            case 5:
            tempString = "brachiosaurusmu";
            break;
            case 6:
            tempString = "carnotaurusmu";
            break;
            case 7:
            tempString = "compsognathusmu";
            break;
            case 8:
            tempString = "dilophosaurusmu";
            break;
            case 9:
            tempString = "gallimimusmu";
            break;
            case 10:
            tempString = "kentrosaurusmu";
            break;
            case 11:
            tempString = "mosasaurus4t";
            break;
            case 12:
            tempString = "mosasaurusmu";
            break;
            case 13:
            tempString = "pachycephalosaurusmu";
            break;
            case 14:
            tempString = "parasaurolophusmu";
            break;
            case 15:
            tempString = "pteranodonmu";
            break;
            case 16:
            tempString = "spinosaurusba";
            break;
            case 17:
            tempString = "stegosaurus4t";
            break;
            case 18:
            tempString = "stegosaurusmu";
            break;
            case 19:
            tempString = "styracosaurusmu";
            break;
            case 20:
            tempString = "triceratopsba";
            break;
            case 21:
            tempString = "triceratopsmu";
            break;
            case 22:
            tempString = "troodonmu";
            break;
            case 23:
            tempString = "tyrannosaurusrexpo";
            break;
            case 24:
            tempString = "tyrannosaurusrexmu";
            break;
            case 25:
            tempString = "velociraptor3f";
            break;
            case 26:
            tempString = "velociraptorba";
            break;
            case 27:
            tempString = "velociraptormu";
            break;
            case 28:
            tempString = "adventuremanas";
            break;
            case 29:
            tempString = "adventurewomanvg";
            break;
        }

        return tempString;
    }

    /// <summary>
    /// Prepares per-mannequin info for the slug in GlobalInfo.mannequinSlug, so that slug must be
    /// set first. It calls the chosen component's GetMainInfo and then, for most slugs, sets the
    /// asset bundle links.
    /// </summary>
    public void GetMainInfo() {

        //reset some stuff first
        GlobalInfo.mannequinIAP_Full_IsFree = false;

        // The free flag and both bundle links are cleared before the switch. This way a slug whose
        // case sets nothing, or an unknown slug, never inherits values from the previously
        // selected mannequin.
        GlobalInfo.assetBundleAndroid("");
        GlobalInfo.assetBundleIOSappl("");

        // Matching is on the full, case-sensitive string, so these labels must be spelled exactly
        // as in GetMannequinSlugByID.
        switch(GlobalInfo.mannequinSlug) {
            case "allosaurusaw":
            // allosaurusaw, argentinosaurusmu and tyrannosaurusrexpo set no link in this switch.
            // Their links stay as the reset left them unless the component's own GetMainInfo sets
            // them.
            allosaurusaw.GetMainInfo();
            break;
            case "ankylosaurus4t":
            ankylosaurus4t.GetMainInfo();
            // Most cases follow this form. The component's GetMainInfo runs first, then the
            // Android link for that slug is set and the iOS link cleared, so these calls override
            // any link the component set.
            GlobalInfo.assetBundleAndroid("https://firebasestorage.googleapis.com/v0/b/YOUR_BUCKET/o/Dinosaur%20Mannequins%2FAndroid%20AssetBundles-2019-04-08%2Fankylosaurus4t?alt=media&token=YOUR_DOWNLOAD_TOKEN");
            GlobalInfo.assetBundleIOSappl("");
            break;
            case "ankylosaurusmu":
            ankylosaurusmu.GetMainInfo();
            GlobalInfo.assetBundleAndroid("https://firebasestorage.googleapis.com/v0/b/YOUR_BUCKET/o/Dinosaur%20Mannequins%2FAndroid%20AssetBundles-2019-04-08%2Fankylosaurusmu?alt=media&token=YOUR_DOWNLOAD_TOKEN");
            GlobalInfo.assetBundleIOSappl("");
            break;
            case "argentinosaurusmu":
            argentinosaurusmu.GetMainInfo();
            break;
            case "baryonyxmu":
            baryonyxmu.GetMainInfo();
            GlobalInfo.assetBundleAndroid("https://firebasestorage.googleapis.com/v0/b/YOUR_BUCKET/o/Dinosaur%20Mannequins%2FAndroid%20AssetBundles-2019-04-08%2Fbaryonyxmu?alt=media&token=YOUR_DOWNLOAD_TOKEN");
            GlobalInfo.assetBundleIOSappl("");
            break;
            case "brachiosaurusmu":
            brachiosaurusmu.GetMainInfo();
            GlobalInfo.assetBundleAndroid("https://firebasestorage.googleapis.com/v0/b/YOUR_BUCKET/o/Dinosaur%20Mannequins%2FAndroid%20AssetBundles-2019-04-08%2Fbrachiosaurusmu?alt=media&token=YOUR_DOWNLOAD_TOKEN");
            GlobalInfo.assetBundleIOSappl("");
            break;
            case "carnotaurusmu":
            carnotaurusmu.GetMainInfo();
            GlobalInfo.assetBundleAndroid("https://firebasestorage.googleapis.com/v0/b/YOUR_BUCKET/o/Dinosaur%20Mannequins%2FAndroid%20AssetBundles-2019-04-08%2Fcarnotaurusmu?alt=media&token=YOUR_DOWNLOAD_TOKEN");
            GlobalInfo.assetBundleIOSappl("");
            break;
            case "compsognathusmu":
            compsognathusmu.GetMainInfo();
            // compsognathusmu sets no Android link here, and it is the one slug in this switch
            // that marks the full in-app purchase as free.
            GlobalInfo.assetBundleIOSappl("");
            GlobalInfo.mannequinIAP_Full_IsFree = true;
            break;
            case "dilophosaurusmu":
            dilophosaurusmu.GetMainInfo();
            GlobalInfo.assetBundleAndroid("https://firebasestorage.googleapis.com/v0/b/YOUR_BUCKET/o/Dinosaur%20Mannequins%2FAndroid%20AssetBundles-2019-04-08%2Fdilophosaurusmu?alt=media&token=YOUR_DOWNLOAD_TOKEN");
            GlobalInfo.assetBundleIOSappl("");
            break;
            case "gallimimusmu":
            gallimimusmu.GetMainInfo();
            GlobalInfo.assetBundleAndroid("https://firebasestorage.googleapis.com/v0/b/YOUR_BUCKET/o/Dinosaur%20Mannequins%2FAndroid%20AssetBundles-2019-04-08%2Fgallimimusmu?alt=media&token=YOUR_DOWNLOAD_TOKEN");
            GlobalInfo.assetBundleIOSappl("");
            break;
            case "kentrosaurusmu":
            kentrosaurusmu.GetMainInfo();
            GlobalInfo.assetBundleAndroid("https://firebasestorage.googleapis.com/v0/b/YOUR_BUCKET/o/Dinosaur%20Mannequins%2FAndroid%20AssetBundles-2019-04-08%2Fkentrosaurusmu?alt=media&token=YOUR_DOWNLOAD_TOKEN");
            GlobalInfo.assetBundleIOSappl("");
            break;
            case "mosasaurus4t":
            mosasaurus4t.GetMainInfo();
            GlobalInfo.assetBundleAndroid("https://firebasestorage.googleapis.com/v0/b/YOUR_BUCKET/o/Dinosaur%20Mannequins%2FAndroid%20AssetBundles-2019-04-08%2Fmosasaurus4t?alt=media&token=YOUR_DOWNLOAD_TOKEN");
            GlobalInfo.assetBundleIOSappl("");
            break;
            case "mosasaurusmu":
            mosasaurusmu.GetMainInfo();
            GlobalInfo.assetBundleAndroid("https://firebasestorage.googleapis.com/v0/b/YOUR_BUCKET/o/Dinosaur%20Mannequins%2FAndroid%20AssetBundles-2019-04-08%2Fmosasaurusmu?alt=media&token=YOUR_DOWNLOAD_TOKEN");
            GlobalInfo.assetBundleIOSappl("");
            break;
            case "pachycephalosaurusmu":
            pachycephalosaurusmu.GetMainInfo();
            GlobalInfo.assetBundleAndroid("https://firebasestorage.googleapis.com/v0/b/YOUR_BUCKET/o/Dinosaur%20Mannequins%2FAndroid%20AssetBundles-2019-04-08%2Fpachycephalosaurusmu?alt=media&token=YOUR_DOWNLOAD_TOKEN");
            GlobalInfo.assetBundleIOSappl("");
            break;
            case "parasaurolophusmu":
            parasaurolophusmu.GetMainInfo();
            GlobalInfo.assetBundleAndroid("https://firebasestorage.googleapis.com/v0/b/YOUR_BUCKET/o/Dinosaur%20Mannequins%2FAndroid%20AssetBundles-2019-04-08%2Fparasaurolophusmu?alt=media&token=YOUR_DOWNLOAD_TOKEN");
            GlobalInfo.assetBundleIOSappl("");
            break;
            case "pteranodonmu":
            pteranodonmu.GetMainInfo();
            GlobalInfo.assetBundleAndroid("https://firebasestorage.googleapis.com/v0/b/YOUR_BUCKET/o/Dinosaur%20Mannequins%2FAndroid%20AssetBundles-2019-04-08%2Fpteranodonmu?alt=media&token=YOUR_DOWNLOAD_TOKEN");
            GlobalInfo.assetBundleIOSappl("");
            break;
            case "spinosaurusba":
            spinosaurusba.GetMainInfo();
            GlobalInfo.assetBundleAndroid("https://firebasestorage.googleapis.com/v0/b/YOUR_BUCKET/o/Dinosaur%20Mannequins%2FAndroid%20AssetBundles-2019-04-08%2Fspinosaurusba?alt=media&token=YOUR_DOWNLOAD_TOKEN");
            GlobalInfo.assetBundleIOSappl("");
            break;
            case "stegosaurus4t":
            stegosaurus4t.GetMainInfo();
            GlobalInfo.assetBundleAndroid("https://firebasestorage.googleapis.com/v0/b/YOUR_BUCKET/o/Dinosaur%20Mannequins%2FAndroid%20AssetBundles-2019-04-08%2Fstegosaurus4t?alt=media&token=YOUR_DOWNLOAD_TOKEN");
            GlobalInfo.assetBundleIOSappl("");
            break;
            case "stegosaurusmu":
            stegosaurusmu.GetMainInfo();
            GlobalInfo.assetBundleAndroid("https://firebasestorage.googleapis.com/v0/b/YOUR_BUCKET/o/Dinosaur%20Mannequins%2FAndroid%20AssetBundles-2019-04-08%2Fstegosaurusmu?alt=media&token=YOUR_DOWNLOAD_TOKEN");
            GlobalInfo.assetBundleIOSappl("");
            break;
            case "styracosaurusmu":
            styracosaurusmu.GetMainInfo();
            GlobalInfo.assetBundleAndroid("https://firebasestorage.googleapis.com/v0/b/YOUR_BUCKET/o/Dinosaur%20Mannequins%2FAndroid%20AssetBundles-2019-04-08%2Fstyracosaurusmu?alt=media&token=YOUR_DOWNLOAD_TOKEN");
            GlobalInfo.assetBundleIOSappl("");
            break;
            case "triceratopsba":
            triceratopsba.GetMainInfo();
            GlobalInfo.assetBundleAndroid("https://firebasestorage.googleapis.com/v0/b/YOUR_BUCKET/o/Dinosaur%20Mannequins%2FAndroid%20AssetBundles-2019-04-08%2Ftriceratopsba?alt=media&token=YOUR_DOWNLOAD_TOKEN");
            GlobalInfo.assetBundleIOSappl("");
            break;
            case "triceratopsmu":
            triceratopsmu.GetMainInfo();
            // triceratopsmu likewise gets no Android link in this switch and only has its iOS link
            // cleared.
            GlobalInfo.assetBundleIOSappl("");
            break;
            case "troodonmu":
            troodonmu.GetMainInfo();
            GlobalInfo.assetBundleAndroid("https://firebasestorage.googleapis.com/v0/b/YOUR_BUCKET/o/Dinosaur%20Mannequins%2FAndroid%20AssetBundles-2019-04-08%2Ftroodonmu?alt=media&token=YOUR_DOWNLOAD_TOKEN");
            GlobalInfo.assetBundleIOSappl("");
            break;
            case "tyrannosaurusrexmu":
            tyrannosaurusrexmu.GetMainInfo();
            GlobalInfo.assetBundleAndroid("https://firebasestorage.googleapis.com/v0/b/YOUR_BUCKET/o/Dinosaur%20Mannequins%2FAndroid%20AssetBundles-2019-04-08%2Ftyrannosaurusrexmu?alt=media&token=YOUR_DOWNLOAD_TOKEN");
            GlobalInfo.assetBundleIOSappl("");
            break;
            case "tyrannosaurusrexpo":
            tyrannosaurusrexpo.GetMainInfo();
            break;
            case "velociraptor3f":
            velociraptor3f.GetMainInfo();
            GlobalInfo.assetBundleAndroid("https://firebasestorage.googleapis.com/v0/b/YOUR_BUCKET/o/Dinosaur%20Mannequins%2FAndroid%20AssetBundles-2019-04-08%2Fvelociraptor3f?alt=media&token=YOUR_DOWNLOAD_TOKEN");
            GlobalInfo.assetBundleIOSappl("");
            break;
            case "velociraptorba":
            velociraptorba.GetMainInfo();
            GlobalInfo.assetBundleAndroid("https://firebasestorage.googleapis.com/v0/b/YOUR_BUCKET/o/Dinosaur%20Mannequins%2FAndroid%20AssetBundles-2019-04-08%2Fvelociraptorba?alt=media&token=YOUR_DOWNLOAD_TOKEN");
            GlobalInfo.assetBundleIOSappl("");
            break;
            case "velociraptormu":
            velociraptormu.GetMainInfo();
            GlobalInfo.assetBundleAndroid("https://firebasestorage.googleapis.com/v0/b/YOUR_BUCKET/o/Dinosaur%20Mannequins%2FAndroid%20AssetBundles-2019-04-08%2Fvelociraptormu?alt=media&token=YOUR_DOWNLOAD_TOKEN");
            GlobalInfo.assetBundleIOSappl("");
            break;
            case "adventuremanas":
            adventuremanas.GetMainInfo();
            GlobalInfo.assetBundleAndroid("https://firebasestorage.googleapis.com/v0/b/YOUR_BUCKET/o/Dinosaur%20Mannequins%2FAndroid%20AssetBundles-2019-04-08%2Fadventuremanas?alt=media&token=YOUR_DOWNLOAD_TOKEN");
            GlobalInfo.assetBundleIOSappl("");
            break;
            case "adventurewomanvg":
            adventurewomanvg.GetMainInfo();
            GlobalInfo.assetBundleAndroid("https://firebasestorage.googleapis.com/v0/b/YOUR_BUCKET/o/Dinosaur%20Mannequins%2FAndroid%20AssetBundles-2019-04-08%2Fadventurewomanvg?alt=media&token=YOUR_DOWNLOAD_TOKEN");
            GlobalInfo.assetBundleIOSappl("");
            break;
            default:
            // An unknown or empty slug only logs an error, so the flag and links stay as the reset
            // set them.
            Debug.LogError("Warning: mannequin slug unaccounted for!");
            break;
        }

    }

    /// <summary>
    /// Hands the loaded model to the component for the current slug and then loads its data. Every
    /// case calls SetAllReferences before GetAllData, and a new case should keep that order.
    /// </summary>
    public void SetAllReferences_LoadAllData(GameObject _model) {

        // Uses the same slug as GetMainInfo, so a slug missing from this switch reaches only the
        // default error branch.
        switch(GlobalInfo.mannequinSlug) {
            case "allosaurusaw":
            allosaurusaw.SetAllReferences(_model);
            allosaurusaw.GetAllData();
            break;
            case "ankylosaurus4t":
            ankylosaurus4t.SetAllReferences(_model);
            ankylosaurus4t.GetAllData();
            break;
            case "ankylosaurusmu":
            ankylosaurusmu.SetAllReferences(_model);
            ankylosaurusmu.GetAllData();
            break;
            case "argentinosaurusmu":
            argentinosaurusmu.SetAllReferences(_model);
            argentinosaurusmu.GetAllData();
            break;
            case "baryonyxmu":
            baryonyxmu.SetAllReferences(_model);
            baryonyxmu.GetAllData();
            break;
            case "brachiosaurusmu":
            brachiosaurusmu.SetAllReferences(_model);
            brachiosaurusmu.GetAllData();
            break;
            case "carnotaurusmu":
            carnotaurusmu.SetAllReferences(_model);
            carnotaurusmu.GetAllData();
            break;
            case "compsognathusmu":
            compsognathusmu.SetAllReferences(_model);
            compsognathusmu.GetAllData();
            break;
            case "dilophosaurusmu":
            dilophosaurusmu.SetAllReferences(_model);
            dilophosaurusmu.GetAllData();
            break;
            case "gallimimusmu":
            gallimimusmu.SetAllReferences(_model);
            gallimimusmu.GetAllData();
            break;
            case "kentrosaurusmu":
            kentrosaurusmu.SetAllReferences(_model);
            kentrosaurusmu.GetAllData();
            break;
            case "mosasaurus4t":
            mosasaurus4t.SetAllReferences(_model);
            mosasaurus4t.GetAllData();
            break;
            case "mosasaurusmu":
            mosasaurusmu.SetAllReferences(_model);
            mosasaurusmu.GetAllData();
            break;
            case "pachycephalosaurusmu":
            pachycephalosaurusmu.SetAllReferences(_model);
            pachycephalosaurusmu.GetAllData();
            break;
            case "parasaurolophusmu":
            parasaurolophusmu.SetAllReferences(_model);
            parasaurolophusmu.GetAllData();
            break;
            case "pteranodonmu":
            pteranodonmu.SetAllReferences(_model);
            pteranodonmu.GetAllData();
            break;
            case "spinosaurusba":
            spinosaurusba.SetAllReferences(_model);
            spinosaurusba.GetAllData();
            break;
            case "stegosaurus4t":
            stegosaurus4t.SetAllReferences(_model);
            stegosaurus4t.GetAllData();
            break;
            case "stegosaurusmu":
            stegosaurusmu.SetAllReferences(_model);
            stegosaurusmu.GetAllData();
            break;
            case "styracosaurusmu":
            styracosaurusmu.SetAllReferences(_model);
            styracosaurusmu.GetAllData();
            break;
            case "triceratopsba":
            triceratopsba.SetAllReferences(_model);
            triceratopsba.GetAllData();
            // Unlike the other cases in this method, this one also clears the iOS bundle link
            // after loading data.
            GlobalInfo.assetBundleIOSappl("");
            break;
            case "triceratopsmu":
            triceratopsmu.SetAllReferences(_model);
            triceratopsmu.GetAllData();
            break;
            case "troodonmu":
            troodonmu.SetAllReferences(_model);
            troodonmu.GetAllData();
            break;
            case "tyrannosaurusrexmu":
            tyrannosaurusrexmu.SetAllReferences(_model);
            tyrannosaurusrexmu.GetAllData();
            break;
            case "tyrannosaurusrexpo":
            tyrannosaurusrexpo.SetAllReferences(_model);
            tyrannosaurusrexpo.GetAllData();
            break;
            case "velociraptor3f":
            velociraptor3f.SetAllReferences(_model);
            velociraptor3f.GetAllData();
            break;
            case "velociraptorba":
            velociraptorba.SetAllReferences(_model);
            velociraptorba.GetAllData();
            break;
            case "velociraptormu":
            velociraptormu.SetAllReferences(_model);
            velociraptormu.GetAllData();
            break;
            case "adventuremanas":
            adventuremanas.SetAllReferences(_model);
            adventuremanas.GetAllData();
            break;
            case "adventurewomanvg":
            adventurewomanvg.SetAllReferences(_model);
            adventurewomanvg.GetAllData();
            break;
            default:
            // An unrecognised slug only logs an error, and _model is left untouched.
            Debug.LogError("Warning: mannequin slug unaccounted for!");
            break;
        }
    }

    /// <summary>
    /// Counts mannequins by probing IDs from 0 until GetMannequinSlugByID returns an empty string.
    /// IDs 0 to 29 have slugs and 30 has none, so this returns 30.
    /// </summary>
    public int GetNumberOfMannequins() {
        for(var a = 0; a < 100; a++) {
            if(GetMannequinSlugByID(a) == "") {
                return a;
            }
        }
        // This line is reached only if the first 100 IDs all have slugs, which caps the count at
        // 100.
        return 100;
    }
}
