/*
 * Draws a debug on-screen panel that exercises the bridge in both directions. Awake subscribes to
 * the bridge events, and each handler shows the last one received as status text. OnGUI_U2N
 * buttons send the three async requests using the values typed beside them, and their completion
 * handlers write the result to the same status text. OnGUI_N2U buttons call the message receivers
 * directly with a null argument, imitating the host. All drawing is scaled by the matrix from
 * InitGuiMatrix.
 */
using UnityEngine;
using System;

public class BridgeTester : MonoBehaviour
{
    /// <summary>
    /// When off, the panel is hidden but the matrix swap still happens, and events still update
    /// m_statusText.
    /// </summary>
    public bool m_enableUI = true;

    private int m_writeAudioSlot;
    private int m_playAudioSlot;
    private bool m_gameMode;

    private string m_statusText = String.Empty;

    /// <summary>
    /// Both matrices stay null until InitGuiMatrix runs, and OnGUI swaps matrices only when
    /// m_customGuiMat has a value.
    /// </summary>
    private Matrix4x4? m_customGuiMat;
    private Matrix4x4? m_defaultGuiMat;


    void Awake()
    {
        // At 2x scale, the 300-wide box is drawn 600 pixels wide.
        InitGuiMatrix(2.0f);

        // Reading NativeBridge.bridge here can create the bridge component if NativeBridge's own
        // Awake has not run yet.
        NativeBridge.bridge.onBluetoothDisabled += OnBluetoothDisabled;
        NativeBridge.bridge.onBluetoothUnsupported += OnBluetoothUnsupported;
        NativeBridge.bridge.onConnected += OnConnected;
        NativeBridge.bridge.onConnecting += OnConnecting;
        NativeBridge.bridge.onRedPawPressed += OnRedPawPressed;
        NativeBridge.bridge.onBluePawPressed += OnBluePawPressed;
    }

    private void OnBluetoothDisabled()
    {
        m_statusText = "received OnBluetoothDisabled";
        Debug.Log(m_statusText); 
    }

    private void OnBluetoothUnsupported()
    {
        m_statusText = "received OnBluetoothUnsupported";
        Debug.Log(m_statusText); 
    }

    private void OnConnecting()
    {
        m_statusText = "received OnConnecting";
        Debug.Log(m_statusText); 
    }

    private void OnConnected()
    {
        m_statusText = "received OnConnected";
        Debug.Log(m_statusText); 
    }

    private void OnRedPawPressed()
    {
        m_statusText = "received OnRedPawPressed";
        Debug.Log(m_statusText); 
    }

    private void OnBluePawPressed()
    {
        m_statusText = "received OnBluePawPressed";
        Debug.Log(m_statusText); 
    }

    void OnGUI()
    {
        if (m_customGuiMat.HasValue)
        {
            GUI.matrix = m_customGuiMat.Value;
        }

        if (m_enableUI)
        {
            GUILayout.BeginVertical("box", GUILayout.Width(300));

            OnGUI_U2N();

            GUILayout.EndVertical();

            GUILayout.BeginVertical("box");

            OnGUI_N2U();

            GUILayout.EndVertical();

            // While GUI.enabled is false the button draws greyed and returns false, so
            // ToggleBridgeTester is not called from here.
            GUI.enabled = false;
            GUILayout.BeginVertical("box");
            if (GUILayout.Button("Toggle Native Tester"))
            {
                NativeBridge.bridge.ToggleBridgeTester();
            }
            GUILayout.EndVertical();
            GUI.enabled = true;



            GUILayout.BeginHorizontal("box");
            GUILayout.Label("Status:");
            GUILayout.Label(m_statusText);
            GUILayout.EndHorizontal();
        }

        if (m_customGuiMat.HasValue)
        {
            // Puts back the unscaled identity matrix after the panel is drawn.
            GUI.matrix = m_defaultGuiMat.Value;
        }
    }

