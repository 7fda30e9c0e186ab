using UnityEngine;

/// <summary>
/// Every overload has an empty body, so calls to these methods produce no output.
/// </summary>
public class CoLog : MonoBehaviour {

    //this class is for logging some info

    public static void Log(string _log) {
    }

    public static void Log(int _log) {
    }

    public static void Log(float _log) {
    }

    public static void Log(bool _log) {
    }

}
