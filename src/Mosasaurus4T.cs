/*
 * Describes a Mosasaurus model to the viewer. SetAllReferences caches components from the model
 * and the main camera. GetMainInfo writes identity, tags, product identifier and credit into
 * static GlobalInfo. GetAllData then registers bones, animation clips and one skin group, and it
 * sets an ocean background, light level and start offset. LoadTitleInfo writes app titles into the
 * AppData.appData instance and needs none of the cached fields, while GetAllData and LoadSkins
 * need SetAllReferences to have run first.
 */
using UnityEngine;



public class Mosasaurus4T : MonoBehaviour 
{
	ModelMove mMove;
	ModelAnimator mAnims;
	ModelSkins mSkins;
	PlatformControl mPlatform;
	BackgroundControl mBackground;
	ModelData mData;

	public void GetMainInfo ()
	{
		// Overwrites the static model identity; the display name matches the one MosasaurusJS
		// writes, while the key and folder strings differ.
		GlobalInfo.LoadMannequinInfo (2, "Mosasaurus", "mosasaurus4t", "Mosasaurus4T/");
		GlobalInfo.mannequinTags = new string[]{"aquatic", "carnivore"};
		// MosasaurusJS writes the same identifier string, so either Mosasaurus model leaves one
		// shared value in this field.
		GlobalInfo.iap_full_version = "com.mivomex.mosasaurusmannequin.fullversion";
		GlobalInfo.CreditInfo ("4Toon Studios", "https://assetstore.unity.com/packages/3d/dinosaurs-mosasaurus-77187?aid=AFFILIATE_ID");
	}

	/// <summary>
	/// Runs the same sequence as the other model classes: bones, animations and skins first, then
	/// the camera components, light and start position.
	/// </summary>
	public void GetAllData ()
	{
		LoadBones ();
		LoadAnimations ();
		LoadSkins ();
		mPlatform.LoadDinosaur ();
		// Calls LoadOcean where MosasaurusJS and KentrosaurusMu call LoadDinosaur, so this is the
		// only one of the three with that background.
		mBackground.LoadOcean ();
		GlobalInfo.DefaultLightIntensity (1.3f);
		// Passes nonzero first and second values (-0.84, 0.97); the remaining arguments match the
		// other classes' calls.
		mData.SetRelativeStartPosition (-0.84f, 0.97f, 0f, true, 0f, 0f, 0f);
	}

	public void LoadSkins ()
	{
		// The values 1 and 12 match a single group of twelve AddSkin1 calls, counting
		// common_silhouette, with no NewSkinObject call.
		mSkins.InitializeSkin1Creation ("Skin", "mat_4toon_mosasaurus_", "img_skin_mosasaurus4t_", 1, 12);
		mSkins.AddSkin1 ("common_smooth");
		mSkins.AddSkin1 ("mannequin");
		// Numbered keys "1" to "6" each get their own label; the other entries pass a key alone.
		mSkins.AddSkin1 ("1", "Rough A");
		mSkins.AddSkin1 ("2", "Rough B");
		mSkins.AddSkin1 ("3", "Shiny A");
		mSkins.AddSkin1 ("4", "Shiny B");
		mSkins.AddSkin1 ("5", "Unlit A");
		mSkins.AddSkin1 ("6", "Unlit B");
		mSkins.AddSkin1 ("metallic");
		mSkins.AddSkin1 ("gold");
		mSkins.AddSkin1 ("common_toon_10");

		mSkins.AddSkin1 ("common_silhouette");
	}

