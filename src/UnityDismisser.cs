using UnityEngine;

public class UnityDismisser : MonoBehaviour
{
    /// <summary>
    /// The number of end-of-frame waits before dismissing; with 2, two frames have been drawn.
    /// </summary>
    private const int NumFramesToWaitBeforeDismissing = 2;

    // Because our Unity scene is often transparent, we need this delay to give Unity
    // time to draw the first frame and get rid of the native Unity launch screen.
    private System.Collections.IEnumerator Start()
    {
        WaitForEndOfFrame waitFrame = new WaitForEndOfFrame();
        for (int i = 0; i < NumFramesToWaitBeforeDismissing; i++)
        {
            yield return waitFrame;
        }

        // Force GC, just in case.
        System.GC.Collect();

        // Goes back to the host app once the frames have been drawn.
        NativeBridge.bridge.DismissUnity();
    }
}
