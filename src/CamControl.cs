/*
 * Drives a touch-controlled camera with inertia. The public Camera* methods take drag deltas, move
 * or turn the transform or change Camera.main's field of view, store the delta as momentum and
 * record which mode ran last. If no user-input call has set adjustingCamera since the previous
 * Update, Update calls the last mode again with the stored momentum. TouchSpeedFriction then
 * decays that momentum toward zero, and Update clears the flag every frame. CameraInfo is a
 * serializable holder for a camera position, rotation and field of view.
 */
using UnityEngine;

[System.Serializable]
public class CameraInfo
{
    public float [] camPos;
    public float [] camRot;
    public float fFieldofView = 60.0f;

    /// <summary>
    /// Sizes both arrays to three entries and restores the 60-degree default.
    /// </summary>
    public CameraInfo()
    {
        fFieldofView = 60.0f;
        camPos = new float[3];
        camRot = new float[3];
    }
}

public class CamControl : MonoBehaviour
{
    /// <summary>
    /// Scales the per-frame decay in TouchSpeedFriction. Every inertia branch in Update sets it to
    /// 200, replacing this initial 40.
    /// </summary>
    private float cameraFriction = 40;

    Vector3 purpleAxis;
    Vector3 previousPurpleAxis;

    /// <summary>
    /// Field of view tracked by CameraZoom and SetDefaultPosition, then written to Camera.main.
    /// </summary>
    float current_fov;
    /// <summary>
    /// Scratch value: CameraAngle stores a field-of-view scale here and CameraPan a clamped
    /// closeness term.
    /// </summary>
    float distance;
    float compensate_for_fov;

    Vector3 vertAxis;
    /// <summary>
    /// Orbit pivot chosen on the initial touch of CameraMoveAround and reused on later drag and
    /// inertia frames. Before any initial touch it is Vector3.zero.
    /// </summary>
    Vector3 rotate_around_vector;
      
    Vector3 saved_position;
    float saved_fov;
    float saved_fov_difference;
    
    public void Update()
    { 
        // Momentum is replayed only on frames with no direct input. The mode methods receive false
        // for both flags, so they neither set adjustingCamera nor reset momentum or the pivot.
        if (!adjustingCamera)
        {
            if (cameraMomentumX != 0 || cameraMomentumY != 0)
            {
                if (lastSelectedCamera == STATE_CAMERA_MOVEAROUND)
                {
                    cameraFriction = 200;
                    CameraMoveAround(cameraMomentumX, cameraMomentumY, false, false);
                }

                if (lastSelectedCamera == STATE_CAMERA_ANGLE)
                {
                    cameraFriction = 200;
                    CameraAngle(cameraMomentumX, cameraMomentumY, false, false);
                }

                if (lastSelectedCamera == STATE_CAMERA_DISTANCE)
                {
                    cameraFriction = 200;
                    CameraDistance(cameraMomentumY, false, false);
                }

                if (lastSelectedCamera == STATE_CAMERA_PAN)
                {
                    cameraFriction = 200;
                    CameraPan(cameraMomentumX, cameraMomentumY, false, false);
                }

                if (lastSelectedCamera == STATE_CAMERA_ROLL)
                {
                    cameraFriction = 200;
                    CameraRoll(cameraMomentumX, false);
                }

                if (lastSelectedCamera == STATE_CAMERA_ZOOM)
                {
                    cameraFriction = 200;
                    CameraZoom(cameraMomentumX, false, false);
                }

                TouchSpeedFriction();
            }
        }


        // Cleared every frame, so a drag must call a mode with _userInput true on each frame to
        // keep inertia off.
        adjustingCamera = false;
    }

    float totalMomentum;
    float frictionTotal;
    float frictionX;
    float frictionY;

