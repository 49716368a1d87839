/*
 * Title screen: Start loads the scene at build index 1, and Quit calls Application.Quit, which has
 * no effect inside the editor.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class OpeningScene : MonoBehaviour
{

    [SerializeField] Button StartButton;
    [SerializeField] Button QuitButton;
    void Start()
    {
        StartButton.onClick.AddListener(OnClickStart);
        QuitButton.onClick.AddListener(OnClickQuit);
    }

    void OnClickStart()
    {
        SceneManager.LoadScene(1);
    }

    void OnClickQuit()
    {
        Application.Quit();
    }
}
