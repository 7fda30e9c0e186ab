/*
 * Builds a mannequin's bone tables and places axis-marker objects in the scene. A caller first
 * hands over the ModelMove through GetReference, then calls AddBone once per bone. The shorter
 * overloads pick a joint axis and fill in an empty group name, and all of them end in the
 * nine-argument AddBone. That overload appends the bone object and its collider object to the
 * ModelMove's bone and boneCollider lists, so both lists grow together in call order. It then
 * spawns up to three copies of axisPrefab at the collider to mark the aligned, horizontal and
 * vertical axes.
 */
using UnityEngine;

public class AdjustSceneAddBones : MonoBehaviour
{

    /// <summary>
    /// Set only by GetReference. AddBone dereferences it, so GetReference has to run before the
    /// first AddBone call.
    /// </summary>
    private ModelMove mannequin;

	/// <summary>
	/// Instantiated once per marked axis. Its first child must carry a MeshRenderer, because
	/// AddBone colors child 0.
	/// </summary>
	public GameObject axisPrefab;

    /// <summary>
    /// Applied to the marker spawned for the aligned, horizontal and vertical axis codes, in that
    /// order.
    /// </summary>
    public Material alignedAxis;
    public Material horizontalAxis;
    public Material verticalAxis;

    /// <summary>
    /// Holds only the most recently spawned marker; each Instantiate replaces the previous
    /// reference.
    /// </summary>
    GameObject hello;
    /// <summary>
    /// Collider found for the current bone. Its position and rotation seed every marker spawned in
    /// the same AddBone call.
    /// </summary>
    GameObject tempCollider;

    public void GetReference(ModelMove asdf)
    {
        mannequin = asdf;
    }

    public void InitializeBonesOriginIndexIs( int _originIndex )
    {
    }

    /// <summary>
    /// Chooses the joint axis from the joint type: 0 takes the aligned code, 1 the horizontal code
    /// and 2 the vertical code. Any other joint type adds nothing, not even the bone. Example: type
    /// 1 with axes 1, -3, 2 forwards joint axis -3.
    /// </summary>
    public void AddBone( int _jointType, int _selectionGroupID, string _slug, string _name, int _alignedAxis, int _horizontalAxis, int _verticalAxis, string _selectionGroupName )
    {
        if (_jointType == 0)
        {
            AddBone(_jointType, _selectionGroupID, _slug, _name, _alignedAxis, _horizontalAxis, _verticalAxis, _alignedAxis, _selectionGroupName);
        }

        if (_jointType == 1)
        {
            AddBone(_jointType, _selectionGroupID, _slug, _name, _alignedAxis, _horizontalAxis, _verticalAxis, _horizontalAxis, _selectionGroupName);
        }

        if (_jointType == 2)
        {
            AddBone(_jointType, _selectionGroupID, _slug, _name, _alignedAxis, _horizontalAxis, _verticalAxis, _verticalAxis, _selectionGroupName);
        }
    }

    /// <summary>
    /// Same dispatch with an empty group name: types 0 and 2 forward the aligned code and type 1
    /// the horizontal code. Types outside 0 to 2 add nothing. Example: type 1 with axes 1, 2, 3
    /// forwards joint axis 2.
    /// </summary>
    public void AddBone(int _jointType, int _selectionGroupID, string _slug, string _name, int _alignedAxis, int _horizontalAxis, int _verticalAxis)
    {
        if (_jointType == 0)
        {
            AddBone(_jointType, _selectionGroupID, _slug, _name, _alignedAxis, _horizontalAxis, _verticalAxis, _alignedAxis, "");
        }

        if (_jointType == 1)
        {
            AddBone(_jointType, _selectionGroupID, _slug, _name, _alignedAxis, _horizontalAxis, _verticalAxis, _horizontalAxis, "");
        }

        if (_jointType == 2)
        {
            AddBone(_jointType, _selectionGroupID, _slug, _name, _alignedAxis, _horizontalAxis, _verticalAxis, _alignedAxis, "");
        }
    }

    /// <summary>
    /// The caller supplies the joint axis directly, and the group name defaults to empty.
    /// </summary>
    public void AddBone(int _jointType, int _selectionGroupID, string _slug, string _name, int _alignedAxis, int _horizontalAxis, int _verticalAxis, int _jointAxis)
    {
        AddBone(_jointType, _selectionGroupID, _slug, _name, _alignedAxis, _horizontalAxis, _verticalAxis, _jointAxis, "");
    }

