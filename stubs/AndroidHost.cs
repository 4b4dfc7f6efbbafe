// Stands in for the host Android app's bridge class and the toy it talks to over Bluetooth. It
// answers as the host does, through UnitySendMessage to the object Bridge, the next frame.
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class AndroidHost
    {
        private const string BridgeObjectName = "Bridge";

        private static readonly Dictionary<int, byte[]> ms_slots = new Dictionary<int, byte[]>();

        /// <summary>
        /// Whether the toy answers; when it is out of reach, every toy request fails.
        /// </summary>
        public static bool toyInReach { get; set; } = true;

        /// <summary>
        /// The bytes the toy holds in a slot, or null.
        /// </summary>
        public static byte[] GetSlot(int slotNumber)
        {
            byte[] data;
            return ms_slots.TryGetValue(slotNumber, out data) ? data : null;
        }

        internal static void Call(string methodName, object[] args)
        {
            switch (methodName)
            {
                case "initializeBridge":
                    Answer("Connected", string.Empty);
                    break;
                case "onUnityReady":
                case "dismissUnity":
                    Debug.Log("host: " + methodName);
                    break;
                case "writeAudioToSlot":
                    int slotNumber = (int)args[1];
                    byte[] data = File.ReadAllBytes((string)args[0]);
                    if (toyInReach)
                    {
                        ms_slots[slotNumber] = data;
                        Debug.LogFormat("slot {0}: {1} bytes", slotNumber, data.Length);
                    }
                    AnswerToyRequest();
                    break;
                case "playAudioFromSlot":
                case "setGameMode":
                    Debug.LogFormat("host: {0} {1}", methodName, args[0]);
                    AnswerToyRequest();
                    break;
                default:
                    Debug.LogErrorFormat("host: no method {0}", methodName);
                    break;
            }
        }

        internal static void Reset()
        {
            ms_slots.Clear();
            toyInReach = true;
        }

        private static void AnswerToyRequest()
        {
            Answer("AsyncCallCompleted", toyInReach ? "Success" : "Failed");
        }

        private static void Answer(string methodName, string arg)
        {
            Engine.UnitySendMessage(BridgeObjectName, methodName, arg);
        }
    }
}
