/*
 * Notice panel whose close and confirm buttons do the same thing: both destroy the parent object.
 * Handlers are added on enable and cleared on disable so they never stack.
 */
using UnityEngine;
using UnityEngine.UI;

public class ExchangeNoticeBoard : MonoBehaviour
{
    private Button m_closeButton;
    private Button m_confirmButton;
	// Use this for initialization
	void Awake () {
        m_closeButton = transform.Find("PanelBg/PicPanel/Image/CloseButton").GetComponent<Button>();
        m_confirmButton = transform.Find("PanelBg/PicPanel/Image/ConfirmButton").GetComponent<Button>();
	}

    void OnEnable()
    {
        m_closeButton.onClick.AddListener(Close);
        m_confirmButton.onClick.AddListener(Close);
    }
    void OnDisable()
    {
        m_closeButton.onClick.RemoveAllListeners();
        m_confirmButton.onClick.RemoveAllListeners();
    }

    void Close()
    {
        // The parent is destroyed rather than this object, so the whole surrounding panel is
        // removed.
        Destroy(transform.parent.gameObject);
    }
}
