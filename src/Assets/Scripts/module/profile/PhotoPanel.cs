/*
 * Shows a player's photos as a strip of thumbnails plus one enlarged photo with view and praise
 * counts; the owner can add or delete photos, and other players can report one. Show subscribes to
 * ProfileManager and PhotoSelecManager events and requests the list. Each list reply rebuilds the
 * thumbnails from pooled GameObjects and PhotoItem instances and enlarges the first photo.
 * Clicking a thumbnail dispatches "showBigPic" with its index, and the panel answers by loading
 * the full image, which AutoRollImg scrolls when it is taller than the view. Hide removes the same
 * listeners and returns thumbnails to the pool, so Show and Hide must be called in pairs.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using usercmd;
using Utils;
using cmd;

/// <summary>
/// 照片面板
/// </summary>
public class PhotoPanel : IProfilePanel
{

    /// <summary>
    /// Prefix for pooled thumbnail names: the slot at index i is stored and fetched as this prefix
    /// plus i, so the same GameObject is reused for the same position across reloads.
    /// </summary>
    public const string PHOTO_ITEM_NAME = "photoItem_";

    private Transform mainTran;

    private Transform Photos;

    /// <summary>
    /// Set by SetIsMine before Show; decides whether the add slot and delete button appear or the
    /// report button does.
    /// </summary>
    private bool _isMine = false;

    private GameObject photoItem;

    private Button addPhotoItem;

    /// <summary>
    /// Thumbnail GameObjects currently under Photos, kept so ResetList can hand each one back to
    /// the pool.
    /// </summary>
    private List<GameObject> itemList = new List<GameObject>();

    /// <summary>
    /// PhotoItem controllers in the same order as list, so an index from a thumbnail click selects
    /// the matching entry here and in list.
    /// </summary>
    private List<PhotoItem> itemClsList = new List<PhotoItem>();

    private Button deleteBtn;

    private RawImage bigPic;

    private Text currentNumTxt;

    private Text allNumTxt;


    /// <summary>
    /// Latest photo list from the server; its indexes match the thumbnail indexes.
    /// </summary>
    private List<RetPhotoList.PhotoInfo> list;


    /// <summary>
    /// Photo shown enlarged; delete, praise and report all act on its Id, so SelectPhoto must have
    /// set it before those buttons are used.
    /// </summary>
    private RetPhotoList.PhotoInfo currentPhotoInfo;

    private GameObject bigPicObj;

    private Transform normalImg;

    private Transform verifyImg;

    private Transform errorImg;


    private Button zanBtn;

    private Button jubaoBtn;

    private Text zanTxt;

    private Text lookTxt;

    /// <summary>
    /// Highlight colour for a praised photo's icon and count; white is used when not praised.
    /// </summary>
    private Color zanColor;

    private AutoRollImg autoRollImg;

    public PhotoPanel(Transform obj, bool isMine = true)
    {
        mainTran = obj;

        Photos = mainTran.FindChild("Myphoto/PhotoParent/Photos");
        photoItem = mainTran.FindChild("Myphoto/PhotoParent/photoItem").gameObject;
        addPhotoItem = mainTran.FindChild("Myphoto/PhotoParent/addPhotoItem").GetComponent<Button>();

        // The template stays hidden; only the clones made in OnGetPhotoList are shown.
        photoItem.SetActive(false);

        // Registers PhotoItem with the class pool (argument 10) so OnGetPhotoList can take one
        // instance per photo from it.
        PoolManager.RegistClassPool(typeof(PhotoItem), 10);

        deleteBtn = mainTran.FindChild("deleteBtn").GetComponent<Button>();

        bigPicObj = mainTran.FindChild("bigPicInfo").gameObject;

        bigPic = mainTran.FindChild("bigPicInfo/BigPicParent/Image").GetComponent<RawImage>();


        currentNumTxt = mainTran.FindChild("bigPicInfo/currentNumTxt").GetComponent<Text>();

        allNumTxt = mainTran.FindChild("bigPicInfo/allNumTxt").GetComponent<Text>();

        normalImg = bigPicObj.transform.FindChild("NormalImg");
        verifyImg = bigPicObj.transform.FindChild("VerifyImg");
        errorImg = bigPicObj.transform.FindChild("ErrorImg");

        zanBtn = normalImg.FindChild("zan").GetComponent<Button>();
       
        zanTxt = normalImg.FindChild("zan/Text").GetComponent<Text>();

        lookTxt = normalImg.FindChild("look/Text").GetComponent<Text>();

        jubaoBtn = mainTran.FindChild("jubaoBtn").GetComponent<Button>();

        zanColor = new Color(230f/255f, 74f/255f, 74f/255f);

        addPhotoItem.onClick.AddListener(UploadPhoto);

        deleteBtn.onClick.AddListener(DeletePhoto);

        zanBtn.onClick.AddListener(ZanPhoto);

        jubaoBtn.onClick.AddListener(JubaoHandler);

        // The scroller sits on the big image itself, so it moves that image's local position.
        autoRollImg = bigPic.gameObject.AddComponent<AutoRollImg>();
    }

    /// <summary>
    /// Owners get the delete button and everyone else the report button; only one of the two is
    /// active after this call.
    /// </summary>
    public void SetIsMine(bool b)
    {
        deleteBtn.gameObject.SetActive(b);

        jubaoBtn.gameObject.SetActive(!b);

        _isMine = b;
    }

    public void Show()
    {
        mainTran.gameObject.SetActive(true);
        // The add slot and big view stay hidden until the list reply decides what to show.
        addPhotoItem.gameObject.SetActive(false);

        bigPicObj.gameObject.SetActive(false);

        ProfileManager.AddEventListener("getPhotoList", OnGetPhotoList);

        ProfileManager.AddEventListener("deletePhoto", OnDeletePhoto);

        ProfileManager.AddEventListener("praisePhoto", OnPraisePhoto);

        ProfileManager.AddEventListener("unPraisePhoto", OnUnPraisePhoto);

        PhotoSelecManager.AddEventListener("uploadSuccess", OnUploadSucess);

        PhotoSelecManager.AddEventListener("showBigPic", OnShowBigPic);

        // The result arrives through the getPhotoList event handled by OnGetPhotoList.
        ProfileManager.GetPhotoList(ProfileManager.playerID);
    }

    private void UploadPhoto()
    {
        // Uploads are refused once 30 photos are listed; with no list loaded yet the selection
        // module still opens.
        if (list != null && list.Count >= 30)
        {
            PopManager.ShowSimpleItem("已达照片数量上限，无法继续上传",POP_TYPE.ITEM_NORMAL,1.5f);
            return;
        }
        ModuleManager.Show(ModuleType.SELECT_PHOTO_PANEL, null);
    }

    /// <summary>
    /// After an upload the whole list is fetched again rather than patched locally.
    /// </summary>
    private void OnUploadSucess(BaseEvent evt)
    {
        ProfileManager.GetPhotoList(ProfileManager.playerID);
    }

    private void DeletePhoto()
    {
        AlertUI.Show("确定要删除这张图片吗？",OnConfirmDelete);
    }

    private void OnConfirmDelete()
    {
        // Deletes the enlarged photo; the list is fetched again when the deletePhoto event
        // arrives.
        ProfileManager.DelPhoto(currentPhotoInfo.Id);
    }

    private void OnDeletePhoto(BaseEvent evt)
    {
        ProfileManager.GetPhotoList(ProfileManager.playerID);
    }

    private void ZanPhoto()
    {
        // Toggles praise: an already praised photo is unpraised, otherwise it is praised; local
        // state changes only when the matching event comes back.
        if (currentPhotoInfo.IsPraise)
        {
            ProfileManager.DelPraisePhoto(currentPhotoInfo.Id);
        }
        else
        {
            ProfileManager.PraisePhoto(currentPhotoInfo.Id);
        }
    }

    private void OnPraisePhoto(BaseEvent evt)
    {
        string id = (string)evt.EventObj;

        // Replies for a photo that is no longer enlarged are ignored, since only the enlarged view
        // shows counts.
        if (id == currentPhotoInfo.Id)
        {
            currentPhotoInfo.IsPraise = true;

            currentPhotoInfo.LaudNum += 1;

            zanBtn.transform.FindChild("Image").GetComponent<Image>().color = zanColor;

            zanTxt.text = currentPhotoInfo.LaudNum.ToString();

            zanTxt.color = zanColor;
        }
    }

    private void OnUnPraisePhoto(BaseEvent evt)
    {
        string id = (string)evt.EventObj;

        if (id == currentPhotoInfo.Id)
        {
            currentPhotoInfo.IsPraise = false;

            zanBtn.transform.FindChild("Image").GetComponent<Image>().color = Color.white;

            // The count is lowered only while positive, so it never goes below zero; at zero the
            // text is left unchanged.
            if (currentPhotoInfo.LaudNum > 0)
            {
                currentPhotoInfo.LaudNum -= 1;

                zanTxt.text = currentPhotoInfo.LaudNum.ToString();

            }

            zanTxt.color =Color.white;
        }
    }

    /// <summary>
    /// Clears the old thumbnails, then either shows the empty state for a null payload or builds
    /// one thumbnail per photo and enlarges the first.
    /// </summary>
    private void OnGetPhotoList(BaseEvent evt)
    {
        ResetList();
        // A null payload means no photos: the big view stays hidden, and only the owner sees the
        // add slot.
        if (evt.EventObj == null)
        {
            addPhotoItem.gameObject.SetActive(true);
            addPhotoItem.transform.SetParent(Photos, false);

            bigPicObj.gameObject.SetActive(false);

            if (_isMine)
            {
                addPhotoItem.gameObject.SetActive(true);
                addPhotoItem.transform.SetParent(Photos, false);
            }
            else
            {
                addPhotoItem.gameObject.SetActive(false);
            }
            return;
        }

        bigPicObj.gameObject.SetActive(true);

        RetPhotoList rl = evt.EventObj as RetPhotoList;

        // Kept so SelectPhoto and the 30-photo limit in UploadPhoto read the latest list.
        list = rl.Data;

        Debug.Log("photo list:" + list.Count);

        allNumTxt.text = "/" + list.Count;

        // Owners get one extra slot for the add button.
        int wI = list.Count;

        if (_isMine)
        {
            wI = list.Count + 1;
        }

        // Sizes the container at 145 per slot; for example, 4 photos viewed by the owner give 5
        // slots and 725.
        UIUtil.SetSize(Photos.GetComponent<RectTransform>(), 50, wI * 145);

        for (int i = 0; i < list.Count; ++i)
        {
            // Reuses the pooled slot for this index when there is one; otherwise it clones the
            // template and registers the clone under the same name.
            GameObject item = PoolManager.GetGameObject(PHOTO_ITEM_NAME + i);

            if (item == null)
            {
                item = GameObject.Instantiate(photoItem);
                item.name = PHOTO_ITEM_NAME + i;
                item.SetActive(true);
                PoolManager.AddGameObject(item.name, item);
            }

            itemList.Add(item);
            item.transform.SetParent(Photos, false);

            // Each slot gets a PhotoItem from the class pool, which binds the click, the state
            // badges and the thumbnail load to it.
            PhotoItem itemCls = PoolManager.GetClassInstance<PhotoItem>();

            itemCls.Setup(item.transform, list[i], i);

            itemClsList.Add(itemCls);
        }

        // The first photo is enlarged by default.
        SelectPhoto(0);

        // The add slot is re-parented after the thumbnails, so it ends up as the last child.
        if (_isMine)
        {
            addPhotoItem.gameObject.SetActive(true);
            addPhotoItem.transform.SetParent(Photos, false);

            deleteBtn.gameObject.SetActive(true);

        }
        else
        {
            jubaoBtn.gameObject.SetActive(true);

        }
    }

    /// <summary>
    /// 选择第几张照片显示
    /// </summary>
    /// <param name="index"></param>
    private void SelectPhoto(int index)
    {
        // Stops scrolling and resets the image to y 0 before the next image loads.
        autoRollImg.Clear();

        foreach (var item in itemClsList)
        {
            item.Selected = false;
        }
        // Every selection frame is cleared first, so only the chosen thumbnail shows one.
        if (itemClsList.Count > 0)
        {
            itemClsList[index].Selected = true;
        }

        // The count is one-based: index 0 shows 1, next to the "/count" text set in
        // OnGetPhotoList.
        currentNumTxt.text = (index + 1).ToString();

        RetPhotoList.PhotoInfo info = list[index];

        currentPhotoInfo = info;

        lookTxt.text = StringUtil.NumToKString(info.ShowNum);

        zanTxt.text = StringUtil.NumToKString(info.LaudNum);

        // State 0 shows the verify overlay, 2 the error overlay and 1 the normal overlay with
        // counts; any other value shows none of them.
        verifyImg.gameObject.SetActive(info.State == 0);

        errorImg.gameObject.SetActive(info.State == 2);

        normalImg.gameObject.SetActive(info.State == 1);

        // Only state 1 is drawn at full brightness; every other state is dimmed to half.
        if (info.State == 1)
        {
            bigPic.color = new Color(1f,1f,1f);
        }
        else
        {
            bigPic.color = new Color(0.5f,0.5f,0.5f);
        }

        if (info.IsPraise)
        {
            zanBtn.transform.FindChild("Image").GetComponent<Image>().color = zanColor;
            zanTxt.color = zanColor;
        }
        else
        {
            zanBtn.transform.FindChild("Image").GetComponent<Image>().color = Color.white;
            zanTxt.color = Color.white;
        }

        // Reports a view each time a photo is selected, including the default first one.
        ProfileManager.LookOverPhoto(info.Id);

        // Debug builds load a fixed image; otherwise the URL is PhotoCndUrl followed by the
        // photo's UploadUrl, and OnNewResLoadComplete receives the result.
        if (Global.IsDebug)
        {
            LoaderManager.Load("http://203.0.113.10/img/3.jpg", EnumResouceType.WWW, OnNewResLoadComplete);
        }
        else
        {
            LoaderManager.Load(Initiator.instance.PhotoCndUrl + info.UploadUrl, EnumResouceType.WWW, OnNewResLoadComplete);
        }
    }



    /// <summary>
    /// Raised by PhotoItem.ShowBigPic, which sends the thumbnail index.
    /// </summary>
    private void OnShowBigPic(BaseEvent evt)
    {
        int index = (int)evt.EventObj;

        SelectPhoto(index);
    }


    /// <summary>
    /// Scales the image to a fixed width of 642 and keeps its aspect ratio; for example, a
    /// 1000x1500 texture gives a height of 963, which AutoRollImg then scrolls because it exceeds
    /// 495.
    /// </summary>
    private void OnNewResLoadComplete(object content)
    {
        WWW _www = content as WWW;

        bigPic.texture = _www.texture;

        float w = 642f;

        float h = (642f / _www.texture.width) * _www.texture.height;

        UIUtil.SetSize(bigPic.GetComponent<RectTransform>(), w, h);

        autoRollImg.Show(h);
    }


    /// <summary>
    /// Opens the report module for the enlarged photo with Category 1 and the profile owner's name.
    /// </summary>
    private void JubaoHandler()
    {
        JubalInfo jubalInfo = new JubalInfo();

        jubalInfo.Category = 1;

        jubalInfo.Name = ProfileManager.playerName;

        jubalInfo.pid = currentPhotoInfo.Id;

        ModuleManager.Show(ModuleType.JUBAO_PANEL, jubalInfo);
    }

    /// <summary>
    /// Removes every listener added in Show and empties the list; Destroy also goes through here.
    /// </summary>
    public void Hide()
    {
        if (list != null)
            list.Clear();

        mainTran.gameObject.SetActive(false);

        ProfileManager.RemoveEventListener("getPhotoList", OnGetPhotoList);

        ProfileManager.RemoveEventListener("deletePhoto", OnDeletePhoto);

        ProfileManager.RemoveEventListener("praisePhoto", OnPraisePhoto);

        ProfileManager.RemoveEventListener("unPraisePhoto", OnUnPraisePhoto);

        PhotoSelecManager.RemoveEventListener("uploadSuccess", OnUploadSucess);

        PhotoSelecManager.RemoveEventListener("showBigPic", OnShowBigPic);

        ResetList();
    }

    /// <summary>
    /// Hides both action buttons, returns each thumbnail GameObject to the pool under its name,
    /// lets each PhotoItem unregister its thumbnail callbacks, then clears the children of Photos.
    /// </summary>
    private void ResetList()
    {
        deleteBtn.gameObject.SetActive(false);

        jubaoBtn.gameObject.SetActive(false);

        foreach (var item in itemList)
        {
            PoolManager.AddGameObject(item.name, item);
        }

        itemList.Clear();

        foreach (var item in itemClsList)
        {
            item.Hide();
        }
        itemClsList.Clear();

        UIUtil.RemoveAllChildren(Photos,false);
    }

    public void Destroy()
    {
        Hide();
    }
}

/// <summary>
/// Controls one thumbnail slot: wires its click, shows the state badge, loads the thumbnail and
/// tracks whether it is selected.
/// </summary>
public class PhotoItem
{
    /// <summary>
    /// Names for the State values that this file compares as 0, 1 and 2.
    /// </summary>
    public enum ENUM_PHOTO_STATE { AUTHING = 0, AUTHED = 1, AUTH_FAILED = 2 }

    private RetPhotoList.PhotoInfo info;

    private int index;

    private RawImage pic;

    private Image verifyImg;

    private Image errorImg;

    private Image normalImg;

    private Image selectImg;

    private bool _selected = false;

    public void Setup(Transform tran, RetPhotoList.PhotoInfo info,int n)
    {

        // Listeners are removed first because pooled slots are reused and would otherwise keep
        // callbacks from earlier setups.
        tran.GetComponent<Button>().onClick.RemoveAllListeners();
        tran.GetComponent<Button>().onClick.AddListener(ShowBigPic);

        index = n;
        this.info = info;

        pic = tran.FindChild("Image").GetComponent<RawImage>();

        verifyImg = tran.FindChild("verify").GetComponent<Image>();

        errorImg = tran.FindChild("error").GetComponent<Image>();

        normalImg = tran.FindChild("normal").GetComponent<Image>();

        selectImg = tran.FindChild("selectImg").GetComponent<Image>();
        // A new setup starts unselected; PhotoPanel.SelectPhoto then marks one slot.
        selectImg.gameObject.SetActive(false);

        verifyImg.gameObject.SetActive(info.State == 0);

        errorImg.gameObject.SetActive(info.State == 2);

        normalImg.gameObject.SetActive(info.State == 1);

        if (Global.IsDebug)
        {
            LoaderManager.Load("http://203.0.113.10/img/1.jpg", EnumResouceType.WWW, OnNewResLoadComplete, OnNewResLoadError);
        }
        else
        {

            Debug.Log("photocdn:"+Initiator.instance.PhotoCndUrl + info.Thumb198);

            LoaderManager.Load(Initiator.instance.PhotoCndUrl + info.Thumb198, EnumResouceType.WWW, OnNewResLoadComplete, OnNewResLoadError);
        }

        // As in the big view, only state 1 is shown at full brightness.
        if (info.State==1)
        {
            pic.color = new Color(1f, 1f, 1f);
        }
        else
        {
            pic.color = new Color(0.5f, 0.5f, 0.5f);
        }

    }

    /// <summary>
    /// The setter also toggles the selection frame, so Setup must have run first.
    /// </summary>
    public bool Selected
    {
        get
        {
            return _selected;
        }
        set
        {
            _selected = value;

            selectImg.gameObject.SetActive(_selected);
        }
    }

    private void ShowBigPic()
    {
        // Sends the stored index, not the photo Id, which PhotoPanel uses to index its list.
        PhotoSelecManager.Dispatcher.DispatchEvent("showBigPic", index);
    }

    private void OnNewResLoadComplete(object content)
    {
        Debug.Log("OnNewResLoadComplete..........");
        WWW _www = content as WWW;

        pic.texture = _www.texture;
    }

    private void OnNewResLoadError(string str)
    {

    }

    /// <summary>
    /// Unregisters both load callbacks for this slot's thumbnail URL.
    /// </summary>
    public void Hide()
    {
        LoaderManager.Unload(Initiator.instance.PhotoCndUrl + info.Thumb198, OnNewResLoadComplete, OnNewResLoadError);
    }
}

/// <summary>
/// Moves its object between y 0 and H - MaxH and back, but only when the image height H exceeds the
/// visible height MaxH.
/// </summary>
public class AutoRollImg : MonoBehaviour
{
    /// <summary>
    /// Visible height; images no taller than this never move.
    /// </summary>
    private float MaxH = 495;

    /// <summary>
    /// Added to y every frame, with no frame-time scaling.
    /// </summary>
    private float speed = 0.1f;


    private float H;

    private bool isOK = false;

    private int dir = 0;

    void Awake()
    {

    }

    void Update()
    {
        if (!isOK)
            return;
        if (H <=MaxH)
            return;
        // Moves by dir times speed each frame: dir 1 goes up, -1 goes down.
        transform.localPosition = new Vector3(transform.localPosition.x,transform.localPosition.y+dir*speed,transform.localPosition.z);

        // Turns back once the distance travelled reaches the overflow; for example, H 963 gives
        // 468, about 4680 frames at 0.1, and the return skips the downward check in that frame.
        if (dir == 1)
        {
            if (Mathf.Abs(transform.localPosition.y) >= Mathf.Abs(H - MaxH))
            {
                dir = -dir;
                return;
            }
        }
        if (dir == -1)
        {
            // Turns upward again once the image is within 1 unit of its start.
            if (transform.localPosition.y <= 1)
            {
                dir = -dir;
            }
        }
    }

    /// <summary>
    /// Starts moving upward from y 0, where Clear leaves the image.
    /// </summary>
    public void Show( float height)
    {
        H = height;

        dir = 1;

        isOK = true;
    }

    /// <summary>
    /// Stops the movement and puts y back at 0, keeping x and z.
    /// </summary>
    public void Clear()
    {
        isOK = false;
        transform.localPosition = new Vector3(transform.localPosition.x,0,transform.localPosition.z);
    }
}
