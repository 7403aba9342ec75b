/*
 * Button handlers that destroy the parent object; Commit first calls MarchManager's ReHttpRequest.
 */
using UnityEngine;

public class CommitScore : MonoBehaviour {

    public void Close()
    {
        Destroy(transform.parent.gameObject);
    }

    public void Commit()
    {
        MarchManager.Instance.ReHttpRequest();
        Destroy(transform.parent.gameObject);
    }
}
