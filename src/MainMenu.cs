/*
 * Handles the main menu buttons: starting a new game, continuing from a saved scene, opening
 * options and quitting.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenu : MonoBehaviour
{
    public GameObject mainMenu;
    public GameObject optionsMenu;
    // Start is called before the first frame update
    void Start()
    {
        
    }
    public void PlayButton()
    {
        SceneManager.LoadScene("Intro_Video_Scene");
    }
    public void ContinueButton()
    {
        // GetInt returns 0 for a missing key, so with no save the button does nothing; otherwise
        // SavedScene is loaded by build index.
        if (PlayerPrefs.GetInt("LoadSaved") == 1)
        {
            SceneManager.LoadScene(PlayerPrefs.GetInt("SavedScene"));
        } else
        {
            return;
        }
    }
    public void OptionsButton()
    {
        mainMenu.SetActive(false);
        optionsMenu.SetActive(true);
        Debug.Log("Options");
    }
    public void ExitButton()
    {
        Debug.Log("Exit");
        Application.Quit();
    }
}
