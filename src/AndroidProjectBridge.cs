/*
 * Forwards each bridge operation on the device to a static method of a Java class through
 * AndroidJavaClass. Awake looks the class up once and keeps it in a field, and every call after
 * that reuses it. The base Start calls InitializeBridge, so it relies on Awake having run first.
 */
using System.IO;
using UnityEngine;

public class AndroidProjectBridge : BaseProjectBridge
{
    private AndroidJavaClass m_androidBridge;

    private void Awake()
    {
        m_androidBridge = new AndroidJavaClass("com.dortevik.cloudpets2.unity.UnityBridge");
    }

    #region BaseProjectBridge implementation

    protected override void DoWriteAudioToSlot(byte[] data, int slotNumber)
    {
        // The audio bytes go to a file in the temp cache, and the Java side receives only the
        // path. The same file name is used every time, so each call overwrites the previous file.
        string tempFilePath = Application.temporaryCachePath + "/tempGameAudio.wav";
		File.WriteAllBytes(tempFilePath, data);
        m_androidBridge.CallStatic("writeAudioToSlot", tempFilePath, slotNumber);
    }

    protected override void DoPlayAudioFromSlot(int slotNumber)
    {
        m_androidBridge.CallStatic("playAudioFromSlot", slotNumber); 
    }

    protected override void DoSetGameMode(bool gameMode)
    {
        m_androidBridge.CallStatic("setGameMode", gameMode); 
    }

    protected override void InitializeBridge()
    {
        m_androidBridge.CallStatic("initializeBridge"); 
    }

    public override void UnityReady()
    {
        m_androidBridge.CallStatic("onUnityReady"); 
    }

    public override void DismissUnity()
    {
        m_androidBridge.CallStatic("dismissUnity");
    }

    public override void ToggleBridgeTester()
    {
    }
    #endregion
}
