/*
 * Public wrapper that loads the scene at the given build index.
 */
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine;

public class SceneChanger : MonoBehaviour
{
    public void LoadScene(int i)
    {
        SceneManager.LoadScene(i);
    }
}
