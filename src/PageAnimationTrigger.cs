/*
 * Sends story events to the Animator on this object as triggers. Each time the object is enabled
 * it fires a trigger named after the current page of the root's Story, such as Story_Page_2. Taps
 * and dialog endings fire fixed triggers.
 */
using UnityEngine;

public class PageAnimationTrigger : MonoBehaviour
{
	private Story m_Story;
	private Animator m_animController;

	// Use this for initialization
	private void Awake()
	{
		m_Story = transform.root.GetComponent<Story>();
		m_animController = GetComponent<Animator>();
	}

	private void OnEnable()
	{
		if (m_animController != null && m_Story != null)
		{
			m_animController.SetTrigger("Story_Page_" + m_Story.currentPage.ToString());
		}
	}

	public void OnTap()
	{
		m_animController.SetTrigger("Tap");
	}

	public void OnDialogCompletes()
	{
		m_animController.SetTrigger("DialogEnd");
	}
}
