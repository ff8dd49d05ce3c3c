/*
 * Freezes time and shows the cursor at start, then loads the scene named in scene when the button
 * is clicked.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class btnStart : MonoBehaviour
{
    public Button button;
    public string scene;
    // Start is called before the first frame update
    void Start()
    {
        Time.timeScale = 0;
        Cursor.visible = true;
        Button btn = button.GetComponent<Button>();
        btn.onClick.AddListener(TaskOnRelease);
    }

    void TaskOnRelease()
    {
        // Time.timeScale is global and survives a scene load, so without this reset the loaded
        // scene would start frozen.
        Time.timeScale = 1;
        SceneManager.LoadScene(scene);
    }
}
