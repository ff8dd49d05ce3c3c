/*
 * Moves units and the commander into trigger boxes and runs frames so the triggers react. The
 * tests then check which action components were switched on or off, and which objects were shown,
 * hidden or retagged. They also check whether a trigger acts again on a later entry. Each timed
 * effect is checked once just before and once just after its expected moment.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TriggerTests : Play
{
    [Fact]
    public void ModeTriggersSetWhatTheSquadMayDoAndActOnce()
    {
        // The boxes are created with first coordinates 0, 10, 20 and 30. The unit u, created at 0,
        // 0, starts on the melee box.
        GameObject melee = Box(0, 0, typeof(TRIGGERkostil)), shoot = Box(10, 0, typeof(trigerNando)), stop = Box(20, 0, typeof(deactivator)), tagger = Box(30, 0, typeof(changeTag));
        GameObject hint = Child(shoot, typeof(TextMesh)), e = Enemy(50, 50), f = Make("Untagged", 60, 60), u = Unit(0, 0), c = Commander(), v = Unit(0, -50);
        Of<TextMesh>(hint).text = "Shoot";
        Of<deactivator>(stop).oneshot = true;
        Of<deactivator>(stop).pontos = new[] { e };
        Of<changeTag>(tagger).units = new[] { f };
        // Melee and shoot are switched off first, so the first frame shows the melee box turning
        // melee on and walking off for both the unit and the commander.
        Of<unitMelee>(u).en = Of<unitMelee>(c).en = Of<unitShoot>(u).en = Of<commanderShoot>(c).en = false;
        Host.Frame();
        Assert.True(Of<unitMelee>(u).en && Of<unitMelee>(c).en);
        Assert.False(Of<unitWalk>(u).en || Of<commanderWalk>(c).en);

        // Entering the shoot box turns shoot on and melee off for both. The hint text is cleared
        // between 11.9 and 12.1 seconds later.
        u.transform.position = c.transform.position = shoot.transform.position;
        Host.Frame();
        Assert.True(Of<unitShoot>(u).en && Of<commanderShoot>(c).en);
        Assert.False(Of<unitMelee>(u).en || Of<unitMelee>(c).en);
        Host.Run(11.9f);
        Assert.Equal("Shoot", Of<TextMesh>(hint).text);
        Host.Run(0.2f);
        Assert.Equal("", Of<TextMesh>(hint).text);

        // In the first pass, u enters the stop box and then u and v enter the tagger. This must
        // disable the enemy's shooting and walking and turn f into an Enemy on layer 9. The second
        // pass repeats these steps with new units and expects neither effect, so each trigger acts
        // only once.
        for (int pass = 0; pass < 2; pass++)
        {
            // The flags and f's tag are reset at the start of each pass, so the second pass cannot
            // pass on leftover state.
            Of<enemyShoot>(e).en = Of<unitWalk>(e).en = true;
            f.tag = "Untagged";
            u.transform.position = stop.transform.position;
            v.transform.position = tagger.transform.position;
            Host.Frame();
            u.transform.position = v.transform.position = tagger.transform.position;
            Host.Frame();
            Assert.Equal(pass == 0, f.tag == "Enemy" && f.layer == 9);
            Assert.Equal(pass == 0, !Of<enemyShoot>(e).en && !Of<unitWalk>(e).en);
            u = Unit(0, -60);
            v = Unit(0, -70);
        }
    }

    [Fact]
    public void ActivatorsShowTheirObjectsOnFirstEntryDeathOrTime()
    {
        // a, b and d start hidden. A one-shot box shows a on entry, the enemy's death shows b, and
        // a two-second timer shows d.
        GameObject a = Make("Untagged", 0, 0), b = Make("Untagged", 0, 0), d = Make("Untagged", 0, 0);
        GameObject entry = Box(0, 0, typeof(forActiveatorOnly)), e = Enemy(20, 0, typeof(TriggerActivator)), clock = Make("Untagged", 0, 0, typeof(timeActivator)), u = Unit(0, -9);
        a.SetActive(false);
        b.SetActive(false);
        d.SetActive(false);
        Of<forActiveatorOnly>(entry).pontos = new[] { a };
        Of<forActiveatorOnly>(entry).oneshot = Of<TriggerActivator>(e).eh = true;
        Of<TriggerActivator>(e).obj = new[] { b };
        Of<timeActivator>(clock).units = new[] { d };
        Of<timeActivator>(clock).timer = 2;
        Host.Frame();
        Assert.False(a.activeSelf || b.activeSelf);
        u.transform.position = entry.transform.position;
        // Fifteen damage kills the enemy, which must show b along with a.
        Of<enemyHealth>(e).TakeDamage(15);
        Host.Run(1.9f);
        Assert.True(a.activeSelf && b.activeSelf);
        // d must stay hidden at 1.9 seconds and appear by 2.1, to match timer 2.
        Assert.False(d.activeSelf);
        Host.Run(0.2f);
        Assert.True(d.activeSelf);
        // a is hidden again and a second unit enters the box, but a must stay hidden because the
        // box acts only on the first entry.
        a.SetActive(false);
        Unit(0, 0);
        Host.Frame();
        Assert.False(a.activeSelf);
    }

    [Fact]
    public void CameraAndSceneryAnswerTheCommander()
    {
        GameObject swap = Box(0, 0, typeof(camSwitch)), zoom = Box(10, 0, typeof(cameraZoomTrigger)), toggle = Box(20, 0, typeof(tiggerActivator)), actor = Box(30, 0, typeof(triggerActor), typeof(MeshRenderer));
        GameObject one = Make("Untagged", 0, 0), two = Make("Untagged", 0, 0), ge = Make("Untagged", 0, 0), g = Make("Untagged", 0, 0), f = Make("Untagged", 0, 0);
        GameObject cam = Make("Untagged", 0, 0, typeof(Camera), typeof(cameraZoom)), c = Commander(), shown = Child(toggle, typeof(MeshRenderer));
        two.SetActive(false);
        f.SetActive(false);
        camSwitch s = Of<camSwitch>(swap);
        s.camOne = one;
        s.camTwo = two;
        s.ge = ge;
        s.g = g;
        s.f = f;
        Of<cameraZoom>(cam).cam = Of<Camera>(cam);
        Of<cameraZoomTrigger>(zoom).cam = cam;
        Of<cameraZoomTrigger>(zoom).lastSize = 2;
        Host.Frame();
        // When the commander enters the swap box, ge is hidden at once. one and g stay visible
        // until between 3.4 and 3.6 seconds, when two and f replace them.
        c.transform.position = swap.transform.position;
        Host.Frame();
        Assert.False(ge.activeSelf);
        Host.Run(3.4f);
        Assert.True(one.activeSelf && g.activeSelf);
        Host.Run(0.2f);
        Assert.True(two.activeSelf && f.activeSelf && !one.activeSelf && !g.activeSelf);

        // The commander spends one frame in each box and visits toggle twice. After 1.1 seconds
        // the orthographic size equals lastSize, 2. The toggle's child renderer is enabled and the
        // actor's own renderer is disabled.
        foreach (GameObject box in new[] { zoom, toggle, actor, swap, toggle })
        {
            c.transform.position = box.transform.position;
            Host.Frame();
        }
        Host.Run(1.1f);
        Assert.Equal(2, Of<Camera>(cam).orthographicSize);
        Assert.True(Of<MeshRenderer>(shown).enabled);
        Assert.False(Of<MeshRenderer>(actor).enabled);
    }

    [Fact]
    public void PopupTogglesAfterItsButtonAndDecorShootsEveryTwentySeconds()
    {
        GameObject popup = Make("Untagged", 0, 0, typeof(MeshRenderer), typeof(popupContorl), typeof(Button));
        // PressNe is attached to the button by hand, and the click is made with onClick.Invoke.
        Of<Button>(popup).onClick.AddListener(Of<popupContorl>(popup).PressNe);
        MeshRenderer under = Child(popup, typeof(MeshRenderer)).GetComponent<MeshRenderer>();
        under.enabled = false;
        Host.Frame();
        Of<Button>(popup).onClick.Invoke();
        // The popup's renderer stays on until between 4.9 and 5.1 seconds after the click. About
        // five seconds after that, the child renderer, hidden at setup, is on while the popup's
        // stays off.
        Host.Run(4.9f);
        Assert.True(Of<MeshRenderer>(popup).enabled);
        Host.Run(0.2f);
        Assert.False(Of<MeshRenderer>(popup).enabled);
        Host.Run(5f);
        Assert.True(under.enabled && !Of<MeshRenderer>(popup).enabled);
        // The Schedule helper is run on a new object with an Animator and decorActings over 45
        // seconds, and its result must match this text exactly.
        Assert.Equal("S20 S42", Schedule(Make("Untagged", 0, 0, typeof(Animator), typeof(decorActings)), 45));
    }
}
