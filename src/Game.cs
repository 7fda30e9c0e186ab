/*
 * Serializable snapshot of a whole scene: models, camera, four lights, background, grid, platform
 * and water settings, plus save metadata. Game.current is one static slot for the active snapshot,
 * shared by every reader.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class Game {

    public static Game current;

    public List<Character> models;
    public CameraInfo cam;
    public SaveLight light_0;
    public SaveLight light_1;
    public SaveLight light_2;
    public SaveLight light_3;

    public int versionNumber;
    public bool hasBeenSaved;

    public string saveName;
    public string saveTimeStamp;

    public int backgroundID;
    public int backgroundType;
    public string backgroundCustomImageURL;
    /// <summary>
    /// Each color is kept as three separate H, S and V floats rather than a Color, so every channel
    /// is a plain float field.
    /// </summary>
    public float backgroundSolidColorH;
    public float backgroundSolidColorS;
    public float backgroundSolidColorV;
    public float backgroundSkyH;
    public float backgroundSkyS;
    public float backgroundSkyV;
    public float backgroundGroundH;
    public float backgroundGroundS;
    public float backgroundGroundV;
    public float backgroundImageOffsetMinX;
    public float backgroundImageOffsetMinY;
    public float backgroundImageOffsetMaxX;
    public float backgroundImageOffsetMaxY;

    public bool gridIsOn;
    public float gridTiling;
    public float gridOffsetX;
    public float gridOffsetY;

    public int platformID;
    public bool platformIsOn;
    /// <summary>
    /// Platform and water positions and rotations are float arrays, not Vector3, and this class
    /// sets no size for them.
    /// </summary>
    public float[] platformPos;
    public float[] platformRot;

    public bool waterIsOn;
    public float[] waterPos;
}