    void OnGUI_N2U()
    {
        GUILayout.BeginVertical("box");

        if (GUILayout.Button("N2UBluetoothDisabled"))
        {
            // The null argument is fine because the receivers never read their argument.
            NativeBridge.bridge.BluetoothDisabled(null);
        }
        if (GUILayout.Button("N2UBluetoothUnsupported"))
        {
            NativeBridge.bridge.BluetoothUnsupported(null);
        }
        if (GUILayout.Button("N2UConnecting"))
        {
            NativeBridge.bridge.Connecting(null);
        }
        if (GUILayout.Button("N2UConnected"))
        {
            NativeBridge.bridge.Connected(null);
        }
        if (GUILayout.Button("N2URedPawPressed"))
        {
            NativeBridge.bridge.RedPawPressed(null);
        }
        if (GUILayout.Button("N2UBluePawPressed"))
        {
            NativeBridge.bridge.BluePawPressed(null);
        }
        if (GUILayout.Button("N2USystemBackPressed"))
        {
            NativeBridge.bridge.SystemBackPressed(null);
        }

        GUILayout.EndHorizontal();
    }

    void OnGUI_U2N()
    {
        GUILayout.BeginVertical("box");

        GUILayout.BeginHorizontal("box");
        if (GUILayout.Button("U2NWriteAudioToSlot"))
        {
            // An empty byte array is sent. On Android this still writes an empty temp file and
            // passes its path.
            byte[] data = new byte[0];
            NativeBridge.bridge.WriteAudioToSlot(data, m_writeAudioSlot,OnWriteAudioToSlotCompleted);
        }
        m_writeAudioSlot = IntField("slot", m_writeAudioSlot);
        GUILayout.EndHorizontal();

        GUILayout.BeginHorizontal("box");
        if (GUILayout.Button("U2NPlayAudioFromSlot"))
        {
            NativeBridge.bridge.PlayAudioFromSlot(m_playAudioSlot,OnPlayAudioFromSlotCompleted);
        }
        m_playAudioSlot = IntField("slot", m_playAudioSlot);
        GUILayout.EndHorizontal();

        GUILayout.BeginHorizontal("box");
        if (GUILayout.Button("U2NSetGameMode"))
        {
            NativeBridge.bridge.SetGameMode(m_gameMode,OnSetGameModeCompleted);
        }
        m_gameMode = GUILayout.Toggle(m_gameMode, "mode");
        GUILayout.EndHorizontal();

        GUILayout.EndVertical();
    }

    /// <summary>
    /// Shows the value in an 80-wide text field and parses what was typed. If Convert.ToInt32
    /// throws (empty text, letters, or out of int range), the old value is returned, so typing
    /// "12a" after "12" keeps 12 and redraws "12" next frame.
    /// </summary>
    int IntField(string fieldName, int intValue)
    {
        GUILayout.BeginHorizontal();
        GUILayout.FlexibleSpace();
        GUILayout.Label(fieldName);

        string newValue = GUILayout.TextField(intValue.ToString(), GUILayout.Width(80));
        try
        {
            intValue = Convert.ToInt32(newValue);
        }
        catch
        {

        }

        GUILayout.EndHorizontal();

        return intValue;
    }

    /// <summary>
    /// z stays at 1 because only x and y affect GUI drawing.
    /// </summary>
    public void InitGuiMatrix(float fScale)
    {
        Vector3 scale = new Vector3(fScale, fScale, 1.0f);
        m_customGuiMat = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
        m_defaultGuiMat = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, Vector3.one);
    }

    #region BridgeTester functions

    /// <summary>
    /// Each completion handler replaces the status text with the request name and result, such as
    /// "U2NSetGameMode: Success".
    /// </summary>
    private void OnWriteAudioToSlotCompleted(BridgeAsyncCallResult result)
    {
        m_statusText = String.Format("U2NWriteAudioToSlot: {0}",result.ToString());
    }

    private void OnPlayAudioFromSlotCompleted(BridgeAsyncCallResult result)
    {
        m_statusText = String.Format("U2NPlayAudioFromSlot: {0}",result.ToString());
    }

    private void OnSetGameModeCompleted(BridgeAsyncCallResult result)
    {
        m_statusText = String.Format("U2NSetGameMode: {0}",result.ToString());
    }

    #endregion

}
