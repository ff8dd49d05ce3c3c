/*
 * Freezes time on start. On click, it loads the scene named under the lastLVL PlayerPrefs key,
 * which btnStartLevel writes, or scene index 0 when no such key exists.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class btnLastLVL : MonoBehaviour
{
    public Button button;
    // Start is called before the first frame update
    void Start()
    {
        Time.timeScale = 0;
        Button btn = button.GetComponent<Button>();
        btn.onClick.AddListener(TaskOnRelease);
    }

    void TaskOnRelease()
    {
        if (PlayerPrefs.HasKey("lastLVL"))
        {
            Application.LoadLevel(PlayerPrefs.GetString("lastLVL"));
        }else
        {
            Application.LoadLevel(0);
        }
    }
}
