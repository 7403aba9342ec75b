/*
 * Confirmation dialog: GetData sets the message and an id, Confirm broadcasts that id on the
 * CUSTOM_CONFIRM global event and destroys the dialog, and Cancel only destroys it. GetData has to
 * be called before Confirm is clicked, or the default id 0 is sent.
 */
using UnityEngine;
using UnityEngine.UI;

public class CustomConfirmBoard : MonoBehaviour {
    Text m_text;
    Button m_confirmButton;
    Button m_cancelButton;
    int m_id;

    void Awake()
    {
        m_text = transform.Find("CurUi/PanelBg/shopSuccess/buySuccessText").GetComponent<Text>();
        m_confirmButton = transform.Find("CurUi/PanelBg/shopSuccess/Comfrim").GetComponent<Button>();
        m_cancelButton = transform.Find("CurUi/PanelBg/shopSuccess/Cancel").GetComponent<Button>();
    }

    void OnEnable()
    {
        // The id is sent before the object is destroyed, so listeners receive it while the dialog
        // still exists.
        m_confirmButton.onClick.AddListener(() =>
        {
            vp_GlobalEvent<int>.Send(EventName.CUSTOM_CONFIRM, m_id);
            DestroyImmediate(this.gameObject);
        });

        m_cancelButton.onClick.AddListener(() =>
        {
            DestroyImmediate(this.gameObject);
        });
    }

    void OnDisable()
    {
        // Clearing both buttons on disable stops a later OnEnable from stacking duplicate
        // handlers.
        m_confirmButton.onClick.RemoveAllListeners();
        m_cancelButton.onClick.RemoveAllListeners();
    }

    public void GetData(string _des, int _id)
    {
        m_text.text = _des;
        m_id = _id;
    }
}
