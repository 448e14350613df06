/*
 * A panel showing VehicleConfig.vehicleDesc with a close button. Show binds the button and
 * activates the panel. Hide unbinds the button, deactivates the panel and notifies VehiclePanel
 * with false.
 */
using UnityEngine;
using UnityEngine.UI;

class Notice : MonoBehaviour
{
    private Button closeBtn;
    private Text txt;
    private Text titleTxt;
    private string TITLE_BEGIN = "<title>";
    private string TITLE_END = "</title>";

    void Awake()
    {
        txt = this.transform.FindChild("Mask/Text").GetComponent<Text>();
        titleTxt = this.transform.FindChild("TitleTxt").GetComponent<Text>();
        closeBtn = this.transform.FindChild("CloseBtn").GetComponent<Button>();
    }

    public void Show()
    {
        closeBtn.onClick.AddListener(onCloseHandler);
        this.gameObject.SetActive(true);
        txt.text = VehicleConfig.vehicleDesc;
    }

    public void Hide() {
        closeBtn.onClick.RemoveListener(onCloseHandler);
        this.gameObject.SetActive(false);
        // Passes false, the same value VehicleShower passes when it hides.
        VehiclePanel.FireHideChildViewHandler(false);
    }

    void onCloseHandler() {
        Hide();
    }
}
