/*
 * Sets up a scene for inspecting a rigged model. It can write a text listing of the model's bones,
 * holds its Animator at a chosen normalized time, and can register every bone with
 * AdjustSceneAddBones. Start runs the export first, then starts the animation. When findLimbs is
 * set, it then links AdjustSceneAddBones to the model's ModelMove before running the fixed table
 * of AddBone calls. Update replays animationName at the stored frame on every rendered frame, so
 * the pose stays frozen until the 9 and 0 keys move frame.
 */
using UnityEngine;

public class AdjustSceneMain : MonoBehaviour
{

    /// <summary>
    /// Root of the model. It must carry both an Animator and a ModelMove, because Start reads both
    /// from it.
    /// </summary>
    public GameObject listBodyPartsOf;

    string fileName;
    System.IO.StreamWriter sr;

    AdjustSceneAddBones mMove;

    private Animator anim;
    int animationClip;

    /// <summary>
    /// Normalized playback time passed to Animator.Play: 0 is the start of the clip and 1 its end.
    /// </summary>
    float frame;

    public string animationName;

    public bool exportLimbText;
    public bool findLimbs;
    public bool showLimbDirectionPointing;

	// Use this for initialization
	void Start ()
    {
        if (exportLimbText)
        {
            fileName = "MannequinBodyParts";

            if (!System.IO.File.Exists(fileName + ".txt"))
            {
                System.IO.File.Create(fileName + ".txt");
            }

            // A StreamWriter on this path creates or overwrites the text file in the user's
            // Desktop folder.
            sr = new System.IO.StreamWriter(System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop), fileName + ".txt"));

            // GetComponentsInChildren includes the root's own Transform, so the root's name is
            // listed too.
            Transform[] allChildren = listBodyPartsOf.transform.GetComponentsInChildren<Transform>();
            for (int i = 0; i < allChildren.Length; i++)
            {
                // Collider objects are skipped so that only bones appear; this matches the
                // Collider suffix that AddBone looks up.
                if (!allChildren[i].gameObject.name.Contains("Collider"))
                {
                    // Each line is a ready-to-paste AddBone call with joint type 0, group 0, an
                    // empty display name and axis codes 1, 2, 3 as placeholders to edit by hand.
                    sr.WriteLine("mMove.AddBone(0,0,\"" + allChildren[i].gameObject.name + "\" , \"\", 1, 2, 3);");
                }
            }

