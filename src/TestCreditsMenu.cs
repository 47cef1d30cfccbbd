/*
 * Opens the credits menu at scene start so it can be tested alone.
 */
using UnityEngine;

public class TestCreditsMenu : MonoBehaviour 
{
	// Use this for initialization
	void Start() 
	{
		Menu.ShowCreditsMenu();	
	}
}
