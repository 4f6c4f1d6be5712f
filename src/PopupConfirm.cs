using System;
using UnityEngine;
using Torronor;

/// <summary>
/// Message popup with OK and cancel buttons; the root stays active, only panel is shown or hidden.
/// </summary>
public class PopupConfirm : SingletonGame<PopupConfirm> {
	public GameObject panel;
	public UILabel txtTitle;
	public UILabel txtMessage;

	Action onOk;
	Action onCancel;

	public void Show(string title, string message, Action onOk){
		Show (title, message, onOk, null);
	}

	public void Show(string title, string message, Action onOk, Action onCancel){
		txtTitle.text = title;
		txtMessage.text = message;
		this.onOk = onOk;
		this.onCancel = onCancel;
		panel.SetActive (true);
	}

	public void ChangePivotText(UIWidget.Pivot pivot){
		txtMessage.pivot = pivot;
	}

	public void OnClickOk(){
		Close (onOk);
	}

	public void OnClickCancel(){
		Close (onCancel);
	}

	// Hides before running the action, so an action that shows the popup again keeps it open.
	void Close(Action action){
		panel.SetActive (false);
		onOk = null;
		onCancel = null;
		if (action != null) {
			action ();
		}
	}
}
