/*
 * Base of the game's components that follow the player's UFPS event handler. OnEnable finds the
 * handler and, when register is set, registers the object so that its OnStart_X and OnStop_X
 * methods are called; disabling unregisters it.
 */
using UnityEngine;

public class UFPSBehaviour : MonoBehaviour
{
	protected bool register;
	protected vp_FPPlayerEventHandler eventHandler;

	public virtual void OnEnable()
	{
		eventHandler = RunningGame.EventHandler;
		if(register && eventHandler)
			eventHandler.Register(this);
	}

	public virtual void OnDisable()
	{
		if(register && eventHandler)
			eventHandler.Unregister(this);
	}
}
