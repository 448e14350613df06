/*
 * A horizontal swipe carousel showing every level of one vehicle family. Show(id) looks the family
 * up in VehicleConfig.vehicleMap and sorts it by lv. It then builds one page dot per entry and
 * gives entries to up to seven ShowerAvatar cards. While dragging, the scroll follows the pointer
 * and the current card and its neighbour are restyled in proportion to the drag distance. When the
 * drag ends, the index moves one step in the swipe direction and is clamped to the list. The
 * scroll is then tweened to -450 × index. onInitScrollRect runs when the tween completes and again
 * from a 0.35s timeout, and it commits the selection, dot and card styles. Hide cancels that
 * timeout and notifies VehiclePanel.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class VehicleShower : MonoBehaviour,IDragHandler,IBeginDragHandler,IEndDragHandler
{
    //startPoint
    private Vector3 startDragPoint;
    private Vector3 endDragPoint;
    private ShowerAvatar currentAvatar;
    private List<ShowerAvatar> showerAvatarList;
    private List<int> showerAvatarIndexList;
    private Toggle dot;
    private List<Toggle> dotList;

    private List<VehicleDef> vehicleDefList;
    private int currentVehicleIndex;
    private VehicleDef currentVehicleDef;
    private Button closeBtn;
    private Vector3 scrollInitPostion;
    private GameObject scroll;
    private bool isLeftScroll;
    private bool isRightScroll;
    private DG.Tweening.Tweener tweener;
    private RectTransform scrollRectTransform;
    private int currentVehicleId;

    /// <summary>
    /// Awake expects exactly this many children, named Avatar1 to Avatar7, under ScrollMask/Scroll.
    /// </summary>
    private readonly int maxVehicle = 7;

    void Awake()
    {
        scrollInitPostion = Vector3.zero;
        showerAvatarList = new List<ShowerAvatar>();
        showerAvatarIndexList = new List<int>();
        scroll = this.transform.FindChild("ScrollMask/Scroll").gameObject;
        scrollRectTransform = scroll.GetComponent<RectTransform>();
        for (int i = 0; i < maxVehicle; i++)
        {
            var avatar = scroll.transform.FindChild("Avatar" + (i+1)).gameObject;
            var showerAvatar = avatar.AddComponent<ShowerAvatar>();
            showerAvatarList.Add(showerAvatar);
        }
        dotList = new List<Toggle>();
        // Dot1 is the template that Show clones when a family needs more dots.
        dot = this.transform.FindChild("DotGroup/Dot1").GetComponent<Toggle>();
        dot.interactable = false;
        dotList.Add(dot);
        closeBtn = this.transform.FindChild("CloseBtn").GetComponent<Button>();
    }

    //开始拖拽
    private bool iSCanDrag = true;
    public void OnBeginDrag(PointerEventData eventData)
    {
        // pressPosition is where the press started, so offsets are measured from the original
        // touch and not from the last drag event.
        startDragPoint = eventData.pressPosition;
        scrollInitPostion = scroll.transform.position;
    }

    //过程中执行
    public void OnDrag(PointerEventData eventData)
    {
        var destPoint = eventData.position;
        var offset = destPoint.x - startDragPoint.x;
        // The scale is 450 pixels for a full step. Example: 225px gives rate 0.5. Larger drags
        // give a rate above 1, which the Slerp and Lerp in ShowerAvatar clamp.
        var rate = Mathf.Abs(offset / 450f);
        scroll.transform.position = scrollInitPostion + new Vector3(offset/100, 0, 0);
        // The flags are only set here and cleared at drag end, so reversing direction mid-drag can
        // leave both set.
        if (offset > 0)
        {
            isRightScroll = true;
        }
        else if (offset < 0)
        {
            isLeftScroll = true;
        }
        // A left swipe (negative offset) grows the next card, index + 1. A right swipe grows the
        // previous card, index - 1.
        for (int i = 0; i < showerAvatarList.Count; i++)
        {
            var showerAvatar = showerAvatarList[i];
            if (showerAvatar.index == currentVehicleIndex)
            {
                showerAvatar.TweenSmall(rate);
            }
            else if (isLeftScroll && showerAvatar.index == currentVehicleIndex + 1)
            {
                showerAvatar.TweenBig(rate);
            }
            else if (isRightScroll && showerAvatar.index == currentVehicleIndex - 1)
            {
                showerAvatar.TweenBig(rate);
            }
        }
    }

    //结束拖拽
    public void OnEndDrag(PointerEventData eventData)
    {
        var destPoint = eventData.position;
        var offset = destPoint.x - startDragPoint.x;
        // The flags are rebuilt from the final offset alone, whatever happened during the drag.
        isLeftScroll = false;
        isRightScroll = false;
        if (offset > 0)
        {
            currentVehicleIndex--;
            isRightScroll = true;
        }
        else if (offset < 0)
        {
            currentVehicleIndex++;
            isLeftScroll = true;
        }
        // Example: with 3 entries at index 2, a left swipe gives 3 ≥ 3, so the index goes back to
        // 2 and Reset snaps the scroll and cards back.
        if (currentVehicleIndex >= vehicleDefList.Count)
        {
            isLeftScroll = false;
            currentVehicleIndex--;
            Reset();
            return;
        }
        if (currentVehicleIndex < 0)
        {
            isRightScroll = false;
            currentVehicleIndex++;
            Reset();
            return;
        }
        // An offset of 0, such as a tap, changes nothing.
        if (offset != 0)
        {
            // Each entry is 450 units apart. Example: index 2 gives -900.
            defaultTweenOffset = -450 * currentVehicleIndex;
            iSCanDrag = false;
            tweener = scrollRectTransform.DOLocalMoveX(defaultTweenOffset, 0.3f);
            tweener.OnComplete(onInitScrollRect);
            // This fallback runs the same finalizer shortly after the 0.3s tween. When both fire,
            // the second call repeats the same assignments.
            SetTimeout.Start(InitScrollRect, 0.35f, true);
            // The new current card animates to full size, and the card it replaced animates to
            // small.
            for (int i = 0; i < showerAvatarList.Count; i++)
            {
                var showerAvatar = showerAvatarList[i];
                if (showerAvatar.index == currentVehicleIndex)
                {
                    showerAvatar.TweenBig(1, 0.3f);
                }
                else if (isLeftScroll && showerAvatar.index == currentVehicleIndex + 1)
                {
                    showerAvatar.TweenSmall(1, 0.3f);
                }
                else if (isRightScroll && showerAvatar.index == currentVehicleIndex - 1)
                {
                    showerAvatar.TweenSmall(1, 0.3f);
                }
            }
        }
    }

    /// <summary>
    /// Restores the position captured at drag start. It snaps the current card selected and
    /// unselects the neighbour in whichever direction flag is still set.
    /// </summary>
    void Reset()
    {
        scroll.transform.position = scrollInitPostion;
        for (int i = 0; i < showerAvatarList.Count; i++)
        {
            var showerAvatar = showerAvatarList[i];
            if (showerAvatar.index == currentVehicleIndex)
            {
                showerAvatar.Select();
            }
            else if (isLeftScroll && showerAvatar.index == currentVehicleIndex + 1)
            {
                showerAvatar.UnSelect();
            }
            else if (isRightScroll && showerAvatar.index == currentVehicleIndex - 1)
            {
                showerAvatar.UnSelect();
            }
        }
    }

    void InitScrollRect()
    {
        onInitScrollRect();
    }

    /// <summary>
    /// Commits the state for currentVehicleIndex: it sets the def, turns on that index's dot and
    /// restyles every card by comparing its index.
    /// </summary>
    void onInitScrollRect()
    {
        currentVehicleDef = vehicleDefList[currentVehicleIndex];
        iSCanDrag = true;
        currentAvatar = showerAvatarList[1];
        var dot = dotList[currentVehicleIndex];
        dot.isOn = true;
        for (int i = 0; i < showerAvatarList.Count; i++)
        {
            var showerAvatar = showerAvatarList[i];
            if (showerAvatar.index == currentVehicleIndex)
            {
                showerAvatar.Select();
            }
            else
            {
                showerAvatar.UnSelect();
            }
        }
    }

    /// <summary>
    /// This starting value is replaced in OnEndDrag before it is ever used.
    /// </summary>
    private float defaultTweenOffset = 450;

    public void Show(int id)
    {
        this.gameObject.SetActive(true);
        closeBtn.onClick.AddListener(onClose);
        // Showing the same id again skips the rebuild and keeps the previous index and scroll
        // position.
        if (currentVehicleId != id)
        {
            currentVehicleId = id;
            scrollInitPostion = Vector3.zero;
            vehicleDefList = VehicleConfig.vehicleMap[id];
            // Sorts the list held in VehicleConfig in place by ascending lv, so index 0 is the
            // lowest level.
            vehicleDefList.Sort(delegate(VehicleDef x, VehicleDef y) {
                return x.lv.CompareTo(y.lv);
            });
            var dotCount = dotList.Count;
            // Clones Dot1 until there is one dot per entry. Example: 4 entries with 1 dot gives 3
            // clones. Dots are never removed; the extras are hidden below.
            for (int i = dotCount; i < vehicleDefList.Count; i++)
            {
                var dotObj = MonoBehaviour.Instantiate(dot.gameObject);
                dotObj.transform.SetParent(dot.transform.parent);
                dotObj.transform.localScale = Vector3.one;
                var toggle = dotObj.GetComponent<Toggle>();
                dotList.Add(toggle);
            }

            for (int i = 0; i < vehicleDefList.Count; i++)
            {
                var dot = dotList[i];
                dot.gameObject.SetActive(true);
                dot.isOn = false;
            }

            for (int i = vehicleDefList.Count; i < dotList.Count; i++)
            {
                var dot = dotList[i];
                dot.gameObject.SetActive(false);
            }

            currentVehicleIndex = 0;
            currentVehicleDef = vehicleDefList[currentVehicleIndex];
            currentAvatar = showerAvatarList[1];
            // This runs before the cards get their indices in the loop below, and that loop
            // applies the selection styling again.
            onInitScrollRect();
            for (int i = 0; i < showerAvatarList.Count; i++)
            {
                var showerAvatar = showerAvatarList[i];
                // Cards beyond the family size are hidden.
                if (i < vehicleDefList.Count)
                {
                    var vehicleDef = vehicleDefList[i];
                    showerAvatar.Show(vehicleDef);
                    showerAvatar.index = i;
                    if (showerAvatar.index == currentVehicleIndex)
                    {
                        showerAvatar.Select();
                    }
                    else
                    {
                        showerAvatar.UnSelect();
                    }
                }
                else
                {
                    showerAvatar.Hide();
                }
            }
            // Moves the scroll to the zero position set above when the family changed.
            scroll.transform.position = scrollInitPostion;
        }
    }

    void onClose()
    {
        Hide();
    }

    public void Hide()
    {
        this.gameObject.SetActive(false);
        // Cancels the pending fallback so the finalizer does not run after the panel is hidden.
        SetTimeout.Clear(InitScrollRect);
        closeBtn.onClick.RemoveListener(onClose);
        VehiclePanel.FireHideChildViewHandler(false);
    }
}
