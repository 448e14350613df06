/*
 * Hosts a two-step registration flow as two child panels and swaps between them. Step one's next
 * handler receives the mobile number and whether a code was sent, and passes both to step two.
 * Step two's return handler goes back to step one, and either step's hide handler closes the whole
 * panel. Show always starts at step one.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class AccountRegistPanel:MonoBehaviour
{
	private RegistStepOnePanel _stepOnePanel;
	private RegistStepTwoPanel _stepTwoPanel;

	void Awake()
	{
		_stepOnePanel=transform.FindChild("StepOneContent").gameObject.AddComponent<RegistStepOnePanel>();
		_stepTwoPanel=transform.FindChild("StepTwoContent").gameObject.AddComponent<RegistStepTwoPanel>();
		
		_stepOnePanel.SetOnHideHandler(Hide);
		_stepOnePanel.SetNextStepHandler(ShowStepTwoPanel);
		_stepTwoPanel.SetOnHideHandler(Hide);
		_stepTwoPanel.SetOnReturnHandler(ShowStepOnePanel);
	}
	
	private void ShowStepTwoPanel(string mobileNum,bool isSucessSendVerifyCode)
	{
		_stepOnePanel.Hide();
		_stepTwoPanel.Show(mobileNum,isSucessSendVerifyCode);
	}
	private void ShowStepOnePanel()
	{
		_stepOnePanel.Show();
		_stepTwoPanel.Hide();
	}

	public void Show()
	{
		gameObject.SetActive(true);
		_stepOnePanel.Show();
		_stepTwoPanel.Hide();
	}
	public void Hide()
	{
		gameObject.SetActive(false);
		_stepOnePanel.Hide();
		_stepTwoPanel.Hide();
	}
}
