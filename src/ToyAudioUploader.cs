using UnityEngine;
using UnityEngine.Serialization;

public class ToyAudioUploader : MonoBehaviour
{
	/// <summary>
	/// The Unity asset pipeline aggressively recompresses all WAV files when it applies "Force to
	/// Mono" and thus breaks them (assumes 44 byte offset for data start) so it's necessary to name
	/// the file something like DynamicAudio.wav.bytes.
	/// </summary>
	[Tooltip("WAV file with bytes extension so that it stays uncompressed.")]
	[SerializeField]
	private TextAsset m_wavBytesFile;

	[SerializeField]
	private ToyAudioSlot m_slot;

	private void OnEnable()
	{
		var manager = SingletonBehaviour<ToyAudioSlotManager>.instance;
		// Uploads on every enable, so reactivating the object sends the clip again.
		manager.UploadToSlot(m_wavBytesFile.bytes, m_slot, () => {});
	}
}
