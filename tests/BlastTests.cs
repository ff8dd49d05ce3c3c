/*
 * Checks the blast scripts: bombs, an enemy bomb, an area trigger, decor and two kinds of mine are
 * built from Play's helpers, the Host clock is stepped in small slices, and health, tags,
 * renderers and particles are read on either side of each fuse. Units are moved with
 * transform.position between Host.Run calls, so the order of those steps decides who is inside
 * when a blast lands.
 */
using UnityEngine;
using Xunit;

public class BlastTests : Play
{
    /// <summary>
    /// The ParticleSystem goes on a child so the tests read the blast through
    /// GetComponentInChildren.
    /// </summary>
    static GameObject Bomb(float x, params System.Type[] script)
    {
        GameObject b = Box(x, 0, typeof(MeshRenderer), typeof(AudioSource));
        Add(b, script);
        Child(b, typeof(ParticleSystem));
        return b;
    }

    /// <summary>
    /// Second, leaver and the commander step in at 0.5 s, the leaver steps out at 0.8 s, nothing
    /// has gone off at 0.9 s and all is spent at 1.05 s, so the blast falls between 0.9 and 1.05 s
    /// and takes only those still inside.
    /// </summary>
    [Fact]
    public void BombGoesOffOnceAtTheEndOfTheFirstFuseAndHitsWhoIsStillInside()
    {
        GameObject cam = Make("MainCamera", 0, -10, typeof(Camera), typeof(cameraShake)), b = Bomb(0, typeof(bombPopup));
        GameObject first = Unit(0, 0), second = Unit(0, -9), leaver = Unit(0, -9), c = Commander();
        // The shake is set to half a second; the last assertion, a full second after the blast,
        // expects the camera back at exactly (0, 0, -10).
        Of<bombPopup>(b).shakeDuration = 0.5f;
        Host.Run(0.5f);
        second.transform.position = leaver.transform.position = c.transform.position = new Vector3(1, 0, 0);
        Host.Run(0.3f);
        leaver.transform.position = new Vector3(0, 0, -9);
        Host.Run(0.1f);
        Assert.False(b.GetComponentInChildren<ParticleSystem>().isPlaying);
        Assert.True(Of<MeshRenderer>(b).enabled);
        Host.Run(0.15f);
        Assert.True(b.GetComponentInChildren<ParticleSystem>().isPlaying && Of<AudioSource>(b).isPlaying);
        Assert.False(Of<MeshRenderer>(b).enabled);
        // A coordinate sum other than -10 shows the camera has left its start at (0, 0, -10).
        Assert.NotEqual(-10, cam.transform.position.z + cam.transform.position.x + cam.transform.position.y);
        Assert.True(first.tag == "Dead" && second.tag == "Dead" && c.tag == "Dead");
        // The leaver was inside from 0.5 to 0.8 s but out at the blast, so it keeps the 15 health
        // it started with.
        Assert.Equal(15, Of<unitHealth>(leaver).currentHealth);
        // The renderer staying off for another second shows the bomb does not go off a second
        // time.
        Host.Run(1f);
        Assert.False(Of<MeshRenderer>(b).enabled);
        Assert.Equal(new Vector3(0, 0, -10).ToString(), cam.transform.position.ToString());
    }

