using UnityEngine;
using UnityEngine.SceneManagement;

public class BuildinSceneLoader : MonoBehaviour
{
    public void Load(int sceneIndex)
    {
        // Starts the load without waiting; the loaded scene replaces the current one.
        SceneManager.LoadSceneAsync(sceneIndex);
    }
}
