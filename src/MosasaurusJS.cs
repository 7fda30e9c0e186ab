/*
 * Describes an alternative Mosasaurus rig. It has the same call order as the other model classes:
 * SetAllReferences first, then GetAllData to register bones, clips and skins, while GetMainInfo
 * and LoadTitleInfo only write static GlobalInfo and AppData.appData values. The bone list is the
 * longest of the three. It adds eyelids, a tongue, split top and bottom tail fins, and three size
 * bones that use an integer-ending AddBone form. It shares the display name and product identifier
 * with Mosasaurus4T but keeps its own key, folder, skins and land-style background.
 */
using UnityEngine;

public class MosasaurusJS : MonoBehaviour 
{
	ModelMove mMove;
	ModelAnimator mAnims;
	ModelSkins mSkins;
	PlatformControl mPlatform;
	BackgroundControl mBackground;
	ModelData mData;

	public void GetMainInfo ()
	{
		// Writes its own key and folder, while the display name matches Mosasaurus4T's.
		GlobalInfo.LoadMannequinInfo (2, "Mosasaurus", "mosasaurusjs", "MosasaurusJS/");
		GlobalInfo.mannequinTags = new string[]{"aquatic", "carnivore"};
		// Matches the string Mosasaurus4T assigns, so both Mosasaurus models leave the same value
		// here.
		GlobalInfo.iap_full_version = "com.mivomex.mosasaurusmannequin.fullversion";
		GlobalInfo.CreditInfo ("Taro Hoshimi", "https://publisher.example/taro-hoshimi");
	}

	public void GetAllData ()
	{
		LoadBones ();
		LoadAnimations ();
		LoadSkins ();
		mPlatform.LoadDinosaur ();
		// Uses LoadDinosaur, not LoadOcean as Mosasaurus4T does, even though the tags mark the
		// model as aquatic.
		mBackground.LoadDinosaur ();
		GlobalInfo.DefaultLightIntensity (1.3f);
		// Passes its own nonzero offsets (-0.95, 0.91), close to but not equal to Mosasaurus4T's.
		mData.SetRelativeStartPosition (-0.95f, 0.91f, 0f, true, 0f, 0f, 0f);
	}

	public void LoadSkins ()
	{
		// The values 1 and 9 agree with the single group below: nine AddSkin1 calls in total,
		// counting common_silhouette.
		mSkins.InitializeSkin1Creation ("Skin", "mat_js_mosasaurus_", "img_skin_mosasaurusjs_", 1, 9);
		mSkins.AddSkin1 ("common_smooth");
		mSkins.AddSkin1 ("mannequin");
		// The texture entries use word keys ("normal", "wet", "unlit") with labels instead of the
		// numbered keys of the other classes.
		mSkins.AddSkin1 ("normal", "Normal");
		mSkins.AddSkin1 ("wet", "Wet");
		mSkins.AddSkin1 ("unlit", "Unlit");
		mSkins.AddSkin1 ("metallic");
		mSkins.AddSkin1 ("gold");
		mSkins.AddSkin1 ("common_toon_1");

		mSkins.AddSkin1 ("common_silhouette");
	}

	void LoadAnimations ()
	{
		mAnims.InitializeAnimationCreation (0, 0.1f);

		// Labels do not follow the numbers in the first strings: "Idle2" is labelled Idle, and
		// "Idle1" is labelled Swim 1 ahead of "Swim1".
		mAnims.AddAnimation ("Idle2", "Idle");
		mAnims.AddAnimation ("Idle1", "Swim 1");
		mAnims.AddAnimation ("Swim1", "Swim 2");
		mAnims.AddAnimation ("Swim2", "Swim 3");
		mAnims.AddAnimation ("Swim3", "Swim 4");
		mAnims.AddAnimation ("SwimFast", "Swim Fast");
		mAnims.AddAnimation ("SwimFastLeft", "Swim Fast Left");
		mAnims.AddAnimation ("SwimFastRight", "Swim Fast Right");
		mAnims.AddAnimation ("SwimFastUp", "Swim Fast Up");
		mAnims.AddAnimation ("SwimFastDown", "Swim Fast Down");
		mAnims.AddAnimation ("TurnLeft", "Turn Left");
		mAnims.AddAnimation ("TurnRight", "Turn Right");
		mAnims.AddAnimation ("TunUp", "Turn Up");
		mAnims.AddAnimation ("TurnDown", "Turn Down");
		mAnims.AddAnimation ("Attack1", "Attack 1");
		mAnims.AddAnimation ("Attack2", "Attack 2");
		mAnims.AddAnimation ("Attack3", "Attack 3");
		// The last four calls pass one string, using the single-argument AddAnimation form.
		mAnims.AddAnimation ("Hit");
		mAnims.AddAnimation ("Death");
		mAnims.AddAnimation ("Float");
		mAnims.AddAnimation ("Rebirth");
	}