    /// <summary>
    /// The four sources sit 10 apart on x (er at 0, area at 10, decor at 20, pushka at 30); eu, a
    /// unit beside the enemy bomb, and ue, an enemy beside the decor, show each blast hurts both
    /// sides.
    /// </summary>
    [Fact]
    public void EnemyBombsAndDecorBlastHitTheirTargets()
    {
        Make("MainCamera", 0, -10, typeof(Camera), typeof(cameraShake));
        GameObject er = Bomb(0, typeof(bombPopupEr)), area = Bomb(10, typeof(TRIGGER_BOMBUE)), decor = Box(20, 0, typeof(DECORaction)), pushka = Box(30, 0, typeof(PUSHKA));
        GameObject e1 = Enemy(0, 0), e2 = Enemy(10, 0), u = Unit(20, 0), eu = Unit(0, 1), ue = Enemy(20, 1), w = Unit(20, -1), deco = Make("Untagged", 0, 0), crater = Make("Untagged", 0, 0, typeof(MeshRenderer)), fire = Make("Untagged", 0, 0, typeof(ParticleSystem));
        // The crater starts hidden so the blast turning it on can be seen.
        Of<MeshRenderer>(crater).enabled = false;
        // w's 1000 ends at 700 after one 300 hit, just as the others' 15 ends at -285.
        Of<unitHealth>(w).startingHealth = 1000;
        Of<DECORaction>(decor).decs = new[] { deco };
        Of<DECORaction>(decor).crters = new[] { crater };
        Of<DECORaction>(decor).particl = new[] { Of<ParticleSystem>(fire) };
        // fire is shared by DECORaction and PUSHKA, so the first half can't tell which lit it; the
        // second half gives PUSHKA its own fire2.
        Of<PUSHKA>(pushka).ps = new[] { Of<ParticleSystem>(fire) };
        // Nothing is lit at 0.9 s; everything has gone off by 1.1 s.
        Host.Run(0.9f);
        Assert.False(Of<ParticleSystem>(fire).isPlaying);
        Host.Run(0.2f);
        Assert.True(Of<enemyHealth>(e1).currentHealth == -285 && Of<enemyHealth>(e2).currentHealth == -285 && Of<unitHealth>(u).currentHealth == -285);
        Assert.True(Of<unitHealth>(eu).currentHealth == -285 && Of<enemyHealth>(ue).currentHealth == -285 && Of<unitHealth>(w).currentHealth == 700);
        Assert.False(Of<MeshRenderer>(er).enabled || Of<MeshRenderer>(area).enabled || deco.activeInHierarchy);
        Assert.True(Of<MeshRenderer>(crater).enabled && Of<ParticleSystem>(fire).isPlaying);

        // v starts nine units off the pushka and is moved onto it only after a frame has passed
        // with fire2 in place.
        GameObject fire2 = Make("Untagged", 0, 0, typeof(ParticleSystem)), v = Unit(30, 9);
        Of<PUSHKA>(pushka).ps = new[] { Of<ParticleSystem>(fire2) };
        Host.Frame();
        v.transform.position = pushka.transform.position;
        Host.Frame();
        Assert.True(Of<ParticleSystem>(fire2).isPlaying);
    }

    /// <summary>
    /// Builds a mine as a hostile box (Enemy tag, layer 9) with walking, shooting and health
    /// scripts plus the mine script and the one that reacts to shots. One particle child fills
    /// every effect slot and a second renderer stands for what the blast reveals.
    /// </summary>
    static GameObject Mine(float x, System.Type script, System.Type onShot)
    {
        GameObject m = Box(x, 0, typeof(UnityEngine.AI.NavMeshAgent), typeof(MeshRenderer), typeof(AudioSource), typeof(CapsuleCollider), typeof(unitWalk), typeof(enemyShoot), typeof(enemyHealth), script, onShot);
        m.tag = "Enemy";
        m.layer = 9;
        ParticleSystem fx = Child(m, typeof(ParticleSystem)).GetComponent<ParticleSystem>();
        MeshRenderer other = Make("Untagged", 0, 0, typeof(MeshRenderer)).GetComponent<MeshRenderer>();
        // A mine without landmineAction is filled in as a hidden mine, with one-element arrays and
        // numb 1.
        if (Of<landmineAction>(m) != null)
        {
            Of<landmineAction>(m).pS1 = Of<landmineAction>(m).pS2 = Of<landmineAction>(m).pS3 = fx;
            Of<landmineAction>(m).MeR = other;
        }
        else
        {
            Of<hiddenMine_popup>(m).pS = new[] { fx };
            Of<hiddenMine_popup>(m).popup = new[] { other };
            Of<hiddenMine_popup>(m).destr = new[] { Make("Untagged", 0, 0) };
            Of<hiddenMine_popup>(m).numb = 1;
        }
        // Switched off last, so the test sees the blast turn it on.
        other.enabled = false;
        return m;
    }

