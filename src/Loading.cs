/*
 * Waits 0.35 seconds, then loads build-index scene 1.
 */
using UnityEngine;

public class Loading : MonoBehaviour
{
    void Start()
    {
        Invoke("GoMain", 0.35f);
    }

    void GoMain()
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene(1);
    }
}
