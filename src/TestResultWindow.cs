/*
 * Subscribes to OnReady before adding GameAccount, then shows the result window.
 */
using UnityEngine;

public class TestResultWindow : MonoBehaviour 
{
	void Start()
	{
		GameAccount.OnReady += delegate() {
			ResultWindow.Show();
		};

		gameObject.AddComponent<GameAccount>();
	}

	void Update()
	{

	}
}
