/*
 * Lists the player's photos in a scrolling grid, lets one be chosen as the head icon, and opens
 * the photo upload panel. Show registers listeners and requests the list. Each photo-list response
 * rebuilds the grid from pooled item objects, and a showBigPic event selects a photo by its index.
 * Only an approved photo is sent to ProfileManager.SetIcon; once the icon is set, the panel is
 * closed through the dispatcher and an account update is broadcast. Hide removes the listeners and
 * returns the items to the pool.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using usercmd;


public class HeadIconView
{
    Transform Photos;
    private Transform mainTran;
    private GameObject photoItem;
    private Button addPhotoItem;
    
    private List<GameObject> itemList = new List<GameObject>();
    private List<PhotoItem> itemClsList = new List<PhotoItem>();

    private List<RetPhotoList.PhotoInfo> list;
    private RetPhotoList.PhotoInfo currentPhotoInfo;

    private EventDispatcher _dispatcher;

    public HeadIconView(Transform tran)
    {
        mainTran = tran;
        photoItem = mainTran.FindChild("Scroll View/Viewport/photoItem").gameObject;
        Photos = mainTran.FindChild("Scroll View/Viewport/Content");
        addPhotoItem = mainTran.FindChild("Scroll View/Viewport/addPhotoItem").GetComponent<Button>();
        // The template stays hidden; the visible tiles are active instances of it.
        photoItem.SetActive(false);
    }

    public void Show(EventDispatcher dispatcher)
    {
        _dispatcher = dispatcher;

        PhotoSelecManager.AddEventListener("uploadSuccess", OnUploadSucess);
        PhotoSelecManager.AddEventListener("showBigPic", OnShowBigPic);

        ProfileManager.AddEventListener("setIconSuccess", OnSetIcon);
        ProfileManager.AddEventListener("getPhotoList", OnGetPhotoList);

        ProfileManager.GetPhotoList(LoginManager.playerId);

        addPhotoItem.onClick.AddListener(UploadPhoto);
    }


    private void UploadPhoto()
    {
        ModuleManager.Show(ModuleType.SELECT_PHOTO_PANEL);
    }


    //上传照片成功刷新我的照片
    private void OnUploadSucess(BaseEvent evt)
    {
        // Refetches the list so the new photo appears; OnGetPhotoList then rebuilds the grid.
        ProfileManager.GetPhotoList(ProfileManager.playerID);
    }


    private void OnShowBigPic(BaseEvent evt)
    {
        int index = (int)evt.EventObj;
        SelectPhoto(index);
    }


    private void SelectPhoto(int index)
    {
        foreach (var photoItem in itemClsList)
        {
            photoItem.Selected = false;
        }

        if (itemClsList.Count > 0)
        {
            itemClsList[index].Selected = true;
        }

        // index is a position in both itemClsList and list, which OnGetPhotoList fills in the same
        // order.
        RetPhotoList.PhotoInfo info = list[index];
        currentPhotoInfo = info;
        // A photo in any other state only gets the message, and the icon is left unchanged.
        if (info.State == (uint)PhotoItem.ENUM_PHOTO_STATE.AUTHED)
        {
            ProfileManager.SetIcon(0, currentPhotoInfo.Id, currentPhotoInfo.Thumb198);
        }
        else
        {
            PopManager.ShowSimpleItem("只有通过审核的照片才可设置成头像", POP_TYPE.SOLID, 1.5f);
        }
    }


    private void OnSetIcon(BaseEvent evt)
    {
        //操作成功则关闭自己
        _dispatcher.DispatchEvent(AccountSelectHeadIconPanel.CloseAccountSelectHeadIconPanel);
        LoginManager.DispatchEvent("UpdateAccount", null);
    }


    private void OnGetPhotoList(BaseEvent evt)
    {
        ResetList();

        if (evt.EventObj == null)
        {
            addPhotoItem.gameObject.SetActive(true);
            addPhotoItem.transform.SetParent(Photos, false);
            return;
        }

        RetPhotoList event_info = evt.EventObj as RetPhotoList;
        list = event_info.Data;
        
        // Counts one extra tile for the add button, five tiles per row and 160 per row: 7 photos
        // give 8 tiles, ceil(1.6) = 2 rows, height 320.
        int num = list.Count + 1;
        int col = (int)Mathf.Ceil(num / 5f);
        UIUtil.SetSize(Photos.GetComponent<RectTransform>(), 50, col * 160);
        
        for (int i = 0; i < list.Count; i++)
        {
            // Pool keys go by position, so the object named photoItem_3 is reused for whichever
            // photo is fourth.
            GameObject item = PoolManager.GetGameObject("photoItem_" + i);
            if (item == null)
            {
                item = GameObject.Instantiate(photoItem) as GameObject;
                item.name = "photoItem_" + i;
                item.SetActive(true);
                PoolManager.AddGameObject(item.name, item);
            }
            itemList.Add(item);
            item.transform.SetParent(Photos, false);
            PhotoItem itemcls = PoolManager.GetClassInstance<PhotoItem>();
            itemcls.Setup(item.transform, list[i], i);
            itemClsList.Add(itemcls);
        }
        // Re-parenting after the loop puts the add button last among Content's children, after
        // every photo.
        addPhotoItem.gameObject.SetActive(true);
        addPhotoItem.transform.SetParent(Photos, false);
    }


    private void ResetList()
    {
        // Returns each tile to the pool under its name and hides each PhotoItem, so the next list
        // can reuse them.
        foreach (var item in itemList)
        {
            PoolManager.AddGameObject(item.name, item);
        }
        itemList.Clear();
        foreach (var itemcls in itemClsList)
        {
            itemcls.Hide();
        }
        itemClsList.Clear();
        UIUtil.RemoveAllChildren(Photos, false);
    }


    public void Hide()
    {
        if (list != null)
        {
            list.Clear();
        }
        mainTran.gameObject.SetActive(false);

        ProfileManager.RemoveEventListener("getPhotoList", OnGetPhotoList);
        ProfileManager.RemoveEventListener("setIconSuccess", OnSetIcon);
        
        PhotoSelecManager.RemoveEventListener("showBigPic", OnShowBigPic);
        PhotoSelecManager.RemoveEventListener("uploadSuccess", OnUploadSucess);

        ResetList();
    }

}