    /// <summary>
    /// u and v stand on the mines from the start and second joins the hidden mine at 0.2 s; both
    /// mines are still Enemy at 0.9 s and dead at 1.1 s, so the late second is caught by the same
    /// fuse.
    /// </summary>
    [Fact]
    public void MinesGoOffOnceOnTheirFuseAndHitTheUnitsInside()
    {
        GameObject walking = Mine(0, typeof(landmineAction), typeof(landmineHealth)), hidden = Mine(10, typeof(hiddenMine_popup), typeof(hiddenMine_main));
        GameObject u = Unit(0, 0), v = Unit(10, 0), late = Unit(0, -9), second = Unit(10, -9);
        Host.Run(0.2f);
        second.transform.position = hidden.transform.position;
        Host.Run(0.7f);
        Assert.Equal("Enemy", walking.tag);
        Assert.Equal("Enemy", hidden.tag);
        Host.Run(0.2f);
        foreach (GameObject m in new[] { walking, hidden })
        {
            // A spent mine is expected on layer 2 with the Dead tag, its body hidden, its
            // particles playing and its walking and shooting off.
            Assert.True(m.tag == "Dead" && m.layer == 2 && !Of<MeshRenderer>(m).enabled && m.GetComponentInChildren<ParticleSystem>().isPlaying);
            Assert.False(Of<unitWalk>(m).en || Of<enemyShoot>(m).en);
        }
        Assert.True(Of<landmineAction>(walking).MeR.enabled && Of<hiddenMine_popup>(hidden).popup[0].enabled);
        Assert.False(Of<hiddenMine_popup>(hidden).destr[0].activeInHierarchy);
        Assert.True(u.tag == "Dead" && v.tag == "Dead" && second.tag == "Dead");
        // late reaches the walking mine only after its blast; two more seconds leave it at 15, so
        // there is no second blast.
        late.transform.position = walking.transform.position;
        Host.Run(2f);
        // By now the bodies and the hidden mine's agent are off, while the revealed popup stays
        // on.
        Assert.False(Of<MeshRenderer>(walking).enabled || Of<MeshRenderer>(hidden).enabled || Of<UnityEngine.AI.NavMeshAgent>(hidden).enabled);
        Assert.True(Of<hiddenMine_popup>(hidden).popup[0].enabled);
        Assert.Equal(15, Of<unitHealth>(late).currentHealth);
    }

    /// <summary>
    /// 16 damage sends a mine below zero and 15 leaves it at zero; only the first pair may go off,
    /// between 0.45 and 0.55 s after the hit, and the zero pair must stay quiet for 2.55 s.
    /// </summary>
    [Fact]
    public void MinesShotBelowZeroGoOffHalfASecondLaterButNotAtZero()
    {
        GameObject walking = Mine(0, typeof(landmineAction), typeof(landmineHealth)), hidden = Mine(10, typeof(hiddenMine_popup), typeof(hiddenMine_main));
        GameObject atZero = Mine(20, typeof(landmineAction), typeof(landmineHealth)), hiddenAtZero = Mine(30, typeof(hiddenMine_popup), typeof(hiddenMine_main));
        Unit(0, 300);
        Host.Frame();
        Of<enemyHealth>(walking).TakeDamage(16);
        Of<enemyHealth>(hidden).TakeDamage(16);
        Of<enemyHealth>(atZero).TakeDamage(15);
        Of<enemyHealth>(hiddenAtZero).TakeDamage(15);
        Host.Run(0.45f);
        Assert.False(walking.GetComponentInChildren<ParticleSystem>().isPlaying || hidden.GetComponentInChildren<ParticleSystem>().isPlaying);
        Host.Run(0.1f);
        Assert.True(walking.GetComponentInChildren<ParticleSystem>().isPlaying && hidden.GetComponentInChildren<ParticleSystem>().isPlaying);
        Host.Run(2f);
        Assert.False(atZero.GetComponentInChildren<ParticleSystem>().isPlaying || hiddenAtZero.GetComponentInChildren<ParticleSystem>().isPlaying);
    }
}
