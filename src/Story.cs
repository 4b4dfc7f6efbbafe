/*
 * Keeps an ordered list of story pages, shows one of them at a time and tracks its index. Awake
 * hides every page, and the first page is shown only when an EntrySceneLoader in the scene signals
 * that its loaded scene is initialized. Paging hides the current page, moves the index and shows
 * the new page. Only the active page's completion event is subscribed, so onPageCompleted reports
 * completion of the shown page only.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public class Story : MonoBehaviour
{
	/// <summary>
	/// Handle to a list of pages to control.
	/// </summary>
	[SerializeField]
	private List<StoryPage> m_pages;

	[SerializeField]
	private UnityEvent m_onPageCompleted;

	private int m_currentPage;

    public UnityEvent onPageCompleted
    {
        get
        {
            return m_onPageCompleted;
        }
    }

    public int currentPage
	{
		get { return m_currentPage; }
	}

	private void Awake()
	{
		for (int i=0; i < m_pages.Count ; ++i)
		{
			m_pages[i].gameObject.SetActive(false);
		}
	}

	private IEnumerator Start()
	{
		var sceneLoader = FindObjectOfType<EntrySceneLoader>();
		if(sceneLoader != null)
		{
			sceneLoader.onLoadedSceneInitialized.AddListener(Play);
			yield break;
		}
		yield break;
	}

	private void Play()
	{
		m_currentPage = 0;
		ActivatePage(m_currentPage);
	}

	public bool CanPageForward()
	{
		// Both checks require the current page to have completed, so no direction is offered while
		// a page is still running. On the last of 5 pages, index 4, forward is false.
		return m_pages[m_currentPage].hasCompleted &&
			m_currentPage < m_pages.Count - 1;
	}

	public void PageForward()
	{
		// Call the deactivator on the active page.
		DeactivatePage(m_currentPage);

		// No bounds check is made here; callers are expected to check CanPageForward or
		// CanPageBackward first.
		++m_currentPage;
		ActivatePage(m_currentPage);
	}

	public bool CanPageBackward()
	{
		return m_pages[m_currentPage].hasCompleted && m_currentPage > 0;
	}

	public void PageBackward()
	{
		// Call the deactivator on the active page.
		DeactivatePage(m_currentPage);

		--m_currentPage;
		ActivatePage(m_currentPage);
	}

	private void ActivatePage(int index)
	{
		StoryPage page = m_pages[index];
		page.gameObject.SetActive(true);
		page.onCompleted.AddListener(OnCurrentPageCompleted);
	}

	private void DeactivatePage(int index)
	{
		var page = m_pages[index];
		page.gameObject.SetActive(false);
		page.onCompleted.RemoveListener(OnCurrentPageCompleted);
	}

	private void OnCurrentPageCompleted()
	{
		m_onPageCompleted.Invoke();
	}
}
