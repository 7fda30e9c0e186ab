/*
 * Represents one mannequin package tile: it copies the current package's data from GlobalInfo,
 * derives a purchase ID and an asset-bundle file path from the slug, and turns ownership, download
 * and update state into checkmark and download icons. UpdateMannequinPackageStatus is the refresh
 * path: it reads ownership from PlayerPrefs, checks the bundle file and stored version, picks a
 * recommended product code from AppData's app type, then sets the ready flag and icons and
 * notifies MainMenuManager. Setup needs SetReferences for widgets and manager and CaptureMainInfo
 * for the data before AddMannequinPurchaseIDs or LoadStartDefaults can work.
 */
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PackageTemplate : MonoBehaviour
{
    //Mannequin Common Info
    private string mannequinName = "default";
    private string mannequinSlug = "default";

    //PURCHASE
    private string purchaseID_Full = "com.examplestudio.id";

    //GAMEOBJECTS
    private Sprite imgSpriteFull; 
    private GameObject img_Package_Selection;
    private GameObject img_Package_Shadow;
    private Image img_Package_Mannequin;
    private Text lbl_Package_Title;
    private Image img_Checkmark_Bought;    
    private Image img_Checkmark_Ready;    
    private Image img_Download;

    //PACKAGE INFO
    private MainMenuManager mmManager;
    private string mannequinImage_Full;
    private string[] tags;
    private bool mannequinUsesAssetBundle;
    private string assetBundleURL;
    private string mannequinAssetBundleSavePath;
    AssetBundle versionFile;
    private int recommendedProduct;
    private bool isReadyToGo;
    //DOWNLOADING STATUS
    private bool downloaded;
    private bool currentlyDownloading;
    private bool updateAvailable; 
    //VERSION CONTROL
    private int mannequinVersion;
    private int assetBundleVersion;
    //PURCHASE STATUS    
    private int packageID;

    //DOWNLOADING
    private float downloadingProgress;


    //PRIVATE SET INFO
    private bool loadedDefaultImage;
    private bool loadedMannequinThumbImage;
    private bool mannequinIAPOwns_Full;
    public bool mannequinIAP_Full_IsFree;

    

    public void SetReferences(int _index, MainMenuManager _mmM) {

        mmManager = _mmM;

        // The tile's child order is fixed: 0 shadow, 1 selection frame, first child of 2 the
        // mannequin image, first child of 3 the title, 5 ready checkmark, 6 bought checkmark, 7
        // download icon; child 4 is not read. Reordering the prefab breaks these lookups.
        img_Package_Shadow = this.gameObject.transform.GetChild(0).gameObject;
        img_Package_Selection = this.gameObject.transform.GetChild(1).gameObject;
        img_Package_Mannequin = this.gameObject.transform.GetChild(2).GetChild(0).gameObject.GetComponent<Image>();
        lbl_Package_Title = this.gameObject.transform.GetChild(3).GetChild(0).gameObject.GetComponent<Text>();
        img_Checkmark_Ready = this.gameObject.transform.GetChild(5).gameObject.GetComponent<Image>();
        img_Checkmark_Bought = this.gameObject.transform.GetChild(6).gameObject.GetComponent<Image>();
        img_Download = this.gameObject.transform.GetChild(7).gameObject.GetComponent<Image>();
    }

    public void CaptureMainInfo()
    {

        // Reads whatever package GlobalInfo holds at this moment, so it must be called while
        // GlobalInfo describes this tile's mannequin.
        mannequinSlug = GlobalInfo.mannequinSlug;
        mannequinName = GlobalInfo.mannequinName;
        tags = GlobalInfo.mannequinTags;
        mannequinVersion = GlobalInfo.mannequinVersion;
        mannequinIAP_Full_IsFree = GlobalInfo.mannequinIAP_Full_IsFree;

        //ASSETBUNDLE INFO
        mannequinUsesAssetBundle = GlobalInfo.mannequinUsesAssetBundle;
        assetBundleURL = GlobalInfo.assetBundleURL;

        //SET PURCHASE ID
        purchaseID_Full = AppData.appData.appIAPComCompanyAppName + mannequinSlug + "_full";
        // Download status is derived purely from whether this file,
        // persistentDataPath/<slug>_assetbundle, exists.
        mannequinAssetBundleSavePath = Application.persistentDataPath + "/" + GlobalInfo.mannequinSlug + "_assetbundle";
        mannequinImage_Full = GlobalInfo.mannequinImage_Full;
    }

    public void AddMannequinPurchaseIDs()
    {
        // Purchaser reads this static list only while building products in InitializePurchasing,
        // so IDs must be added before that runs; the list keeps duplicates.
        Purchaser.AddFullVersionID(purchaseID_Full);
    }

    public int GettotalNumberofAnimations()
    {
        return 5;
    }

    public void LoadStartDefaults() {
        lbl_Package_Title.text = mannequinName;
        img_Package_Selection.SetActive(false);
        img_Package_Shadow.SetActive(false);

        DisableUnusedButtons();

        // The refresh ends by notifying mmManager with packageID, which is 0 until SetPackageID
        // runs.
        UpdateMannequinPackageStatus();
    }


    public void CheckPackagePurchaseStatus() {


        //Full Version
        if (AppData.appData.appContainsIAP_MannequinFull) {

            // Ownership is only raised to true here, never cleared; a free package counts as
            // owned, and a PlayerPrefs value of 1 under the purchase ID counts as bought and also
            // sets the app-wide download pass flag. With the full-version IAP disabled the flag
            // keeps its previous value.
            if (mannequinIAP_Full_IsFree) {
                mannequinIAPOwns_Full = true;
            } else if (PlayerPrefs.GetInt(purchaseID_Full, 0) == 1) {
                mannequinIAPOwns_Full = true;
                AppData.appData.iAPOwn_DownloadPass = true;
            }
        }


    }


    public void DisableUnusedButtons() {
        //IAP MANNEQUIN ENABLED
        if (!AppData.appData.appContainsIAP_MannequinFull) {
            img_Checkmark_Bought.gameObject.SetActive(false);
        }

        //ASSET BUNDLE ENABLED
        if (!AppData.appData.appContains_AssetBundles) {
            // Deactivating the whole GameObject means SetDownloadStatus codes 0 to 2, which only
            // toggle the Image component, cannot bring the ready checkmark back.
            img_Checkmark_Ready.gameObject.SetActive(false);
        }
    }

    public void ButtonSelect() {
        mmManager.SelectPackage(packageID);
    }

    public void UpdateImage() {
        if (!loadedMannequinThumbImage) {
            // Thumbnails load lazily, only while the tile's world x lies strictly between the
            // manager's left and right load distances: with bounds -20 and 20, a tile at x 5 loads
            // and one at x 25 waits. The flag is set even when loading fell back to the current
            // sprite, so this method never retries.
            if (this.transform.position.x < mmManager.loadDistanceRight && this.transform.position.x > mmManager.loadDistanceLeft) {
                img_Package_Mannequin.sprite = GetMannequinThumbSprite();
                loadedMannequinThumbImage = true;
            }
        }
    }

    public Sprite GetCurrentSprite() {
        return img_Package_Mannequin.sprite;
    }

    public Sprite GetMannequinThumbSprite() {
        Debug.Log("GetSpriteFull.. " + mannequinImage_Full);
        // A found sprite is cached; when Resources.Load finds nothing the field stays null, a
        // later call tries again, and the tile's current sprite is returned meanwhile.
        if (imgSpriteFull == null) {
            imgSpriteFull = Resources.Load<Sprite>(mannequinImage_Full);
        }

        if (imgSpriteFull != null) {
            return imgSpriteFull;
        }else {
            return img_Package_Mannequin.sprite;
        }

    }



    public void SetSelectedStatus(bool isselected) {
        img_Package_Selection.SetActive(isselected);
        img_Package_Shadow.SetActive(isselected);
    }

    //Use when updating selected after download
    public void DeselectWithoutGUIUpdate() {
        img_Package_Selection.SetActive(false);
        img_Package_Shadow.SetActive(false);
    }


    public void DeselectPackage() {
        SetSelectedStatus(false);
    }

    //***********************************TEST***********************************
    public void DeselectPackagesTest() {
        DeselectPackage();
    }


    public void ShowPackage(bool show) {
        if (show) {
            this.gameObject.SetActive(true);
        } else {
            this.gameObject.SetActive(false);
        }
    }

    public Sprite GetProductFullSprite() {
        return img_Package_Mannequin.sprite;
    }

    private void set_list(string[] list) {
        tags = list;
    }

    public bool ContainsTag (string tag) {
        // Exact, case-sensitive match against the tags copied in CaptureMainInfo; tags is null
        // before that call.
        for (int i = 0; i < tags.Length; i++) {
            if (tag == tags[i]) {
                return true;
            }
        }
        return false;
    }

    public void DeleteAssetBundle() {

        //Delete
        if (File.Exists(mannequinAssetBundleSavePath)) {
            // After deletion the refresh finds no file, marks the package not downloaded and
            // resets its stored version to 0.
            File.Delete(mannequinAssetBundleSavePath);
        }
        //Refresh Buttons
        UpdateMannequinPackageStatus();
    }

    public void UpdateMannequinPackageStatus() {

        // Order matters: ownership feeds UpdateRecommendedProduct, and the downloaded and update
        // flags set next feed the ready check.
        CheckPackagePurchaseStatus();
        UpdateDownloadStatus_VersionNumber_and_UpdateStatus();
        UpdateRecommendedProduct();
        CheckIfMannequinPackageIsReadyToGo();

        //Update Buttons
        mmManager.UpdatePackageButtonsIfSelected(packageID);
    }

    public void UpdateDownloadStatus_VersionNumber_and_UpdateStatus() {

        if (mannequinUsesAssetBundle) {

            // Packages without asset bundles skip this block and keep their previous flags.
            downloaded = File.Exists(mannequinAssetBundleSavePath);
            updateAvailable = false;

            if (downloaded) { //Downloaded = true                
                // The installed version lives in PlayerPrefs under slug + "_version"; a stored 2
                // against mannequinVersion 3 marks an update, while 3 or more does not.
                assetBundleVersion = PlayerPrefs.GetInt(mannequinSlug + "_version", 0);
                if (assetBundleVersion < mannequinVersion) {
                    updateAvailable = true;
                }
            } else {//Downloaded = false
                assetBundleVersion = 0;
                // With no file present the stored version is reset to 0, so a later download
                // starts from a clean version.
                PlayerPrefs.SetInt(mannequinSlug + "_version", 0);
                PlayerPrefs.Save();
            }
        }
    }

    static string FormatByteSize(long bytes) {

        double len = bytes;

        string[] sizes = { "B", "KB", "MB", "GB" };
        int order = 0;
        do {
            // Divides at least once and keeps dividing while the value is 128 or more: 200000
            // bytes gives 195.3, then 0.19, shown as "0.2MB"; 50000 bytes gives 48.8, shown as
            // "49KB". The unit table ends at GB, which covers inputs below 128 × 1024³ bytes.
            len = len / 1024.0;
            order++;

        } while (len >= 128.0);

        if (len < 10.0) {
            return string.Format("{0:0.0}{1}", len, sizes[order]);
        } else {
            return string.Format("{0:00}{1}", len, sizes[order]);
        }
    }

    public void SetBoughtStatus(bool _bought) {
        //Sets checkmark status
        img_Checkmark_Bought.gameObject.SetActive(_bought);
    }

    public bool GetIsUpdateAvailable() {
        return updateAvailable;
    }

    /// <summary>
    /// Code 0 shows an opaque ready checkmark, 1 a half-transparent one, 2 only the download arrow;
    /// these toggle Image.enabled. Code 3 deactivates both GameObjects, which codes 0 to 2 do not
    /// undo, and other values change nothing.
    /// </summary>
    public void SetDownloadStatus(int _downloadingstatus) {
        //0 = Show Checkmark
        if (_downloadingstatus == 0) {
            img_Checkmark_Ready.enabled = true;
            img_Checkmark_Ready.color = new Color(1f, 1f, 1f, 1f);
            img_Download.enabled = false;
        }
        //1 = different colour
        if (_downloadingstatus == 1) {
            img_Checkmark_Ready.enabled = true;
            img_Checkmark_Ready.color = new Color(1f, 1f, 1f, 0.5f);
            img_Download.enabled = false;

        }
        //2 = Show Download Arrow
        if (_downloadingstatus == 2) {
            img_Checkmark_Ready.enabled = false;
            img_Download.enabled = true;

        }
        if (_downloadingstatus == 3) {
            img_Checkmark_Ready.gameObject.SetActive(false);
            img_Download.gameObject.SetActive(false);
        }
    }

    public void UpdateRecommendedProduct() {

        // Types 0 and 5 share rules: a free or owned package is marked bought with code 4 under a
        // subscription and 3 without; an unowned package is marked bought with code 2 only under a
        // subscription, otherwise unbought with code 3.
        if (AppData.appData.appType == 0 || 
            AppData.appData.appType == 5) {

            
            if (mannequinIAP_Full_IsFree) {
                if (AppData.appData.iAPOwn_Subscription) {
                    SetBoughtStatus(true);
                    recommendedProduct = 4;
                } else {
                    SetBoughtStatus(true);
                    recommendedProduct = 3;
                }
                return;
            }

            if (mannequinIAPOwns_Full) {

                SetBoughtStatus(true);

                if (AppData.appData.iAPOwn_Subscription) {
                    recommendedProduct = 4;
                } else {
                    recommendedProduct = 3;
                }            
                return;
            }


                if (AppData.appData.iAPOwn_Subscription) {
                    SetBoughtStatus(true);
                    recommendedProduct = 2;
                } else {
                    SetBoughtStatus(false);
                    recommendedProduct = 3;
                }

        } else if (AppData.appData.appType == 1) {
            if (AppData.appData.iAPOwn_NoAds) {
                SetBoughtStatus(true);
                recommendedProduct = 8;

            } else {
                SetBoughtStatus(false);
                recommendedProduct = 6;

            }

        } else if (AppData.appData.appType == 4) {
            if (AppData.appData.iAPOwn_OldFullVersion) {
            SetBoughtStatus(true);
                recommendedProduct = 4;

            } else {
                SetBoughtStatus(false);
                recommendedProduct = 7;

            }

        } else if (AppData.appData.appType == 6) {
            // With a subscription, type 6 leaves recommendedProduct at its previous value.
            if (AppData.appData.iAPOwn_Subscription) {
                SetBoughtStatus(true);
            } else {
                SetBoughtStatus(false);
                recommendedProduct = 3;
            }
        } else {
            // Unknown app types change neither the checkmark nor recommendedProduct.
            Debug.LogError("Warning: no contingincy for app type.");
        }

        
    }

    //Download Status: Blue Ready CheckMark
    public void CheckIfMannequinPackageIsReadyToGo() {

        //CONTAINS ASSET BUNDLES
        if (AppData.appData.appContains_AssetBundles) {

            //USES ASSET BUNDLES
            if (mannequinUsesAssetBundle) {

                //Downloaded
                if (downloaded) {

                    //Do Update
                    if (updateAvailable) {
                        // An outdated bundle is not ready: half-transparent checkmark while
                        // downloading, otherwise the download arrow.
                        isReadyToGo = false;
                        //downloadstatus = downloading
                        if (currentlyDownloading) {
                            SetDownloadStatus(1);

                            //downloadstatus = passed but not downloaded. do download
                        } else if (downloaded) {
                            SetDownloadStatus(2);

                        } else {
                            SetDownloadStatus(2);
                        }

                        return;
                    }
                    //Ready to go
                    else {
                        isReadyToGo = true;
                        SetDownloadStatus(0);
                        return;
                    }
                } else { //Not downloaded

                    // A missing bundle gets the same icons; owning the download pass still shows
                    // the arrow.
                    isReadyToGo = false;
                    //downloadstatus = downloading
                    if (currentlyDownloading) {
                        SetDownloadStatus(1);

                        //downloadstatus = passed but not downloaded. do download
                    } else if (AppData.appData.iAPOwn_DownloadPass) {
                        SetDownloadStatus(2);

                    } else {
                        SetDownloadStatus(2);
                    }
                }

            }
            //Doesn't use AssetBundle, Assume should be enabled. 
            else {
                // Packages shipped without a bundle are ready immediately.
                isReadyToGo = true;
                SetDownloadStatus(0);
                return;
            }

            //NO ASSET BUNDLES => Assume ready to go. Read Only version.
        } else {
            // Apps without bundle support are always ready, and code 3 hides both status icons.
            isReadyToGo = true;
            SetDownloadStatus(3);
            return;
        }
    }


    public bool GetIsReadyToGo() {
        return isReadyToGo;
    }

    public int GetRecommendedProduct(){
        return recommendedProduct;
    }

    public bool GetmannequinIAP_Full_isFree() {
        return mannequinIAP_Full_IsFree;
    }

    public bool GetBoughtFullVersion() {
        return mannequinIAPOwns_Full;
    }

    public string GetPurchaseID_Full() {
        return purchaseID_Full;
    }

    public bool GetmannequinUsesAssetBundle() {
        return mannequinUsesAssetBundle;
    }

    public string GetmannequinAssetBundleSavePath() {
        return mannequinAssetBundleSavePath;
    }

    public int GetmannequinVersion() {
        return mannequinVersion;
    }

    public string GetassetBundleURL() {
        return assetBundleURL;
    }

    public int GetPackageID() {
        return packageID;
    }

    //Downloading
    public bool IsDownloaded() {
        return downloaded;
    }
    public bool IsUpdateAvailable() {
        return updateAvailable;
    } 
    public bool IsCurrentlyDownloading() {
        return currentlyDownloading;
    }
    public string GetmannequinName() {
        return mannequinName;
    }

    public string GetmannequinSlug() {
        return mannequinSlug;
    }

    public float GetDownloadingProgress() {
        return downloadingProgress;
    }

    /// <summary>
    /// These setters only store state; icons and readiness change only after
    /// UpdateMannequinPackageStatus or CheckIfMannequinPackageIsReadyToGo runs.
    /// </summary>
    public void SetBoughtFullVersion(bool var) {
        mannequinIAPOwns_Full = var;
    }


    public void SetIsDownloaded(bool var) {
        downloaded = var;
    }

    public void SetUpdateAvailable(bool var) {
        updateAvailable = var;
    } 

    public void SetDownloadingProgress(float var) {
        downloadingProgress = var;
    }

    public void SetIsDownloading(bool var) {
        currentlyDownloading = var;
    }

    public void SetPackageSlug(string var) {
        mannequinSlug = var;
    }

    public void SetPackageID(int id) {
        packageID = id;
    }


    public void SetFullVersionImage(string var) {
        mannequinImage_Full = var;
    }



}
