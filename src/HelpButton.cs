/*
 * Toggles a help panel and pauses the game while it is shown. Each call to help_Button flips
 * isHelp, sets Time.timeScale to 0 or 1, and shows or hides _helpText.
 */
using UnityEngine;
using UnityEngine.UI;

public class HelpButton : MonoBehaviour
{
    public GameObject _helpText;
    Text HelpText;
    bool isHelp;

    private void Start()
    {
        HelpText = GetComponentInChildren<Text>();
        if (_helpText != null)
        {
            // The panel starts hidden so that the first toggle opens it.
            _helpText.gameObject.SetActive(false);
        }
    }

    public void help_Button()
    {
        if (isHelp)
        {

            Time.timeScale = 1;
            isHelp = false;
            _helpText.gameObject.SetActive(false);
        }
        else
        {

            isHelp = true;
            Time.timeScale = 0;
            Help_Text();
        }
    }


    private void Help_Text()
    {
        if (_helpText != null)
        {
            _helpText.gameObject.SetActive(true);
        }
    }
}
