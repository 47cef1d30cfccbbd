/*
 * Opens the start menu at scene start so it can be tested alone.
 */
using UnityEngine;

public class TestStartMenu : MonoBehaviour {

	// Use this for initialization
	void Start()
	{
		Menu.ShowStartMenu();	
	}
}
