/*
 * Exposes dismissal of the Unity view as a component method the scene can call.
 */
using UnityEngine;

public class NativeFunctions : MonoBehaviour
{
    public void GoBackToApp()
    {
        NativeBridge.bridge.DismissUnity(); 
    }
}
