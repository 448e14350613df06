/*
 * Base for the friend list cards: subclasses implement Open and Close, and the base provides
 * cached access to the card's RectTransform and a helper that places one card against another.
 */
using UnityEngine;

public abstract class FriendCard : MonoBehaviour
{

    private int m_DeleteType;
    private RectTransform m_RECT;

    public int DELETETYPE
    {
        get { return m_DeleteType; }
        set { m_DeleteType = value; }
    }

    public RectTransform Self
    {
        get
        {
            // Looks up the RectTransform on first use and reuses it afterwards.
            if (m_RECT == null)
            {
                m_RECT = gameObject.GetComponent<RectTransform>();
            }
            return m_RECT;
        }
    }

    public abstract void Open();
    public abstract void Close();

    /// <summary>
    /// 根据自身矩形定位
    /// </summary>
    public virtual void Near(FriendCard target, NearType type = NearType.Bottom)
    {
        switch (type)
        {
            case NearType.Top:
                break;
            case NearType.Bottom:
                // Moves this card down from the target by half of each card's height. A target at
                // y 100 with height 80 and this card 60 high puts this card at y 30. Top, Left and
                // Right leave the position unchanged.
                Vector2 start = target.Self.localPosition;
                float selfHeight = this.Self.rect.height * 0.5f;
                float targetHeight = target.Self.rect.height * 0.5f;
                Vector2 pos = start - new Vector2(0, selfHeight + targetHeight);
                Self.localPosition = pos;
                break;
            case NearType.Left:
                break;
            case NearType.Right:
                break;
            default:
                break;
        }
    }

    public enum NearType
    {
        Top,
        Bottom,
        Left,
        Right
    }

}
