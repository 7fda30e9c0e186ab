/// <summary>
/// One light's part of a saved scene, beside CameraInfo in Game. Vector3 is not serializable for this
/// kind of save, so the position and Euler rotation are float arrays. Only hue and saturation are kept:
/// brightness lives in intensity, so value is taken as 1 on load.
/// </summary>
[System.Serializable]
public class SaveLight
{
    public float[] lightPos = new float[3];
    public float[] lightRot = new float[3];
    public float light_h;
    public float light_s;
    public float light_intensity;
}
