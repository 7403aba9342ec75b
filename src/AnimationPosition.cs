/*
 * Slides two UI panels, PanelWeapon and PanelBtm, out of place and back with DOTween, each move
 * taking 0.33 s. Awake records both starting anchored positions, and every play or reset tween is
 * measured from those saved positions.
 */
using DG.Tweening;
using UnityEngine;

public class AnimationPosition : MonoBehaviour
{
    RectTransform m_weapon;
    RectTransform m_btm;
    Vector3 m_weaponPos;
    Vector3 m_btmPos;

    void Awake()
    {
        m_weapon = transform.Find("PanelWeapon") as RectTransform;
        m_btm = transform.Find("PanelBtm") as RectTransform;
        // The positions are captured only once, so Reset returns to the Awake layout even after
        // several plays.
        m_weaponPos = m_weapon.anchoredPosition3D;
        m_btmPos = m_btm.anchoredPosition3D;
    }

    public void Reset()
    {
        ResetWeaponAnim();
        RestButtomAnim();
    }

    public void ResetWeaponAnim()
    {
        m_weapon.DOAnchorPos3D(m_weaponPos, 0.33f);
    }

    public void RestButtomAnim()
    {
        m_btm.DOAnchorPos3D(m_btmPos, 0.33f);
    }

    public void PlayWeaponAnim()
    {
        // The target is 600 units left of the saved start, so x 100 moves to -500.
        m_weapon.DOAnchorPos3D(new Vector3(m_weaponPos.x - 600, m_weaponPos.y, m_weaponPos.z), 0.33f);
    }

    public void PlayButtomAnim(TweenCallback callback)
    {
        // The callback runs only when this 200-unit slide down completes.
        m_btm.DOAnchorPos3D(new Vector3(m_btmPos.x, m_btmPos.y - 200, m_btmPos.z), 0.33f).OnComplete(callback);
    }
}
