/*
 * Button handlers for the first manual page: go back to the title scene or on to the second page.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Manual_1 : MonoBehaviour
{
    public void OnClickButtomReturn()
    {
        SceneManager.LoadScene("TitleScene");
    }

    public void OnClickButtomNext()
    {
        SceneManager.LoadScene("ManualScene2");
    }

}
