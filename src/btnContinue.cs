/*
 * Clicking the assigned button hides the enable object, flips the audio listener, sets time scale
 * back to 1 and hides the cursor, reversing the steps escEnable takes when it pauses.
 */
using UnityEngine;
using UnityEngine.UI;

public class btnContinue : MonoBehaviour
{
    public GameObject enable;
    public Button button;
    public AudioListener aUX;
    float timer = 0.0f;
    // Start is called before the first frame update
    void Start()
    {
        Cursor.visible = true;
        Button btn = button.GetComponent<Button>();
        btn.onClick.AddListener(TaskOnRelease);
    }

    void TaskOnRelease()
    {
        enable.SetActive(false);
        aUX.enabled = !aUX.enabled;
        Time.timeScale = 1f;
        Cursor.visible = false;
    }
}
