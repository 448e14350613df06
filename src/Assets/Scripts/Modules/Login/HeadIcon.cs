/*
 * Shows a player head on this object's Image. When passIcon is null or empty it loads a built-in
 * icon chosen by iconIndex; otherwise it fetches a photo from Initiator.instance.PhotoCndUrl plus
 * passIcon. Each path stores its URL so Release can unregister the matching callback. ShowIcon,
 * Hide and OnDestroy all call Release first, so an earlier request is let go before a new one
 * starts.
 */
using UnityEngine;
using UnityEngine.UI;

public class HeadIcon : MonoBehaviour
{
    private string _iconUrl;
    private string _photoUrl;

    public void ShowIcon(string passIcon, uint iconIndex, ulong playerId = 0)
    {
        Release();
        gameObject.SetActive(true);
        if (string.IsNullOrEmpty(passIcon))
        {
            _iconUrl = AssetPathUtil.GetUI("HeadIcons/" + iconIndex);
            ResourceManager.GetResource(_iconUrl, OnGetIcon, false);
        }
        else
        {
            _photoUrl = Initiator.instance.PhotoCndUrl + passIcon;
            LoaderManager.Load(_photoUrl, EnumResouceType.Picture, OnGetPhoto);
        }
    }

    public void Hide()
    {
        Release();
        gameObject.SetActive(false);
    }

    private void OnDestroy()
    {
        Release();
    }

    private void Release()
    {
        if (_iconUrl != null)
            ResourceManager.Release(_iconUrl, OnGetIcon, false);
        if (_photoUrl != null)
            LoaderManager.Unload(_photoUrl, OnGetPhoto, null);
        _iconUrl = null;
        _photoUrl = null;
    }

    private void OnGetIcon(object obj)
    {
        GetComponent<Image>().sprite = (obj as GameObject).GetComponent<SpriteRenderer>().sprite;
    }

    private void OnGetPhoto(object obj)
    {
        Texture2D texture = (obj as WWW).texture;
        // The sprite covers the whole texture, with its pivot at the centre.
        GetComponent<Image>().sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
    }
}
