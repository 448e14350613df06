/*
 * Remark-editing dialog. Open stores the relation user and shows the panel. Confirm checks the
 * typed text, sends it through FriendRemark, updates the local follow data, refreshes the current
 * page and hides the panel. The mask button also hides it.
 */
using UnityEngine;
using UnityEngine.UI;

public class DialogSetRemark : MonoBehaviour
{
    private InputField InputBox;
    private Button BtnConfirm;
    private Button BtnMask;

    private usercmd.RelationUser m_User;

    /// <summary>
    /// Children are found by name, so the prefab must have InputBox, SureBtn and MaskBtn with these
    /// components.
    /// </summary>
    void Awake()
    {
        InputBox = transform.FindChild("InputBox").GetComponent<InputField>();
        BtnConfirm = transform.FindChild("SureBtn").GetComponent<Button>();
        BtnConfirm.onClick.AddListener(ConfirmOnClick);
        BtnMask = transform.FindChild("MaskBtn").GetComponent<Button>();
        BtnMask.onClick.AddListener(Close);
    }

    private usercmd.RelationUser DATA;

    public void Open(usercmd.RelationUser _data)
    {
        DATA = _data;
        gameObject.SetActive(true);
    }

    public void Close()
    {
        gameObject.SetActive(false);
    }

    private void ConfirmOnClick()
    {
        // Length is checked before emptiness. The limit is 8 units from GetStringCharLength, so 4
        // wide chars or 8 narrow ones pass.
        if (GetStringCharLength(InputBox.text) > 8)
        {
            PopManager.ShowSimpleItem("备注名不能超过4个汉字或8个英文字符", POP_TYPE.IMPORTANT, 1.5f);
            return;
        }
        if (string.IsNullOrEmpty(InputBox.text))
        {
            return;
        }
        FriendRemark.Ins.RequestSet(DATA.Id, InputBox.text);
        // Passed by ref, so SetRemark may replace the DATA field itself.
        FriendFollowData.Ins.SetRemark(ref DATA, InputBox.text);
        FriendPageFollowData.Ins.MAINUI.RefreshCurrentPage();
        Close();
    }

    /// <summary>
    /// Counts 2 for each UTF-16 char above 255 and 1 for the rest, so "ab中文" gives 1+1+2+2 = 6.
    /// Null or empty gives 0.
    /// </summary>
    private int GetStringCharLength(string s)
    {
        if (string.IsNullOrEmpty(s))
            return 0;

        char[] chars = s.ToCharArray();
        int charslength = 0;

        foreach (char c in chars)
        {
            // 字符值大于255就认为是中文
            if (((int)c) > 255)
                charslength += 2;
            else
                charslength += 1;
        }

        return charslength;
    }
}
