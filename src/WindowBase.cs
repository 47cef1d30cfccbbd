/*
 * Base of the game's windows. A window is found by its object's name, shown or hidden, with
 * ShowWindow and hidden with HideWindow, which runs the close action given to ShowWindow. A window
 * with PauseGame set stops game time while it shows. The Escape key cancels only the window in
 * front, the one shown last among those still showing, once a frame. A window that nothing has
 * shown by its first frame starts hidden.
 */
using System;
using System.Linq;
using UnityEngine;

public class WindowBase : MonoBehaviour
{
	public bool PauseGame;

	static int shownCount;
	static int cancelFrame;

	Action closeAction;
	int showOrder;

	public static WindowBase GetWindow(string name)
	{
		return FindObjectsOfType<WindowBase>(true).FirstOrDefault(w => w.name == name);
	}

	protected virtual void Start()
	{
		if(showOrder == 0)
			gameObject.SetActive(false);
	}

	void Update()
	{
		if(Input.GetKeyDown(KeyCode.Escape) && cancelFrame != Time.frameCount
			&& FindObjectsOfType<WindowBase>().OrderBy(w => w.showOrder).Last() == this)
		{
			cancelFrame = Time.frameCount;
			onCancelWindow();
		}
	}

	public void ShowWindow(Action closeAction = null)
	{
		this.closeAction = closeAction;
		showOrder = ++shownCount;
		gameObject.SetActive(true);
		if(PauseGame)
			Time.timeScale = 0;
		onShow();
	}

	public void HideWindow(bool success)
	{
		if(!gameObject.activeSelf)
			return;
		onHide(success);
		gameObject.SetActive(false);
		if(PauseGame)
			Time.timeScale = 1;
		Action action = closeAction;
		closeAction = null;
		if(action != null)
			action();
	}

	protected virtual void onShow() { }

	protected virtual void onHide(bool success) { }

	protected virtual void onCancelWindow() { }
}
