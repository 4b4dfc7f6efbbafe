/*
 * Defines the game's side of the bridge to its native host. Outgoing requests go through public
 * methods that store one completion callback and then call an abstract Do method the platform
 * subclass implements. The host answers by invoking AsyncCallCompleted by name, which parses the
 * result text and hands it to the stored callback. The other string-argument methods receive host
 * messages and raise the matching C# event, ignoring their argument. Only one callback is held, so
 * a second request before the first completes replaces the earlier callback.
 */
using System;
using UnityEngine;

public abstract class BaseProjectBridge : MonoBehaviour
{
  public delegate void OnBluetoothDisabledHandler();
  public event OnBluetoothDisabledHandler onBluetoothDisabled;

  public delegate void OnBluetoothUnsupportedHandler();
  public event OnBluetoothUnsupportedHandler onBluetoothUnsupported;

  public delegate void OnConnectedHandler();
  public event OnConnectedHandler onConnected;

  public delegate void OnConnectingHandler();
  public event OnConnectingHandler onConnecting;

  public delegate void OnPawPressedHandler();
  public event OnPawPressedHandler onRedPawPressed;
  public event OnPawPressedHandler onBluePawPressed;

  public delegate void OnSystemBackPressedHandler();
  public event OnSystemBackPressedHandler onSystemBackPressed;

  /// <summary>
  /// Set by each request and cleared by AsyncCallCompleted. A request made with a null callback
  /// leaves it null, so IsAsyncCallInProgress reports false for that request.
  /// </summary>
  private BridgeAsyncCallCompleted m_onAsyncCallCompleted;

  #region public bridge methods

  public abstract void UnityReady();
  public abstract void DismissUnity();

  public void WriteAudioToSlot(byte[] data, int slotNumber,BridgeAsyncCallCompleted onCompleted)
  {
    // The callback is stored before the Do call, so a completion that arrives during that call
    // still finds it.
    m_onAsyncCallCompleted = onCompleted;
    DoWriteAudioToSlot(data,slotNumber);
  }

  public void PlayAudioFromSlot(int slotNumber,BridgeAsyncCallCompleted onCompleted)
  {
    m_onAsyncCallCompleted = onCompleted;
    DoPlayAudioFromSlot(slotNumber);
  }

  public void SetGameMode(bool gameMode,BridgeAsyncCallCompleted onCompleted)
  {
    m_onAsyncCallCompleted = onCompleted;
    DoSetGameMode(gameMode);
  }

  public bool IsAsyncCallInProgress ()
  {
    return m_onAsyncCallCompleted != null;
  }

  #endregion

  #region Subsclass implementations

  protected abstract void DoWriteAudioToSlot(byte[] data, int slotNumber);
  protected abstract void DoPlayAudioFromSlot(int slotNumber);
  protected abstract void DoSetGameMode(bool gameMode);

  #endregion

  #region Unity lifecycle

  /// <summary>
  /// A subclass that overrides Start must call this base version, or InitializeBridge never runs.
  /// </summary>
  protected virtual void Start()
  {
    InitializeBridge();
  }

  protected abstract void InitializeBridge();

  #endregion

  #region Messages from native C# to Unity

  /// <summary>
  /// The string parameter lets the host reach this method by name with one argument, and its value
  /// is not read. The null check skips events that have no subscribers.
  /// </summary>
  public void BluetoothDisabled(string unused)
  {
    if (onBluetoothDisabled != null)
    {
      onBluetoothDisabled();
    }
  }

  public void BluetoothUnsupported(string unused)
  {
    if (onBluetoothUnsupported != null)
    {
      onBluetoothUnsupported();
    }
  }

  public void Connecting(string unused)
  {
    if (onConnecting != null)
    {
      onConnecting();
    }
  }

  public void Connected(string unused)
  {
    if (onConnected != null)
    {
      onConnected();
    }
  }

  public void RedPawPressed(string unused)
  {
    if (onRedPawPressed != null)
    {
      onRedPawPressed();
    }
  }

  public void BluePawPressed(string unused)
  {
    if (onBluePawPressed != null)
    {
      onBluePawPressed();
    }
  }

  public void SystemBackPressed(string unused)
  {
    if (onSystemBackPressed != null)
    {
      onSystemBackPressed();
    }
  }

  public void AsyncCallCompleted(string resultStr)
  {
    BridgeAsyncCallResult result = ConvertAsyncCallResultStringToEnum(resultStr);
    // The callback is cleared before it runs, so the handler can start a new request. With no
    // request pending, handler is null and the completion is ignored.
    BridgeAsyncCallCompleted handler = m_onAsyncCallCompleted;
    m_onAsyncCallCompleted = null;
    if (handler != null)
    {
      handler(result);
    }
  }

  /// <summary>
  /// The enum values are fetched once and shared by all instances.
  /// </summary>
  private static Array s_asyncCallResults = Enum.GetValues(typeof(BridgeAsyncCallResult));
  /// <summary>
  /// Matches the exact, case-sensitive member name, so "Success" gives Success. Any other text,
  /// including null, maps to Unexpected.
  /// </summary>
  private BridgeAsyncCallResult ConvertAsyncCallResultStringToEnum(string resultStr)
  {
    foreach (BridgeAsyncCallResult result in s_asyncCallResults)
    {
      if (result.ToString() == resultStr)
      {
        return result;
      }
    }
    return BridgeAsyncCallResult.Unexpected;
  }

  public abstract void ToggleBridgeTester();

  public void StartScene(string sceneName)
  {
    // Replaces the current scene with the one named in the host message.
    UnityEngine.Application.LoadLevel(sceneName); 
  }

  #endregion
}