    public void TouchSpeedFriction()
    {
        totalMomentum = Mathf.Abs( cameraMomentumX ) + Mathf.Abs( cameraMomentumY );

        // Decay for this frame in momentum units, scaled by frame time and by screen width
        // relative to 800 pixels. Example: deltaTime 0.016, width 800 and friction 200 give 3.2.
        frictionTotal = Time.deltaTime * (Screen.width / 800.0f) * cameraFriction * 1.0f;

        // Friction is split in proportion to each axis's share of total momentum. Continuing the
        // example, X 30 and Y 10 give frictionX 2.4 and frictionY 0.8. After the divide by 1.5
        // below, X becomes 20 - 2.4 = 17.6 and Y about 6.67 - 0.8 = 5.87.
        frictionX = frictionTotal * (Mathf.Abs(cameraMomentumX) / totalMomentum);
        frictionY = frictionTotal * (Mathf.Abs(cameraMomentumY) / totalMomentum);

        // Zero momentum makes the shares above 0/0, and this guard keeps those values from
        // reaching the momentum.
        if (totalMomentum != 0)
        {
            // Each frame first cuts momentum by a third and then subtracts friction.
            cameraMomentumX /= 1.5f;
            cameraMomentumY /= 1.5f;


            if (cameraMomentumX > 0)
            {
                cameraMomentumX -= frictionX;

                // Clamping stops friction from pushing momentum past zero into the opposite
                // direction.
                if (cameraMomentumX < 0)
                {
                    cameraMomentumX = 0;
                }
            }

            if (cameraMomentumX < 0)
            {
                cameraMomentumX += frictionX;

                if (cameraMomentumX > 0)
                {
                    cameraMomentumX = 0;
                }
            }

            if (cameraMomentumY > 0)
            {
                cameraMomentumY -= frictionY;

                if (cameraMomentumY < 0)
                {
                    cameraMomentumY = 0;
                }
            }

            if (cameraMomentumY < 0)
            {
                cameraMomentumY += frictionY;

                if (cameraMomentumY > 0)
                {
                    cameraMomentumY = 0;
                }
            }
        }

    }


    /// <summary>
    /// Values stored in lastSelectedCamera, which Update uses to pick the mode to replay. The
    /// field's default of 0 is the orbit mode.
    /// </summary>
    const int STATE_CAMERA_MOVEAROUND = 0;
    const int STATE_CAMERA_ANGLE = 1;
    const int STATE_CAMERA_DISTANCE = 2;
    const int STATE_CAMERA_PAN = 3;
    const int STATE_CAMERA_ROLL = 4;
    const int STATE_CAMERA_ZOOM = 5;

    float cameraMomentumX;
    float cameraMomentumY;

    int lastSelectedCamera;

    /// <summary>
    /// Set by any mode called with _userInput true; while it is set, Update skips inertia.
    /// </summary>
    bool adjustingCamera;

    /// <summary>
    /// Clears the flag so the next Update starts replaying momentum.
    /// </summary>
    public void MouseReleased()
    {
        adjustingCamera = false;
    }

    /// <summary>
    /// Places the camera transform, applies the field of view to Camera.main and keeps current_fov
    /// in step with it.
    /// </summary>
    public void SetDefaultPosition(Vector3 _pos, Quaternion _rot, float _fov)
    {
        gameObject.transform.position = _pos;
        gameObject.transform.rotation = _rot;
        current_fov = _fov;

        Camera.main.fieldOfView = current_fov;
    }
    
    public void CameraAngle(float x, float y, bool _userInput, bool initial)
    {
        if( _userInput )
        {
            adjustingCamera = true;
        }

        cameraMomentumX = x;
        cameraMomentumY = y;

        lastSelectedCamera = STATE_CAMERA_ANGLE;

        // Turn speed shrinks as the field of view narrows. Example: a field of view of 60 gives
        // 0.125, so x = 10 yaws 10 * 0.125 * 0.3 = 0.375 degrees.
        distance = Camera.main.fieldOfView / 480.0f;

        // Pivoting on its own position turns the camera in place: yaw about world up, then pitch
        // about the camera's current right axis.
        transform.RotateAround(transform.position, Vector3.up, x * distance * 0.3f );
        transform.RotateAround(transform.position, transform.right, -y * distance * 0.3f);

        // Also fires on inertia frames, because Update calls this method again.
        GameLoop.persistant.tutorial_state_update( Tutorial.TutorialState_camera_angle );
    }

    public void CameraPan(float _xchange, float _ychange, bool _userInput, bool initial)
    {
        lastSelectedCamera = STATE_CAMERA_PAN;

        if( initial )
        {
            cameraMomentumX = 0;
            cameraMomentumY = 0;
        }

        if (_userInput)
        {
            adjustingCamera = true;
        }

        cameraMomentumX = _xchange;
        cameraMomentumY = _ychange;

        //adjust movement pan, closer camera originates, pan should be smaller, due to this!
        compensate_for_fov = 60 - Camera.main.fieldOfView;

        // Closeness term: 0 at 4 or more units from the model origin, growing by 12 per unit
        // closer. Example: 2 units away with a field of view of 40 gives distance 24 and
        // compensation 20. The divisor below is then 94, and a delta of 10 moves 0.0266 units.
        distance = (4.0f - Vector3.Distance(Camera.main.transform.position, GameLoop.persistant.modelData[GameLoop.persistant.selectedMannequin].modelOrigin.transform.position ) ) * 12.0f;

        if( distance < 0 )
        {
            distance = 0;
        }

        if( compensate_for_fov < 0 )
        {
            compensate_for_fov = 0;
        }

        // Translate moves in the camera's local space, and the minus sign moves the camera
        // opposite to the drag.
        transform.Translate(Vector3.right * - cameraMomentumX * 0.25f / ( 50.0f + distance + compensate_for_fov) );
        transform.Translate(Vector3.up * - cameraMomentumY * 0.25f / ( 50.0f + distance + compensate_for_fov) );


    }

