/*
 * Declares a MonoBehaviour component with no fields or methods.
 */
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine;

public class ImagePicker : MonoBehaviour
{
    
}
