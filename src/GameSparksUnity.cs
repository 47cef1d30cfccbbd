/*
 * When the scene starts, attaches the GameSparks default platform component to this same game
 * object.
 */
using UnityEngine;
public class GameSparksUnity : MonoBehaviour
{
	public GameSparksSettings settings;
	void Start()
	{
		gameObject.AddComponent<GameSparks.Platforms.DefaultPlatform>();
	}
}