	void LoadAnimations ()
	{
		// Both arguments match those in MosasaurusJS; every AddAnimation below follows this call.
		mAnims.InitializeAnimationCreation (0, 0.1f);

		// In two-string calls the first string differs from its label only in places, e.g.
		// "Swiming" against "Swimming". Editing a first string changes the name ModelAnimator
		// receives, not just the text shown.
		mAnims.AddAnimation ("Idle", "Idle");
		mAnims.AddAnimation ("Start Swiming", "Start Swimming");
		mAnims.AddAnimation ("Swiming", "Swimming");
		mAnims.AddAnimation ("Swiming Turn Left","Swimming Left");
		mAnims.AddAnimation ("Swiming Turn Right", "Swimming Right");
		mAnims.AddAnimation ("Swiming Up", "Swimming Up");
		mAnims.AddAnimation ("Swiming Down", "Swimming Down");
		mAnims.AddAnimation ("Swiming Fast", "Swimming Fast");
		// Most calls from here pass a single string, so they use the one-argument AddAnimation
		// form.
		mAnims.AddAnimation ("Turn Left");
		mAnims.AddAnimation ("Turn Right");
		mAnims.AddAnimation ("Strafe Left");
		mAnims.AddAnimation ("Strafe Right");
		mAnims.AddAnimation ("Dodge Left");
		mAnims.AddAnimation ("Dodge Right");
		mAnims.AddAnimation ("Start Diving");
		mAnims.AddAnimation ("Diving");
		mAnims.AddAnimation ("Diving with Attack");
		mAnims.AddAnimation ("End Diving"); 	
		mAnims.AddAnimation ("Start To Rise Up");
		mAnims.AddAnimation ("Rise Up");
		mAnims.AddAnimation ("End Rise Up");
		mAnims.AddAnimation ("Attack Rise Up");
		mAnims.AddAnimation ("Eating");
		mAnims.AddAnimation ("Fight Idle");
		mAnims.AddAnimation ("Attack Bite with Lacerate");	
		mAnims.AddAnimation ("Hit Left");
		mAnims.AddAnimation ("Hit Right");
		mAnims.AddAnimation ("Hit Up");
		mAnims.AddAnimation ("Hit Down");
		mAnims.AddAnimation ("Death");
		// The two death variants and the bind pose switch back to two strings to give distinct
		// labels.
		mAnims.AddAnimation ("Death 01", "Die and Turn Over");
		mAnims.AddAnimation ("Drifting After Death 01", "Floating");
		mAnims.AddAnimation ("Bind pose", "Straight Pose");
	}

