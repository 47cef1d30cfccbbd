/*
 * Shows the assigned window at scene start so it can be tested alone.
 */
using UnityEngine;

public class TestMenu : MonoBehaviour 
{
	public WindowBase window;

	// Use this for initialization
	void Start () 
	{
		window.ShowWindow();
	}
}
