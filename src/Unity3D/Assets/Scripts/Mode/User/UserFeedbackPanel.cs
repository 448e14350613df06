/*
 * Module with two tabs, Feedback and Contact, which OnInit adds as components onto child objects.
 * OnShow wires the listeners and turns the feedback toggle on. OnHide hides both views and removes
 * the close and event handlers. A static event lets the Feedback view close the panel after a
 * submit.
 */
using UnityEngine;
using UnityEngine.UI;

public class UserFeedbackPanel : AppModule
{
    public delegate void HideChildViewHandler();
    /// <summary>
    /// Static, so a view can close the panel without holding a reference; the panel is subscribed
    /// only between OnShow and OnHide.
    /// </summary>
    public static event HideChildViewHandler onHideChildViewHandler;

    public static void FireHideChildViewHandler()
    {
        // The null check covers the case where no panel is currently subscribed.
        if (onHideChildViewHandler != null)
        {
            onHideChildViewHandler();
        }
    }

    private Toggle feedBackBtn;
    private Toggle contactBtn;
    private Feedback feedBack;
    private Contact contact;
    private Button closeBtn;

    protected override void OnInit()
    {
        base.OnInit();
        feedBackBtn = transform.FindChild("ToggleGroup/FeedBack").GetComponent<Toggle>();
        contactBtn = transform.FindChild("ToggleGroup/Contact").GetComponent<Toggle>();
        feedBack = transform.FindChild("FeedBack").gameObject.AddComponent<Feedback>();
        contact = transform.FindChild("Contact").gameObject.AddComponent<Contact>();
        closeBtn = transform.FindChild("CloseBtn").GetComponent<Button>();
    }

    protected override void OnShow()
    {
        base.OnShow();
        closeBtn.onClick.AddListener(onClose);
        feedBackBtn.onValueChanged.AddListener(onShowFeedback);
        contactBtn.onValueChanged.AddListener(onShowContact);
        onHideChildViewHandler += UserFeedbackPanel_onHideChildViewHandler;
        // Turning the toggle on goes through onShowFeedback, so the feedback tab is the one shown
        // on open.
        feedBackBtn.isOn = true;
    }

    void UserFeedbackPanel_onHideChildViewHandler()
    {
        Destroy();
    }

    private void onShowContact(bool arg0)
    {
        if (arg0)
        {
            contact.Show();
        }
        else
        {
            contact.Hide();
        }
    }

    private void onShowFeedback(bool arg0)
    {
        if (arg0)
        {
            feedBack.Show();
        }
        else
        {
            feedBack.Hide();
        }
    }

    private void onClose()
    {
        Destroy();
    }

    protected override void OnHide()
    {
        base.OnHide();
        feedBack.Hide();
        contact.Hide();
        closeBtn.onClick.RemoveListener(onClose);
        onHideChildViewHandler -= UserFeedbackPanel_onHideChildViewHandler;
    }

    protected override void OnDestroy()
    {
        // OnHide runs first so the child views are hidden and the handlers removed before the base
        // teardown.
        OnHide();
        base.OnDestroy();
    }

}
