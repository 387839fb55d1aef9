/*
 * Loads the scene at the given build index, replacing the current one.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ChangeScene : MonoBehaviour
{
    public void ChangeScenee(int index)
    {
        SceneManager.LoadScene(index);
    }
}
