/*
 * End-of-battle popup that starts hidden at zero scale, grows in with the verdict text when
 * opened, and reloads build index 1 on retry.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.SceneManagement;

public class ResultManager : MonoBehaviour
{
    private static ResultManager _instance = null;
    public static ResultManager Instance
    {
        get
        {
            if (_instance == false)
            {
                _instance = FindObjectOfType<ResultManager>();
            }
            return _instance;
        }
    }

    [SerializeField] Button RetryButton;
    [SerializeField] Text ResultText;
    // Start is called before the first frame update
    void Start()
    {
        RetryButton.onClick.AddListener(OnClickRetry);

        // Zero scale hides the popup without disabling it, so OpenPopup can tween it back.
        transform.localScale = Vector3.zero;
    }
    public void OpenPopup(bool isVictory)
    {
        // OutBack overshoots past 1 before settling over half a second; the text is set at once,
        // while the tween plays.
        transform.DOScale(1, 0.5f).SetEase(Ease.OutBack);

        if (isVictory)
        {
            ResultText.text = "Victory";
        }
        else
        {
            ResultText.text = "You Lose";
        }
    }

    void OnClickRetry()
    {
        SceneManager.LoadScene(1);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
