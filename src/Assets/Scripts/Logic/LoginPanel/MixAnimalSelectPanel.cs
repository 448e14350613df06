/*
 * Asks the player to pick one of three animals, shown as sprites for a list of actor ids, with a
 * ten-tick countdown driven by TimeManager.OnTimer. A button sends SelectAnimal with slot 1, 2 or
 * 3. When the countdown reaches 0, the first-time layout sends a random pick from its first two
 * ids and the other layout sends 0. Every send path hides the panel, and OnHide and OnDestroy both
 * drop the timer handler.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 混合模式选择动物
/// </summary>
public class MixAnimalSelectPanel : AppModule
{
    private GameObject _bg;
    private int _leftTime;
    private Text _leftTimeText;
    private List<Image> _imgList;
    private List<uint> _idList;
    private bool _isFirst;
    protected override void OnInit()
    {
        base.OnInit();

        _imgList = new List<Image>();
        Button mapType0 = transform.FindChild("MapType0").GetComponent<Button>();
        Button mapType1 = transform.FindChild("MapType1").GetComponent<Button>();
        Button mapType2 = transform.FindChild("MapType2").GetComponent<Button>();
        _imgList.Add(mapType0.transform.FindChild("ImgAnimal").GetComponent<Image>());
        _imgList.Add(mapType1.transform.FindChild("ImgAnimal").GetComponent<Image>());
        _imgList.Add(mapType2.transform.FindChild("ImgAnimal").GetComponent<Image>());

        mapType0.onClick.AddListener(OnSelectTypeOne);
        mapType1.onClick.AddListener(OnSelectTypeTwo);
        mapType2.onClick.AddListener(OnSelectTypeThree);

        _bg = transform.FindChild("Bg").gameObject;
        _leftTimeText = transform.FindChild("TimeTxt").GetComponent<Text>();


    }
    protected override void OnShow()
    {
        base.OnShow();
        // Moves the panel to the end of its siblings so it draws over them.
        transform.SetSiblingIndex(99);
        if (data == null)
        {
            // With no data, the panel shows these fixed ids, sits 185 units higher and keeps its
            // background.
            _idList = new List<uint>() { 1, 1001, 1101 };

            ((RectTransform)transform).anchoredPosition = new Vector2(0, 185);
            _isFirst = true;
        }
        else
        {
            // data must be a List<uint> of at most three ids, one per image; any other type leaves
            // _idList null and the loop below throws.
            _idList = data as List<uint>;
            _bg.SetActive(false);
            ((RectTransform) transform).anchoredPosition= new Vector2(0, 0);
            _isFirst = false;
            
        }
        _leftTime = 10;
        _leftTimeText.text = "(" + _leftTime + "s)";
        // Removing the handler before adding it keeps a single subscription when the panel is
        // shown again.
        TimeManager.OnTimer -= OnSelectCountDown;
        TimeManager.OnTimer += OnSelectCountDown;

        int count = _idList.Count;
        for (int i = 0; i < count; i++)
        {
            string path = AssetPathUtil.GetModel("Actor/" + _idList[i]);
            _imgList[i].sprite = PoolManager.GetSprite(path);
        }
    }
    void OnSelectCountDown()
    {
        _leftTime--;
        _leftTimeText.text = "(" + _leftTime + "s)";
        if (_leftTime == 0)
        {
            TimeManager.OnTimer -= OnSelectCountDown;
            usercmd.MsgSelectAnimal animalInfo=new usercmd.MsgSelectAnimal();

            if (_isFirst)
            {
                uint id = _idList[0];
                // Random.Range with int bounds excludes the upper bound, so this yields 0 or 1: id
                // 1 or 1001 from the default list with even odds, and never the third id.
                if (UnityEngine.Random.Range(0, 2) == 1)
                {
                    id = _idList[1];
                }
                animalInfo.animalid = id;
            }
            else
            {
                animalInfo.animalid = 0;            
            }
            SocketManager.Send(usercmd.MsgTypeCmd.SelectAnimal,animalInfo);
            Hide();

        }
    }
    void OnSelectTypeOne()
    {
        usercmd.MsgSelectAnimal animalInfo = new usercmd.MsgSelectAnimal();
        // The button sends its slot number, not the id from _idList.
        animalInfo.animalid = 1;
        SocketManager.Send(usercmd.MsgTypeCmd.SelectAnimal, animalInfo);
        Hide();
    }
    void OnSelectTypeTwo()
    {
        usercmd.MsgSelectAnimal animalInfo = new usercmd.MsgSelectAnimal();
        animalInfo.animalid = 2;
        SocketManager.Send(usercmd.MsgTypeCmd.SelectAnimal, animalInfo);
        Hide();
    }
    void OnSelectTypeThree()
    {
        usercmd.MsgSelectAnimal animalInfo = new usercmd.MsgSelectAnimal();
        animalInfo.animalid = 3;
        SocketManager.Send(usercmd.MsgTypeCmd.SelectAnimal, animalInfo);
        Hide();
    }
    protected override void OnHide()
    {
        base.OnHide();
        TimeManager.OnTimer -= OnSelectCountDown;
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        TimeManager.OnTimer -= OnSelectCountDown;
    }
}
