/*
 * Shows account status text and holds back a scene change until the game account is available.
 * Start subscribes to GameAccount's static progress and ready events, starts loading the target
 * scene with activation held back, and makes sure a GameAccount object exists. It then either
 * reacts to availability at once or disables the listed controls. onReady re-enables the controls
 * and, after a one-second fade to black, lets the preloaded scene activate. OnDestroy removes the
 * event handlers again.
 */
using GameSparks.Core;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameAccountLoader : MonoBehaviour
{
    public Text ProgressText;
    public Selectable[] EnableIfAvailable;
    public string SceneToLoadIfAvailable;

    AsyncOperation levelLoader;
    bool initialised = false;

    void Start()
    {
        GameAccount.OnProgress += onProgress;
        GameAccount.OnReady += onReady;
        if (!string.IsNullOrEmpty(SceneToLoadIfAvailable))
        {
            levelLoader = SceneManager.LoadSceneAsync(SceneToLoadIfAvailable);
            // The scene loads during the wait but cannot switch in until the fade callback in
            // onReady sets this back to true.
            levelLoader.allowSceneActivation = false;
        }
        
        account = FindObjectOfType<GameAccount>();
        if (account == null)
        {
            GameObject go = new GameObject("GameAccount");
            account = go.AddComponent<GameAccount>();
        }
        onProgress(GameAccount.State);

        if (GameAccount.Available)
        {
            onReady();
        }
        else
        {
            foreach (Selectable s in EnableIfAvailable)
            {
                s.interactable = false;
            }

        }
    }
    GameAccount account;

    void OnDestroy()
    {
        GameAccount.OnProgress -= onProgress;
        GameAccount.OnReady -= onReady;
    }

    void onProgress(string message)
    {
        if (ProgressText != null)
        {
            ProgressText.text = message;
        }
    }

    void onReady()
    {
        // onReady can run from Start and from the OnReady event, so this flag makes the enabling
        // and the fade happen once.
        if (!initialised)
        {
            initialised = true;
            foreach(Selectable s in EnableIfAvailable)
            {
                s.interactable = true;
            }

            if (!string.IsNullOrEmpty(SceneToLoadIfAvailable))
            {
                
                ScreenFade.StartFade(Color.clear, Color.black, 1, 0, () =>
                {
                    levelLoader.allowSceneActivation = true;
                });
            }
        }
    }
}
