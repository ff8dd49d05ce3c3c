/*
 * Holds a level frozen behind a start panel. Start pauses time, shows the cursor and stores the
 * scene name under lastLVL for btnLastLVL. The click activates units, resumes time and hides the
 * panel and cursor.
 */
using UnityEngine;
using UnityEngine.UI;

public class btnStartLevel : MonoBehaviour
{
    public GameObject enable;
    public Button button;
    public GameObject units;
    // Start is called before the first frame update
    void Start()
    {
        Time.timeScale = 0;
        Button btn = button.GetComponent<Button>();
        btn.onClick.AddListener(TaskOnRelease);
        Cursor.visible = true;
        PlayerPrefs.SetString("lastLVL", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
    }

    void TaskOnRelease()
    {
        units.SetActive(true);
        Time.timeScale = 1f;
        enable.SetActive(false);
        Cursor.visible = false;
    }
}
