/*
 * Button handlers for the second manual page: go back to the first page or on to the third.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Manual_2 : MonoBehaviour
{
    public void OnClickButtomBack()
    {
        SceneManager.LoadScene("ManualScene");
    }

    public void OnClickButtomNext()
    {
        SceneManager.LoadScene("ManualScene3");
    }

}