    public void CameraDistance(float _ychange, bool _userInput, bool _initial )
    {
        if( _initial )
        {
            cameraMomentumY = 0;
        }

        if (_userInput)
        {
            adjustingCamera = true;
        }

        cameraMomentumY = _ychange;
        lastSelectedCamera = STATE_CAMERA_DISTANCE;

        // Dollies along the camera's local forward by -0.02 per unit of delta. A positive delta
        // moves the camera back, so 10 moves it 0.2 units.
        transform.Translate( Vector3.forward * -cameraMomentumY * 0.2f / 10 );

        GameLoop.persistant.tutorial_state_update( Tutorial.TutorialState_camera_distance );
    }

    public void CameraRoll(float _yChange, bool _userInput)
    {
        if (_userInput)
        {
            adjustingCamera = true;
        }

        // Roll momentum is kept in cameraMomentumX, which Update passes back to this method.
        cameraMomentumX = _yChange;
        lastSelectedCamera = STATE_CAMERA_ROLL;
        
        // Rolls 0.05 degrees per unit of delta about the camera's own forward axis.
        transform.RotateAround(transform.position, transform.forward, _yChange * 0.05f );       
    }

    /// <summary>
    /// Only the squared y difference is scaled by Screen.width / 800 before the square root.
    /// Example: width 1600, dx 3 and dy 4 give sqrt(9 + 16 * 2), about 6.40.
    /// </summary>
    public float GetDistance(float x, float y, float xx, float yy)
    {
        return Mathf.Sqrt((xx - x) * (xx - x) + (yy - y) * (yy - y) * ((float)Screen.width / 800.0f));
    }

    public void CameraMoveAround(float _xchange, float _ychange, bool _userInput, bool _initialTouch)
    {
        lastSelectedCamera = STATE_CAMERA_MOVEAROUND;

        // An initial touch drops old momentum and picks the pivot. It uses ModelMove's point when
        // something is selected, otherwise the model origin.
        if (_initialTouch)
        {
            Debug.Log("CameraMoveAround - INITIAL Touch");
            cameraMomentumX = 0;
            cameraMomentumY = 0;

            if (GameLoop.persistant.modelData[GameLoop.persistant.selectedMannequin].modelMove.GetHasSelection() == true)
            {
                rotate_around_vector = GameLoop.persistant.modelData[GameLoop.persistant.selectedMannequin].modelMove.get_camera_rotate_around();
            }
            else
            {
                rotate_around_vector = GameLoop.persistant.modelData[GameLoop.persistant.selectedMannequin].modelOrigin.transform.position;
            }
        }

        if (_userInput)
        {
            adjustingCamera = true;
        }

        cameraMomentumX = _xchange;
        cameraMomentumY = _ychange;

        // Orbits the pivot by 0.25 degrees per unit, with yaw about world up and pitch about the
        // camera's right. Example: x = 8 turns 2 degrees.
        transform.RotateAround(rotate_around_vector, Vector3.up, cameraMomentumX * 0.25f);
        transform.RotateAround(rotate_around_vector, transform.right, -cameraMomentumY * 0.25f);

        GameLoop.persistant.tutorial_state_update( Tutorial.TutorialState_camera_rotate );
    }

    public void CameraZoom(float _xchange, bool _userInput, bool initial)
    {
        lastSelectedCamera = STATE_CAMERA_ZOOM;
        
        // Starts from the live field of view, so zooming continues from whatever value another
        // call set.
        if (initial)
        {
            cameraMomentumX = 0;
            current_fov = Camera.main.fieldOfView;
        }

        if(_userInput)
        {
            adjustingCamera = true;

        }
        cameraMomentumX = _xchange;

        // The step is proportional to the current field of view, and a positive delta widens the
        // view. Example: 60 with delta 10 becomes 60 + 2 * 10 * 0.05 = 61.
        current_fov += current_fov / 30 * cameraMomentumX * 0.05f;

        // Clamped to 0.1 to 120 degrees. The lower bound also keeps the proportional step from
        // getting stuck at zero.
        if (current_fov < 0.1f)
        {
            current_fov = 0.1f;
        }

        if( current_fov > 120.0f )
        {
            current_fov = 120.0f;
        }

        Camera.main.fieldOfView = current_fov;

        GameLoop.persistant.tutorial_state_update( Tutorial.TutorialState_camera_zoom );
    }
}
