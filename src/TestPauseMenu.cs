/*
 * Opens the paused menu, which pauses the game, at scene start.
 */
using UnityEngine;

public class TestPauseMenu : MonoBehaviour 
{

	// Use this for initialization
	void Start() 
	{
		Menu.ShowPausedMenu();
	}
}
