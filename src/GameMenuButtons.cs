/*
 * Turns a click, or a press of the set hotkey, into a scene action chosen by buttonType. Both
 * inputs end in the ButtonType overload, which returns early without a MenuManager and otherwise
 * stops the music before acting.
 */
using UnityEngine;
using ZenmerexGames;
using ZenmerexGames.Menus;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class GameMenuButtons : MonoBehaviour, IPointerClickHandler
{
    public ButtonType buttonType = ButtonType.MainMenu;
    public KeyCode hotkey = KeyCode.None;

    public void OnPointerClick(ButtonType buttonType)
    {
        if (MenuManager.instance == null)
            return;

        Singleton<AudioManager>.instance.StopMusic();

        switch (buttonType)
        {
			case ButtonType.MainMenu:
			MenuManager.instance.CloseAllMenus();
			
			Singleton<LoadingScreen>.instance.Load(Singleton<GameData>.instance.mainMenuSceneName);
			break;
          
			case ButtonType.Replay:
			MenuManager.instance.CloseAllMenus();

			Singleton<LoadingScreen>.instance.Load(Singleton<GameData>.instance.gameSceneName);
			break;

			case ButtonType.NextLevel:
            // Unlike the other cases, menus stay open and no scene is loaded here.
            Singleton<LevelManager>.instance.StartNextMission();
			break;

            case ButtonType.Garage:
			MenuManager.instance.CloseAllMenus();

			// Set before loading the main menu scene; this flag is the only difference from the
			// MainMenu case.
			PlayerPrefs.SetInt("GoToGarage", 1);

			Singleton<LoadingScreen>.instance.Load(Singleton<GameData>.instance.mainMenuSceneName);
			break;

			default:
            break;
        }

    }
	public void OnPointerClick(PointerEventData eventData)
	{
		OnPointerClick(buttonType);
	}
	public enum ButtonType
    {
        MainMenu,
        Replay,
        NextLevel,
		Garage
    }
    public void Update()
    {
        if (Input.GetKeyDown(hotkey))
        {
            // Null can't convert to the enum, so this calls the PointerEventData overload, which
            // forwards the configured buttonType.
            OnPointerClick(null);
        }
    }
}