	void LoadBones ()
	{
		// Uses 3 where the other classes use 2 and 4; called before any AddBone.
		mMove.InitializeBonesOriginIndexIs (3);
		// The root joint gets the model name as its label. Its first strings keep the
		// "Mososaurus_" spelling, and ModelMove receives them exactly as written.
		mMove.AddBone (0, 0, "Mososaurus_ROOTSHJnt", "Mosasaurus", 1, 3, 2);
		mMove.AddBone (0, 1, "Mososaurus_Tail_01_01SHJnt", "Spine 1", 2, 3, 1, "Spine");
		mMove.AddBone (0, 0, "Mososaurus_Tail_01_02SHJnt", "Spine 2", 2, 3, 1);
		mMove.AddBone (0, 0, "Mososaurus_Tail_01_03SHJnt", "Spine 3", 2, 3, 1);
		mMove.AddBone (0, 0, "Mososaurus_Tail_01_04SHJnt", "Spine 4", 2, 3, 1);
		mMove.AddBone (0, 0, "Mososaurus_Tail_01_05SHJnt", "Spine 5", 2, 3, 1);
		mMove.AddBone (0, 0, "Mososaurus_Tail_01_06SHJnt", "Spine 6", 2, 3, 1);
		mMove.AddBone (0, 1, "Mososaurus_Tail_01_07SHJnt", "Tail 1", 2, 3, 1, "Tail Base");
		mMove.AddBone (0, 0, "Mososaurus_Tail_01_08SHJnt", "Tail 2", 2, 3, 1);
		mMove.AddBone (0, 0, "Mososaurus_Tail_01_09SHJnt", "Tail 3", 2, 3, 1);
		mMove.AddBone (0, 0, "Mososaurus_Tail_01_10SHJnt", "Tail 4", 2, 3, 1);
		mMove.AddBone (0, 1, "Mososaurus_Tail_01_11SHJnt", "Tail 5", 2, 3, 1, "Tail End");
		mMove.AddBone (0, 0, "Mososaurus_Tail_01_12SHJnt", "Tail 6", 2, 3, 1);
		// The three tail-fin bones switch to the triple (-1, 2, -3) after the tail bones' (2, 3,
		// 1).
		mMove.AddBone (0, 0, "Mososaurus_Tail_01_13SHJnt", "Tail Fin 1", -1, 2, -3);
		mMove.AddBone (0, 0, "Mososaurus_Tail_01_14SHJnt", "Tail Fin 2", -1, 2, -3);
		mMove.AddBone (0, 0, "Mososaurus_Tail_01_15SHJnt", "Tail Fin 3", -1, 2, -3);
		// Left and right sides do not share triples: the left back fin base uses (2, 3, 1) and the
		// right uses (-2, 3, -1). A copy from one side needs its values checked against the other.
		mMove.AddBone (0, 1, "Mososaurus_l_Back_Fin_01_01SHJnt", "Left Back Fin Base", 2, 3, 1, "Back Left Fin");
		mMove.AddBone (0, 0, "Mososaurus_l_Back_Fin_01_02SHJnt", "Left Back Fin 1", -1, 3, 2);
		mMove.AddBone (0, 0, "Mososaurus_l_Back_Fin_01_03SHJnt", "Left Back Fin 2", -1, 3, 2);
		mMove.AddBone (0, 0, "Mososaurus_l_Back_Fin_01_04SHJnt", "Left Back Fin Tip", -1, 3, 2);
		mMove.AddBone (0, 1, "Mososaurus_r_Back_Fin_01_01SHJnt", "Right Back Fin Base", -2, 3, -1, "Back Right Fin");
		mMove.AddBone (0, 0, "Mososaurus_r_Back_Fin_01_02SHJnt", "Right Back Fin 1", 1, 3, 2);
		mMove.AddBone (0, 0, "Mososaurus_r_Back_Fin_01_03SHJnt", "Right Back Fin 2", 1, 3, 2);
		mMove.AddBone (0, 0, "Mososaurus_r_Back_Fin_01_04SHJnt", "Right Back Fin Tip", 1, 3, 2);
		mMove.AddBone (0, 1, "Mososaurus_l_Front_Fin_01_01SHJnt", "Left Fin Base", 2, 1, -3, "Left Fin");
		mMove.AddBone (0, 0, "Mososaurus_l_Front_Fin_01_02SHJnt", "Left Fin 1", -1, -3, -2);
		mMove.AddBone (0, 0, "Mososaurus_l_Front_Fin_01_03SHJnt", "Left Fin 2", -1, -3, -2);
		mMove.AddBone (0, 0, "Mososaurus_l_Front_Fin_01_04SHJnt", "Left Fin Tip", -1, -3, -2);
		mMove.AddBone (0, 1, "Mososaurus_r_Front_Fin_01_01SHJnt", "Right Fin Base", -2, 1, 3, "Right Fin");
		mMove.AddBone (0, 0, "Mososaurus_r_Front_Fin_01_02SHJnt", "Right Fin 1", 1, -3, 2);
		mMove.AddBone (0, 0, "Mososaurus_r_Front_Fin_01_03SHJnt", "Right Fin 2", 1, -3, 2);
		mMove.AddBone (0, 0, "Mososaurus_r_Front_Fin_01_04SHJnt", "Right Fin Tip", 1, -3, 2);
		mMove.AddBone (0, 1, "Mososaurus_Neck_01SHJnt", "Neck 1", 2, 3, 1, "Neck");
		mMove.AddBone (0, 0, "Mososaurus_Neck_02SHJnt", "Neck 2", 2, 3, 1);
		mMove.AddBone (0, 0, "Mososaurus_Neck_TopSHJnt", "Neck 3", 2, 3, 1);
		// Only the two jaw bones take 1 as first argument in this list; neither passes a group
		// label even though their second argument is 1.
		mMove.AddBone (1, 1, "Mososaurus_Head_TopSHJnt", "Top Jaw", -1, 3, 2);
		mMove.AddBone (1, 1, "Mososaurus_Head_JawSHJnt", "Bottom Jaw", -1, 3, 2);
	}

	/// <summary>
	/// Overwrites three strings on AppData.appData, so a later call for another model replaces
	/// them; it reads no component field.
	/// </summary>
	public void LoadTitleInfo ()
	{
		AppData.appData.appTitle = "Mosasaurus Mannequin";
		AppData.appData.appSubTitle = "Adjustable 3D Mosasaurus for Artists";
		AppData.appData.appSelectMannequinTitle = "Choose a Mosasaurus!";
	}


	/// <summary>
	/// Same wiring as the other model classes: four components from mann and two from Camera.main.
	/// A null result stays unnoticed until a later call uses that field.
	/// </summary>
	public void SetAllReferences (GameObject mann)
	{
		mMove = mann.GetComponent <ModelMove> ();
		mAnims = mann.GetComponent <ModelAnimator> ();
		mSkins = mann.GetComponent <ModelSkins> ();
		mData = mann.GetComponent<ModelData> ();
		mPlatform = Camera.main.GetComponent<PlatformControl> ();
		mBackground = Camera.main.GetComponent<BackgroundControl> ();
	}
}
