/*
 * Loads the select or manual scene by name when the matching button is clicked.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class TitleSceneManager : MonoBehaviour
{
	public void OnClickButtom1()
	{
		SceneManager.LoadScene("SelectScene");
	}

	public void OnClickButtom2()
	{
		SceneManager.LoadScene("ManualScene");
	}
}