    public void AddBone( int _jointType, int _selectionGroupID, string _slug, string _name, int _alignedAxis, int _horizontalAxis, int _verticalAxis, int _jointAxis, string _selectionGroupName )
    {
        Debug.Log (_slug);
        // GameObject.Find returns null when no active object has this name. The null is still
        // appended, which keeps bone and boneCollider the same length.
        mannequin.bone.Add( GameObject.Find( _slug ) );
        // Colliders are found by appending the suffix Collider to the bone name, so Hips looks up
        // HipsCollider. If none is found, the marker code below throws on tempCollider.transform
        // for any axis code of magnitude 1 to 3.
        tempCollider = GameObject.Find(_slug+"Collider");
        mannequin.boneCollider.Add ( tempCollider );
        

        // The magnitude of each axis code picks the marker's orientation. 1 keeps the collider's
        // rotation, 2 adds 90 degrees about the marker's forward axis and 3 adds -90 degrees about
        // its up axis. A negative code also multiplies local x scale by -1, and codes of magnitude
        // 0 or above 3 spawn nothing. Example: -3 spawns a marker turned -90 degrees about up with
        // its x scale negated.
        if( Mathf.Abs( _alignedAxis ) == 1 )
        {
			// Spawned at the scene root with no parent, so the marker stays where the collider was
			// at this moment.
			hello = Instantiate (axisPrefab, tempCollider.transform.position, tempCollider.transform.rotation) as GameObject;
            hello.transform.GetChild( 0 ).GetComponent<MeshRenderer>().material = alignedAxis;
            // Mathf.Sign gives 1 or -1 for these nonzero codes, which flips the marker along its
            // local x.
            hello.transform.localScale = new Vector3(hello.transform.localScale.x * Mathf.Sign( _alignedAxis ), hello.transform.localScale.y, hello.transform.localScale.z);
        }
        
        if( Mathf.Abs( _alignedAxis ) == 2 )
        {
			hello = Instantiate (axisPrefab, tempCollider.transform.position, tempCollider.transform.rotation) as GameObject;
            // Rotating about its own position turns the marker in place without moving it.
            hello.transform.RotateAround( hello.transform.position, hello.transform.forward, 90 );
            hello.transform.GetChild( 0 ).GetComponent<MeshRenderer>().material = alignedAxis;
            hello.transform.localScale = new Vector3(hello.transform.localScale.x * Mathf.Sign(_alignedAxis), hello.transform.localScale.y, hello.transform.localScale.z);
        }

        if( Mathf.Abs( _alignedAxis ) == 3 )
        {
			hello = Instantiate (axisPrefab, tempCollider.transform.position, tempCollider.transform.rotation) as GameObject;
            hello.transform.RotateAround( hello.transform.position, hello.transform.up, -90 );
            hello.transform.GetChild( 0 ).GetComponent<MeshRenderer>().material = alignedAxis;
            hello.transform.localScale = new Vector3(hello.transform.localScale.x * Mathf.Sign(_alignedAxis), hello.transform.localScale.y, hello.transform.localScale.z);
        }
        
        // The horizontal and vertical codes repeat the same orientation rules and differ only in
        // the material they apply.
        if( Mathf.Abs( _horizontalAxis ) == 1 )
        {
			hello = Instantiate (axisPrefab, tempCollider.transform.position, tempCollider.transform.rotation) as GameObject;
            hello.transform.GetChild( 0 ).GetComponent<MeshRenderer>().material = horizontalAxis;
            hello.transform.localScale = new Vector3(hello.transform.localScale.x * Mathf.Sign(_horizontalAxis), hello.transform.localScale.y, hello.transform.localScale.z);
        }

        if( Mathf.Abs( _horizontalAxis ) == 2 )
        {
			hello = Instantiate (axisPrefab, tempCollider.transform.position, tempCollider.transform.rotation) as GameObject;
            hello.transform.RotateAround( hello.transform.position, hello.transform.forward, 90 );
            hello.transform.GetChild( 0 ).GetComponent<MeshRenderer>().material = horizontalAxis;
            hello.transform.localScale = new Vector3(hello.transform.localScale.x * Mathf.Sign(_horizontalAxis), hello.transform.localScale.y, hello.transform.localScale.z);
        }

        if( Mathf.Abs( _horizontalAxis ) == 3 )
        {
			hello = Instantiate (axisPrefab, tempCollider.transform.position, tempCollider.transform.rotation) as GameObject;
            hello.transform.RotateAround( hello.transform.position, hello.transform.up, -90 );
            hello.transform.GetChild( 0 ).GetComponent<MeshRenderer>().material = horizontalAxis;
            hello.transform.localScale = new Vector3(hello.transform.localScale.x * Mathf.Sign(_horizontalAxis), hello.transform.localScale.y, hello.transform.localScale.z);
        }

        if( Mathf.Abs( _verticalAxis ) == 1 )
        {
			hello = Instantiate (axisPrefab, tempCollider.transform.position, tempCollider.transform.rotation) as GameObject;
            hello.transform.GetChild( 0 ).GetComponent<MeshRenderer>().material = verticalAxis;
            hello.transform.localScale = new Vector3(hello.transform.localScale.x * Mathf.Sign(_verticalAxis), hello.transform.localScale.y, hello.transform.localScale.z);
        }

        if( Mathf.Abs( _verticalAxis ) == 2 )
        {
			hello = Instantiate (axisPrefab, tempCollider.transform.position, tempCollider.transform.rotation) as GameObject;
            hello.transform.RotateAround( hello.transform.position, hello.transform.forward, 90 );
            hello.transform.GetChild( 0 ).GetComponent<MeshRenderer>().material = verticalAxis;
            hello.transform.localScale = new Vector3(hello.transform.localScale.x * Mathf.Sign(_verticalAxis), hello.transform.localScale.y, hello.transform.localScale.z);
        }

        if( Mathf.Abs( _verticalAxis ) == 3 )
        {
			hello = Instantiate (axisPrefab, tempCollider.transform.position, tempCollider.transform.rotation) as GameObject;
            hello.transform.RotateAround( hello.transform.position, hello.transform.up, -90 );
            hello.transform.GetChild( 0 ).GetComponent<MeshRenderer>().material = verticalAxis;
            hello.transform.localScale = new Vector3(hello.transform.localScale.x * Mathf.Sign(_verticalAxis), hello.transform.localScale.y, hello.transform.localScale.z);
        }
    }
}
