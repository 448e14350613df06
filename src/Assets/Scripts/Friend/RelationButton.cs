/*
 * Wraps the relations button and a badge that shows a count. Clicking hides the badge and shows
 * the relation module.
 */
using UnityEngine;
using UnityEngine.UI;

public class RelationButton : MonoBehaviour
{
    public Button BtnRelation;
    public Image Remind;
    public Text TxtNum;
    void Awake()
    {
        BtnRelation = transform.GetComponent<Button>();
        BtnRelation.onClick.AddListener(OnClick);
        Remind = transform.Find("Remind").GetComponent<Image>();
        TxtNum = transform.Find("Remind/Num").GetComponent<Text>();
        ShowPoint(false);
    }

    public void ShowPoint(bool show, uint num = 0)
    {
        // A count of zero hides the badge whatever show says.
        if(num == 0)
        {
            show = false;
        }
        Remind.gameObject.SetActive(show);
        TxtNum.text = num.ToString();
    }

    public void OnClick()
    {
        ShowPoint(false);
        ModuleManager.Show(ModuleType.FRIEND_RELATION, null);
    }
}
