/*
 * Single button handler for the last manual page that goes back to the second page.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class Manual_3 : MonoBehaviour
{
    public void OnClickButtomBack()
    {
        SceneManager.LoadScene("ManualScene2");
    }
}
