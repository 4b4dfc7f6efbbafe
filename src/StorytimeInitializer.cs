/*
 * Prepares the storytime scene by putting the toy's paws into game mode and then uploading each
 * WAV byte asset to the toy's audio slots one at a time, with asset i going to slot i+1. Each
 * upload's completion callback starts the next upload, and SetInitialized runs after the last one,
 * or at once if the list is empty. Teardown switches back to record mode before calling
 * SetDeinitialized.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public class StorytimeInitializer : SceneInitializer
{
	[SerializeField]
	private List<TextAsset> m_wavBytesFiles;

	protected override void StartInitialization()
	{
		var manager = SingletonBehaviour<ToyPawManager>.instance;
		manager.SetMode(ToyPawMode.Game, () => { UploadToySlotAudio(0);} );
	}

	protected override void StartDeinitialization()
	{
		var manager = SingletonBehaviour<ToyPawManager>.instance;
		manager.SetMode(ToyPawMode.Record, SetDeinitialized);
	}

	private void UploadToySlotAudio(int index)
	{
		if (index == m_wavBytesFiles.Count)
		{
			SetInitialized();
			return;
		}

		var manager = SingletonBehaviour<ToyAudioSlotManager>.instance;
		manager.UploadToSlot(
			m_wavBytesFiles[index].bytes,
			(ToyAudioSlot)(index + 1),
			() => { UploadToySlotAudio(index+1); });
	}
}
