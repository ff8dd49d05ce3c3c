using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class btnQuit : MonoBehaviour
{
    public Button button;
    // Start is called before the first frame update
    void Start()
    {
        // Freezes scaled time while this menu is up.
        Time.timeScale = 0;
        Button btn = button.GetComponent<Button>();
        btn.onClick.AddListener(TaskOnRelease);
    }

    /// <summary>
    /// Application.Quit has no effect in the editor.
    /// </summary>
    void TaskOnRelease()
    {
        Application.Quit();
    }
}