	void LoadBones ()
	{
		// Uses 4, the largest of the three values in these classes; called before any bone is
		// added.
		mMove.InitializeBonesOriginIndexIs (4);
		// The "Bone.NNN" names do not follow list order: "Bone.001" becomes Neck 1 after Bone.002
		// to Bone.006 form the spine. Each entry pairs a name with a label one by one.
		mMove.AddBone (0, 0, "Bone", "Mosasaurus", 3, 1, 2);
		mMove.AddBone (0, 1, "Bone.002", "Spine 1", 2, 1, -3, "Spine");
		mMove.AddBone (0, 0, "Bone.003", "Spine 2", 2, 1, -3);
		mMove.AddBone (0, 0, "Bone.004", "Spine 3", 2, -1, 3);
		mMove.AddBone (0, 0, "Bone.005", "Spine 4", 2, 1, -3);
		mMove.AddBone (0, 0, "Bone.006", "Spine 5", 2, -1, 3);
		mMove.AddBone (0, 1, "Bone.001", "Neck 1", 2, 1, -3, "Neck");
		mMove.AddBone (0, 0, "Bone.023", "Neck 2", 2, -1, 3);
		// Only the two jaw bones take 1 as first argument; like Mosasaurus4T's jaws, they pass no
		// group label.
		mMove.AddBone (1, 1, "Bone.024", "Top Jaw", -3, -1, 2);
		mMove.AddBone (1, 1, "Bone.026", "Bottom Jaw", -3, 1, -2);
		mMove.AddBone (0, 1, "Bone.100", "Left Eye", 2, -3, -1);
		mMove.AddBone (0, 1, "Bone.104", "Right Eye", 2, 3, 1);
		// Each eyelid pair flips the signs of the last two numbers between sides: (1, -3, 2) on
		// the left, (1, 3, -2) on the right.
		mMove.AddBone (0, 1, "Bone.109", "Left Top Eyelid", 1, -3, 2);
		mMove.AddBone (0, 1, "Bone.111", "Right Top Eyelid", 1, 3, -2);
		mMove.AddBone (0, 1, "Bone.110", "Left Bottom Eyelid", 1, -3, 2);
		mMove.AddBone (0, 1, "Bone.112", "Right Bottom Eyelid", 1, 3, -2);
		mMove.AddBone (0, 1, "Bone.083", "Tongue Base", 2, -1, 3, "Tongue");
		mMove.AddBone (0, 0, "Bone.114", "Tongue 1", -3, -1, 2);
		mMove.AddBone (0, 0, "Bone.084", "Tongue 2", -3, -1, 2);
		mMove.AddBone (0, 0, "Bone.085", "Tongue 3", -3, -1, 2);
		mMove.AddBone (0, 0, "Bone.086", "Tongue 4", -3, -1, 2);
		mMove.AddBone (0, 0, "Bone.087", "Tongue Tip", -3, -1, 2);
		mMove.AddBone (0, 1, "Bone.007", "Tail 1", 2, 1, -3, "Tail Base");
		mMove.AddBone (0, 0, "Bone.008", "Tail 2", 2, 1, -3);
		mMove.AddBone (0, 0, "Bone.009", "Tail 3", 2, 1, -3);
		mMove.AddBone (0, 0, "Bone.010", "Tail 4", 2, 1, -3);
		mMove.AddBone (0, 0, "Bone.011", "Tail 5", 2, 1, -3);
		// "Tail Fin" is attached to Tail 6. The ten top and bottom fin bones after it all pass 0
		// as second argument and carry no label.
		mMove.AddBone (0, 1, "Bone.012", "Tail 6", 2, 1, -3, "Tail Fin");
		mMove.AddBone (0, 0, "Bone.013", "Top Tail Fin 1", 2, -1, 3);
		mMove.AddBone (0, 0, "Bone.014", "Top Tail Fin 2", 2, -1, 3);
		mMove.AddBone (0, 0, "Bone.015", "Top Tail Fin 3", 2, -1, 3);
		mMove.AddBone (0, 0, "Bone.016", "Top Tail Fin 4", 2, 1, -3);
		mMove.AddBone (0, 0, "Bone.017", "Top Tail Fin 5", 2, 1, -3);
		mMove.AddBone (0, 0, "Bone.018", "Bottom Tail Fin 1", 2, 1, -3);
		mMove.AddBone (0, 0, "Bone.019", "Bottom Tail Fin 2", 2, -1, 3);
		mMove.AddBone (0, 0, "Bone.020", "Bottom Tail Fin 3", 2, -1, 3);
		mMove.AddBone (0, 0, "Bone.021", "Bottom Tail Fin 4", 2, -1, 3);
		mMove.AddBone (0, 0, "Bone.022", "Bottom Tail Fin 5", 2, -1, 3);
		// These three calls end with an integer instead of a group-label string, so they use a
		// different AddBone parameter list. They are the only calls in the three lists with 2 as
		// first argument.
		mMove.AddBone (2, 1, "Bone.041", "Neck Size", -3, 1, -2, 2);
		mMove.AddBone (2, 1, "Bone.106", "Chest Size", 3, -1, -2, 2);
		mMove.AddBone (2, 1, "Bone.044", "Belly Size", 3, 1, 2, -2);
		mMove.AddBone (0, 1, "Bone.042", "Back Left Fin Hip", 2, 3, 1, "Back Left Fin");
		mMove.AddBone (0, 0, "Bone.094", "Back Left Fin 1", 2, -1, 3);
		mMove.AddBone (0, 0, "Bone.043", "Back Left Fin 2", 2, -3, -1);
		mMove.AddBone (0, 0, "Bone.088", "Back Left Fin 3", 2, -3, -1);
		mMove.AddBone (0, 0, "Bone.089", "Back Left Fin 4", 2, -3, -1);
		mMove.AddBone (0, 0, "Bone.090", "Back Left Fin Tip", 2, -3, -1);
		mMove.AddBone (0, 0, "Bone.050", "Back of Left Fin", 1, -3, 2);
		// The right back fin mirrors the left one bone for bone, with seven entries each and the
		// hip labelled as group.
		mMove.AddBone (0, 1, "Bone.070", "Back Right Fin Hip", 2, -3, -1, "Back Right Fin");
		mMove.AddBone (0, 0, "Bone.096", "Back Right Fin 1", 2, -1, 3);
		mMove.AddBone (0, 0, "Bone.071", "Back Right Fin 2", 2, 3, 1);
		mMove.AddBone (0, 0, "Bone.091", "Back Right Fin 3", 2, 3, 1);
		mMove.AddBone (0, 0, "Bone.092", "Back Right Fin 4", 2, 3, 1);
		mMove.AddBone (0, 0, "Bone.093", "Back Right Fin Tip", 2, 3, 1);
		mMove.AddBone (0, 0, "Bone.078", "Back of Right Fin", 1, 3, -2);
		mMove.AddBone (0, 1, "Bone.027", "Left Fin Clavicle", 2, 3, 1, "Left Fin");
		mMove.AddBone (0, 0, "Bone.074", "Left Fin Shoulder", 2, -1, 3);
		mMove.AddBone (0, 0, "Bone.028", "Left Fin Wrist", 2, -3, -1);
		mMove.AddBone (0, 0, "Bone.029", "Left Fin 1", 2, -3, -1);
		mMove.AddBone (0, 0, "Bone.030", "Left Fin 2", 2, -3, -1);
		mMove.AddBone (0, 0, "Bone.031", "Left Fin 3", 2, -3, -1);
		mMove.AddBone (0, 0, "Bone.035", "Left Fin Angle", 1, -3, 2);
		// The right front fin follows the same seven-bone layout as the left; its triples differ
		// in sign from their left counterparts.
		mMove.AddBone (0, 1, "Bone.055", "Right Fin Clavicle", 2, -3, -1, "Right Fin");
		mMove.AddBone (0, 0, "Bone.095", "Right Fin Shoulder", 2, -1, 3);
		mMove.AddBone (0, 0, "Bone.056", "Right Fin Wrist", 2, 3, 1);
		mMove.AddBone (0, 0, "Bone.057", "Right Fin 1", 2, 3, 1);
		mMove.AddBone (0, 0, "Bone.058", "Right Fin 2", 2, 3, 1);
		mMove.AddBone (0, 0, "Bone.059", "Right Fin 3", 2, 3, 1);
		mMove.AddBone (0, 0, "Bone.063", "Right Fin Angle", 1, 3, -2);
	}

	/// <summary>
	/// Overwrites the three AppData.appData title strings; the selection title differs in wording
	/// from Mosasaurus4T's.
	/// </summary>
	public void LoadTitleInfo ()
	{
		AppData.appData.appTitle = "Mosasaurus Mannequin";
		AppData.appData.appSubTitle = "Adjustable 3D Mosasaurus for Artists.";
		AppData.appData.appSelectMannequinTitle = "Choose an Mosasaurus!";
	}


	/// <summary>
	/// Fills the fields that GetAllData and LoadSkins use, taking four from mann and two from
	/// Camera.main; a null here throws only later, when those methods call through it.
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
