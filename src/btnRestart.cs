/*
 * On click, sets time scale back to 1 and reloads the active scene by name, so the current level
 * starts over. The cursor stays visible.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class btnRestart : MonoBehaviour
{
    public Button button;
    // Start is called before the first frame update
    void Start()
    {
        Cursor.visible = true;
        Button btn = button.GetComponent<Button>();
        btn.onClick.AddListener(TaskOnRelease);
    }

    void TaskOnRelease()
    {
        Time.timeScale = 1;
        Cursor.visible = true;
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }
}
