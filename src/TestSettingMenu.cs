/*
 * Opens the settings menu at start and again each time S is pressed.
 */
using UnityEngine;

public class TestSettingMenu : MonoBehaviour 
{

	// Use this for initialization
	void Start() 
	{
		Menu.ShowSettingsMenu();
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(Input.GetKeyDown(KeyCode.S))
			Menu.ShowSettingsMenu();
	}
}