            // Close flushes the writer; without it, buffered lines may never reach the file.
            sr.Close();
        }


        anim = listBodyPartsOf.GetComponent<Animator>();

        frame = 0;
        // Layer -1 lets the Animator play the first state named animationName on any layer,
        // starting at frame.
        anim.Play(animationName, -1, frame);

        if (findLimbs)
        {
            // AdjustSceneAddBones has to sit on this same GameObject. GetReference must come
            // before any AddBone, since AddBone appends to the ModelMove passed here.
            mMove = this.gameObject.GetComponent<AdjustSceneAddBones>();

            mMove.GetReference(listBodyPartsOf.GetComponent<ModelMove>());

        // Call order fixes each bone's index in ModelMove's bone and boneCollider lists. The
        // argument list picks the overload: a trailing string adds a group name, and a trailing
        // int (the brow rows) sets the joint axis directly. Left and right limbs mirror their
        // codes, for example LeftArm 1, 2, 3 against RightArm -1, 2, -3.
        mMove.AddBone( 0, 0, "Hips", "Pelvis", 2, -3, -1 );
		mMove.AddBone( 0, 1, "Spine", "Spine 1", 2, -3, -1,"Spine");
		mMove.AddBone( 0, 0, "Spine1", "Spine 2", 2, -3, -1 );
		mMove.AddBone( 0, 0, "Spine2", "Chest", -1, -2, 3 );
		mMove.AddBone( 0, 1, "Neck", "Neck", 2, -3, -1,"Head & Neck");
		mMove.AddBone( 0, 0, "Head", "Head", -1, -2, 3 );
		mMove.AddBone( 1, 1, "Jaw", "Jaw", 1, -3, 2 );
		mMove.AddBone( 0, 1, "LeftEye", "Left Eye", 2, -3, -1,"Eyes");
		mMove.AddBone( 0, 0, "RightEye", "Right Eye", 2, -3, -1 );
		mMove.AddBone( 2, 1, "LeftBrow1", "Left Brow 1", 2, -3, -1, 1,"Left Brow");
		mMove.AddBone( 2, 0, "LeftBrow2", "Left Brow 2", 2, -3, -1, 1 );
		mMove.AddBone( 2, 0, "LeftBrow3", "Left Brow 3", 2, -3, -1, 1 );
		mMove.AddBone( 2, 1, "RightBrow1", "Right Brow 1", 2, -3, -1, 1,"Right Brow" );
		mMove.AddBone( 2, 0, "RightBrow2", "Right Brow 2", 2, -3, -1, 1 );
		mMove.AddBone( 2, 0, "RightBrow3", "Right Brow 3", 2, -3, -1, 1 );
		mMove.AddBone( 0, 1, "LeftShoulder", "Left Clavicle", -1, 2, -3,"Left Arm");
		mMove.AddBone( 0, 0, "LeftArm", "Left Arm", 1, 2, 3 );
		mMove.AddBone( 1, 1, "LeftForeArm", "Left Forearm", 1, 2, 3 );
		mMove.AddBone( 0, 1, "LeftHand", "Left Hand", 1, 2, 3 );
		mMove.AddBone( 0, 1, "LeftHandIndex1", "Index 1", 1, 2, 3,"Index Finger" );
		mMove.AddBone( 1, 0, "LeftHandIndex2", "Index 2", 1, 2, 3 );
		mMove.AddBone( 1, 0, "LeftHandIndex3", "Index 3", 1, 2, 3 );
		mMove.AddBone( 0, 1, "LeftHandMiddle1", "Middle 1", 1, 2, 3,"Middle Finger" );
		mMove.AddBone( 1, 0, "LeftHandMiddle2", "Middle 2", 1, 2, 3 );
		mMove.AddBone( 1, 0, "LeftHandMiddle3", "Middle 3", 1, 2, 3 );
		mMove.AddBone( 0, 1, "LeftHandPinky1", "Pinky 1", 1, 2, 3,"Pinky Finger" );
		mMove.AddBone( 1, 0, "LeftHandPinky2", "Pinky 2", 1, 2, 3 );
		mMove.AddBone( 1, 0, "LeftHandPinky3", "Pinky 3", 1, 2, 3 );
		mMove.AddBone( 0, 1, "LeftHandRing1", "Ring 1", 1, 2, 3,"Ring Finger" );
		mMove.AddBone( 1, 0, "LeftHandRing2", "Ring 2", 1, 2, 3 );
		mMove.AddBone( 1, 0, "LeftHandRing3", "Ring 3", 1, 2, 3 );
		mMove.AddBone( 0, 1, "LeftHandThumb1", "Thumb 1", 1, 2, 3,"Thumb" );
		mMove.AddBone( 1, 0, "LeftHandThumb2", "Thumb 2", 1, 2, 3 );
		mMove.AddBone( 1, 0, "LeftHandThumb3", "Thumb 3", 1, 2, 3 );
		mMove.AddBone( 0, 1, "RightShoulder", "Right Clavicle", 1, 2, 3,"Right Arm" );
		mMove.AddBone( 0, 0, "RightArm", "Right Arm", -1, 2, -3 );
		mMove.AddBone( 1, 1, "RightForeArm", "Right Forearm", -1, 2, -3 );
		mMove.AddBone( 0, 1, "RightHand", "Right Hand", -1, 2, -3 );
		mMove.AddBone( 0, 1, "RightHandIndex1", "Index 1", -1, 2, -3,"Index Finger" );
		mMove.AddBone( 1, 0, "RightHandIndex2", "Index 2", -1, 2, -3 );
		mMove.AddBone( 1, 0, "RightHandIndex3", "Index 3", -1, 2, -3 );
		mMove.AddBone( 0, 1, "RightHandMiddle1", "Middle 1", -1, 2, -3,"Middle Finger" );
		mMove.AddBone( 1, 0, "RightHandMiddle2", "Middle 2", -1, 2, -3 );
		mMove.AddBone( 1, 0, "RightHandMiddle3", "Middle 3", -1, 2, -3 );
		mMove.AddBone( 0, 1, "RightHandPinky1", "Pinky 1", -1, 2, -3,"Pinky Finger" );
		mMove.AddBone( 1, 0, "RightHandPinky2", "Pinky 2", -1, 2, -3 );
		mMove.AddBone( 1, 0, "RightHandPinky3", "Pinky 3", -1, 2, -3 );
		mMove.AddBone( 0, 1, "RightHandRing1", "Ring 1", -1, 2, -3,"Ring Finger" );
		mMove.AddBone( 1, 0, "RightHandRing2", "Ring 2", -1, 2, -3 );
		mMove.AddBone( 1, 0, "RightHandRing3", "Ring 3", -1, 2, -3 );
		mMove.AddBone( 0, 1, "RightHandThumb1", "Thumb 1", -1, 2, -3,"Thumb" );
		mMove.AddBone( 1, 0, "RightHandThumb2", "Thumb 2", -1, 2, -3 );
		mMove.AddBone( 1, 0, "RightHandThumb3", "Thumb 3", -1, 2, -3 );
		mMove.AddBone( 0, 1, "LeftUpLeg", "Left Thigh", 1, -2, -3,"Left Leg" );
		mMove.AddBone( 1, 0, "LeftLeg", "Left Knee", 1, -2, -3 );
		mMove.AddBone( 0, 0, "LeftFoot", "Left Foot", 1, -2, -3 );
		mMove.AddBone( 1, 1, "LeftToeBase", "Left Toes", -3, -2, -1 );
		mMove.AddBone( 0, 1, "RightUpLeg", "Right Thigh", -1, -2, 3,"Right Leg" );
		mMove.AddBone( 1, 0, "RightLeg", "Right Knee", -1, -2, 3  );
		mMove.AddBone( 0, 0, "RightFoot", "Right Foot", -1, -2, 3 );
	    mMove.AddBone( 1, 1, "RightToeBase", "Right Toes", 3, -2, 1 );
        }
	}

    void Update()
    {
        // Calling Play with the stored frame every frame holds the model still on that pose
        // instead of letting the clip run.
        anim.Play(animationName, -1, frame);
       
        Input.GetKeyDown(KeyCode.L);
        if (Input.GetKeyDown(KeyCode.Equals))
        {
            animationClip++;

            PlayAnimation();
            
        }
        if (Input.GetKeyDown(KeyCode.Minus))
        {
            animationClip++;

            PlayAnimation();
        }
        if (Input.GetKey(KeyCode.Alpha9))
        {
            // Held keys step 0.02 of the clip per rendered frame, so the stepping speed depends on
            // frame rate.
            frame -= 0.02f;
            PlayAnimation();
        }
        if(Input.GetKey(KeyCode.Alpha0))
        {
            frame += 0.02f;
            // This wrap makes holding 0 loop the clip: starting from 0, frame passes 1.0 after
            // roughly 50 steps and returns to 0.
            if(frame > 1.0f)
            {
                frame = 0;
            }
            PlayAnimation();
        }
    }

    /// <summary>
    /// The top of Update has already played the old frame, so this call shows a key's change within
    /// the same frame.
    /// </summary>
    void PlayAnimation()
    {
        anim.Play(animationName, -1, frame);

    }
}
