/*
 * Serializable record of one posed model. It holds the mannequin slug, its transform as
 * three-float arrays, per-bone rotation, position and scale tables, adjustable feature values,
 * skin IDs and animation state. The bone and feature arrays stay null until the initialize methods
 * size them.
 */
using UnityEngine;

[System.Serializable]
public class Character {
    public string mannequinSlug;
    public float[,] characterBoneRotations;
    public float[,] characterBonePositions;
    public float[,] characterBoneScales;
    public float[] characterPos = new float[3];
    public float[] characterRot = new float[3];
    public float[] characterScale = new float[3];
    public float[] adjustableFeatureValues;

    public int skin1ID = 0;
    public int skin2ID = 0;
    public int skin3ID = 0;

    public float animationFrame = 0;
    public int animationCurrentClip = 0;

    public Character(string mSlug) {
        mannequinSlug = mSlug;
        characterPos = new float[3];
        characterRot = new float[3];
        characterScale = new float[3];

        skin1ID = 0;
        skin2ID = 0;
        skin3ID = 0;
    }

    /// <summary>
    /// Each table gets one row per bone and three columns; 20 bones gives a 20x3 array of zeros.
    /// Calling this again throws away any values already stored.
    /// </summary>
    public void initialize_bones (int bone_number) {
        characterBoneRotations = new float[bone_number,3];
        characterBonePositions = new float[bone_number,3];
        characterBoneScales = new float[bone_number,3];
    }

    public void initialize_adjustable_features (int number_of_features) {
        adjustableFeatureValues = new float[number_of_features];
    }

}
