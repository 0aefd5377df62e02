/*
 * Button handler that starts loading the named scene asynchronously and logs its name.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class SceneController : MonoBehaviour
{
    public string toWhichScene;
    public void switchScene()
    {
        SceneManager.LoadSceneAsync(toWhichScene);
        Debug.Log(toWhichScene);
    }
}
