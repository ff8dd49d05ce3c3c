/*
 * Drives the intro, the main menu and a level's flow through scenes that Host.AddScene registers
 * with builder lambdas. Each builder stores its objects in the test's locals, so any load, reload
 * or restart swaps them for new ones, which Assert.NotSame uses to spot a rebuilt scene. Loads
 * land at the end of the frame, so every load or click is followed by Frame or Run before the
 * active scene is read, and PlayerPrefs, kept in a file between runs, is cleared first.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class LevelTests : Play
{
    /// <summary>
    /// With delay 1: no zoom at 0.4 s, the camera at endSize 3 by 1.6 s, both walks complete at 2.4
    /// s and reset by 2.6 s, a second zoom running at 10.4 s and over by 10.6 s, then control
    /// handed over between 11.4 and 11.6 s.
    /// </summary>
    [Fact]
    public void IntroZoomsWalksTheSquadThenHandsOverControl()
    {
        GameObject cam = Make("MainCamera", 0, -10, typeof(Camera), typeof(AudioSource), typeof(cameraZoom), typeof(camFollow));
        GameObject c = Commander(), u = Unit(), e = Enemy();
        e.SetActive(false);
        // Combos and camera follow start off so the hand-over can be seen turning them on.
        Of<doCombo>(u).UP = Of<doComboCommander>(c).UP = Of<camFollow>(cam).enabled = false;
        Of<cameraZoom>(cam).cam = Of<Camera>(cam);
        Of<cameraZoom>(cam).endSize = 3;
        Of<camFollow>(cam).target = c.transform;
        initializationScript intro = Make("Untagged", 0, 0, typeof(initializationScript)).GetComponent<initializationScript>();
        intro.units = new[] { u };
        intro.commander = c;
        intro.adio = Of<AudioSource>(cam);
        intro.camra = Of<Camera>(cam);
        intro.enemies = new[] { e };
        intro.delay = 1;
        Host.Run(0.4f);
        Assert.False(Of<cameraZoom>(cam).isZooming);
        Host.Run(1.2f);
        Assert.Equal(3, Of<Camera>(cam).orthographicSize);
        Host.Run(0.8f);
        Assert.True(Of<unitWalk>(u).walkComplete && Of<commanderWalk>(c).walkComplete);
        Host.Run(0.2f);
        Assert.False(Of<unitWalk>(u).walkComplete || Of<commanderWalk>(c).walkComplete);
        Host.Run(7.8f);
        Assert.True(Of<cameraZoom>(cam).isZooming);
        Host.Run(0.2f);
        Assert.False(Of<cameraZoom>(cam).isZooming);
        Host.Run(0.8f);
        Assert.False(e.activeSelf || Of<doCombo>(u).UP || Of<camFollow>(cam).enabled);
        Host.Run(0.2f);
        Assert.True(e.activeSelf && Of<doCombo>(u).UP && Of<doComboCommander>(c).UP && Of<camFollow>(cam).enabled);
        Assert.Equal(0.461f, Of<AudioSource>(cam).volume);
        // With its agent off, the commander is placed at z = 6, and the camera is expected to
        // settle at z = -5, to two decimal places, within 3 s.
        Of<UnityEngine.AI.NavMeshAgent>(c).enabled = false;
        c.transform.position = new Vector3(0, 0, 6);
        Host.Run(3f);
        Assert.Equal(-5, cam.transform.position.z, 2);
    }

    [Fact]
    public void MenuStartsContinuesTheSavedLevelOrTheFirstAndQuits()
    {
        Button start = null, last = null, quit = null;
        Host.AddScene("Menu", () =>
        {
            start = Clickable<btnStart>();
            start.GetComponent<btnStart>().scene = "Level";
            last = Clickable<btnLastLVL>();
            quit = Clickable<btnQuit>();
        });
        Host.AddScene("Level", () => { });
        PlayerPrefs.DeleteAll();
        SceneManager.LoadScene(1);
        Host.Frame();
        SceneManager.LoadScene("Menu");
        Host.Run(0.1f);
        // The menu is expected to freeze time; the start button's Level load restores timeScale to
        // 1.
        Assert.Equal(0, Time.timeScale);
        start.onClick.Invoke();
        Host.Frame();
        Assert.Equal("Level", SceneManager.GetActiveScene().name);
        Assert.Equal(1, Time.timeScale);

        SceneManager.LoadScene(0);
        Host.Run(0.1f);
        // With lastLVL cleared, the continue button is expected to leave the player on Menu, the
        // scene registered first; the builder runs again, so last becomes a new Button.
        Button old = last;
        last.onClick.Invoke();
        Host.Run(0.1f);
        Assert.Equal("Menu", SceneManager.GetActiveScene().name);
        Assert.NotSame(old, last);
        // Once lastLVL names Level, the same button loads it.
        PlayerPrefs.SetString("lastLVL", "Level");
        last.onClick.Invoke();
        Host.Frame();
        Assert.Equal("Level", SceneManager.GetActiveScene().name);
        quit.onClick.Invoke();
        Assert.True(Host.Quit);
    }

    [Fact]
    public void LevelOpensFrozenPausesResumesRestartsAndEnds()
    {
        // The builder hides the squad behind a start panel, hides a pause panel that holds the
        // AudioListener, and puts the level end at z = 30 with its UI hidden.
        GameObject squad = null, unit = null, panel = null, pause = null, end = null, ui = null;
        Button go = null, resume = null, restart = null;
        AudioListener listener = null;
        Host.AddScene("Level", () =>
        {
            squad = Make("Untagged", 0, 0);
            unit = Unit();
            unit.transform.SetParent(squad.transform);
            squad.SetActive(false);
            panel = Make("Untagged", 0, 0);
            go = Clickable<btnStartLevel>(panel);
            go.GetComponent<btnStartLevel>().enable = panel;
            go.GetComponent<btnStartLevel>().units = squad;
            pause = Make("Untagged", 0, 0);
            pause.SetActive(false);
            listener = pause.AddComponent<AudioListener>();
            escEnable esc = Make("Untagged", 0, 0, typeof(escEnable)).GetComponent<escEnable>();
            esc.enable = pause;
            esc.aUX = listener;
            resume = Clickable<btnContinue>(pause);
            resume.GetComponent<btnContinue>().enable = pause;
            resume.GetComponent<btnContinue>().aUX = listener;
            restart = Clickable<btnRestart>(pause);
            end = Box(0, 30, typeof(levelLoaderScript));
            ui = Make("Untagged", 0, 0);
            ui.SetActive(false);
            end.GetComponent<levelLoaderScript>().UI = ui;
            end.GetComponent<levelLoaderScript>().oneshot = true;
        });
        PlayerPrefs.DeleteAll();
        SceneManager.LoadScene("Level");
        Host.Run(0.1f);
        Assert.Equal(0, Time.timeScale);
        // Loading the level is expected to freeze time and record itself as lastLVL, the key the
        // menu's continue button reads.
        Assert.Equal("Level", PlayerPrefs.GetString("lastLVL"));
        go.onClick.Invoke();
        Assert.True(squad.activeSelf && !panel.activeSelf && Time.timeScale == 1);

        // The first Escape, right after the start, is expected to leave the pause panel shut for a
        // full second; only the next one opens it, muting the listener and stopping time.
        Host.Press(KeyCode.Escape);
        Host.Run(1f);
        Assert.False(pause.activeSelf);
        Host.Press(KeyCode.Escape);
        Host.Frame();
        Assert.True(pause.activeSelf && !listener.enabled && Time.timeScale == 0);
        Host.Frame();
        resume.onClick.Invoke();
        Assert.True(!pause.activeSelf && listener.enabled && Time.timeScale == 1);

        // Once the unit reaches the end, the UI is expected between 1.9 and 2.1 s later, with time
        // stopped.
        unit.transform.position = end.transform.position;
        Host.Run(1.9f);
        Assert.False(ui.activeSelf);
        Host.Run(0.2f);
        Assert.True(ui.activeSelf && Time.timeScale == 0);

        GameObject before = unit;
        // Restart sets timeScale back to 1 at once; a frame later the old unit is inactive and the
        // builder has assigned a new one.
        restart.onClick.Invoke();
        Assert.Equal(1, Time.timeScale);
        Host.Frame();
        Assert.False(before.activeInHierarchy);
        Assert.NotSame(before, unit);
    }
}
