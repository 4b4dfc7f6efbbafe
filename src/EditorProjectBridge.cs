/*
 * Simulates the native host inside the editor. Each request logs its arguments and records which
 * kind of wait is under way and when it began. Update polls, and once that kind's configured
 * real-time delay has passed it returns to Idle and sends a Success completion to the bridge
 * object by message, as the host would. InitializeBridge likewise sends Connected at start.
 */
using System;
using UnityEngine;
using Debug = UnityEngine.Debug;

public class EditorProjectBridge : BaseProjectBridge
{
    [SerializeField]
    private float m_writeAudioDelay = 2.0f;

    [SerializeField]
    private float m_playAudioDelay = 1.0f;

    [SerializeField]
    private float m_setGameModeDelay = 0.5f;

    /// <summary>
    /// Only one wait runs at a time, so a new request overwrites the state and restarts the clock.
    /// </summary>
    private State m_state;
    private float m_waitStartTime;

    private enum State
    {
        Idle,
        WaitingWriteAudio,
        WaitingPlayAudio,
        WaitingSetGameMode
    }

    #region BaseProjectBridge implementation

    protected override void DoWriteAudioToSlot(byte[] data, int slotNumber)
    {
        Debug.LogFormat("U2NWriteAudioToSlot slotNumber: {0}",slotNumber);

        m_state = State.WaitingWriteAudio;
        // Real time is used, so the delay elapses even when Time.timeScale is zero.
        m_waitStartTime = Time.realtimeSinceStartup;
    }

    protected override void DoPlayAudioFromSlot(int slotNumber)
    {
        Debug.LogFormat("U2NPlayAudioFromSlot slotNumber: {0}",slotNumber);

        m_state = State.WaitingPlayAudio;
        m_waitStartTime = Time.realtimeSinceStartup;
    }

    protected override void DoSetGameMode(bool gameMode)
    {
        Debug.LogFormat("U2NSetGameMode gameMode: {0}",gameMode);

        m_state = State.WaitingSetGameMode;
        m_waitStartTime = Time.realtimeSinceStartup;
    }

    protected override void InitializeBridge()
    {
        SendMessageToBridge("Connected",String.Empty); 
    }

    public override void ToggleBridgeTester()
    {
        Debug.Log("U2NToggleBridgeTester");
    }

    public override void UnityReady()
    {
    }

    public override void DismissUnity()
    {
    }

    private void SendMessageToBridge(string methodName, string arg)
    {
        // Finds the object by the name NativeBridge gives it in Awake, and SendMessage reaches the
        // BaseProjectBridge receivers on it.
        GameObject obj =  GameObject.Find(NativeBridge.BridgeGameObjectName);
        obj.SendMessage(methodName, arg);
    }

    #endregion

    private void Update()
    {
        if (m_state == State.Idle)
        {
            return;
        }
        
        if (HasWaitTimeElapsed())
        {
            // Idle is set before sending, so a callback that starts a new request is not undone by
            // this line.
            m_state = State.Idle;
            SendMessageToBridge("AsyncCallCompleted", BridgeAsyncCallResult.Success.ToString());
        }    
    }

    private bool HasWaitTimeElapsed()
    {
        // For example, a write started at 10.0 gives 1.5 at 11.5, which is below 2.0, so it keeps
        // waiting and completes at 12.0.
        float deltaTime = Time.realtimeSinceStartup - m_waitStartTime;
        if (m_state == State.WaitingWriteAudio)
            return deltaTime >= m_writeAudioDelay;
        if (m_state == State.WaitingPlayAudio)
            return deltaTime >= m_playAudioDelay;

        return deltaTime >= m_setGameModeDelay;
    }

}
