/*
 * Keeps one platform bridge component and exposes it statically. Whichever runs first, Awake or
 * the bridge getter, adds the editor or Android bridge to the NativeBridge object. Awake also
 * keeps that object across scenes and renames it so name-based messages find it. Start then tells
 * the bridge Unity is ready.
 */
using UnityEngine;

public class NativeBridge : MonoBehaviour
{
    public const string BridgeGameObjectName = "Bridge";

    private static BaseProjectBridge ms_bridge = null;

    public static BaseProjectBridge bridge
    {
        get
        {
            if (ms_bridge == null)
            {
                // This is the path for callers that run before NativeBridge's Awake, and it needs
                // a NativeBridge in the scene. Otherwise obj is null and obj.gameObject throws.
                NativeBridge obj = FindObjectOfType<NativeBridge>();
                ms_bridge = AddProjectBridge(obj.gameObject);
            }

            return ms_bridge;
        }
    }

    private void Awake()
    {
        if (ms_bridge == null)
        {
            ms_bridge = AddProjectBridge(this.gameObject);
        }

        DontDestroyOnLoad(this.gameObject);

        if (this.name != BridgeGameObjectName)
        {
            // EditorProjectBridge finds this object by BridgeGameObjectName, so the name must
            // match.
            this.name = BridgeGameObjectName;
        }
    }

    private void Start()
    {
        ms_bridge.UnityReady();
    }

    private static BaseProjectBridge AddProjectBridge(GameObject gameObj)
    {
        // The editor bridge fakes the host in the editor; on the device the Android bridge is used.
        if (Application.isEditor)
        {
            return gameObj.AddComponent<EditorProjectBridge>();
        }
        return gameObj.AddComponent<AndroidProjectBridge>();
    }
}
