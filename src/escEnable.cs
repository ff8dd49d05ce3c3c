/*
 * Escape pauses the game: it shows enable, flips the audio listener, shows the cursor and sets
 * time scale to 0.
 */
using UnityEngine;

public class escEnable : MonoBehaviour
{
    public GameObject enable;
    float timer = 0.0f;
    public AudioListener aUX;
    // Update is called once per frame
    void Update()
    {
        // deltaTime is scaled, so it is 0 while paused. Escape is therefore ignored until one
        // second of running play has passed since the last pause.
        timer += Time.deltaTime;
        if (timer >= 1.0f && Input.GetKeyDown(KeyCode.Escape))
        {
            timer = 0.0f;
            aUX.enabled = !aUX.enabled;
            enable.SetActive(true);
            Cursor.visible = true;
            Time.timeScale = 0f;
        }
    }
}
