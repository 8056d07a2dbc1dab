/*
 * Loads the scene named by the argument, replacing the current scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class loadscene : MonoBehaviour
{
    public void nextlevelbutton(string levelname)
    {
        SceneManager.LoadScene(levelname);

    }
}
