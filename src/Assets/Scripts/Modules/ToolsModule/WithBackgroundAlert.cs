/*
 * Alert variant from its own prefab; its Show hides AlertUI.Show, defaults to the two-button style
 * and returns the instance so callers can keep it.
 */
using System;

public class WithBackgroundAlert : AlertUI {

	public static new WithBackgroundAlert Show(string content, Action OnConfirm, EnumAlertStyle style = EnumAlertStyle.WithTwoButton, Action OnCancel = null, string confirmBtnName = "", string cancelBtnName = "")
	{
		WithBackgroundAlert alert = Create<WithBackgroundAlert>("WithBackgroundAlert");
		alert.SetData(content, OnConfirm, style, OnCancel, confirmBtnName, cancelBtnName);
		return alert;
	}
}
