/*
 * Checks key sounds, trigger voices, a repeating trigger sound, the tutorial's key prompts and the
 * prototype shoot and walk keys. Keys are pressed with Host.Press or Play's Keys between steps of
 * the Host clock, and AudioSource state, clips, Animator bools, positions and health are read in
 * between.
 */
using UnityEngine;
using UnityEngine.AI;
using Xunit;

public class SoundAndKeyTests : Play
{
    [Fact]
    public void KeysSoundUnlessMutedAndVoicesPlayForTheirTriggers()
    {
        GameObject keys = Make("Untagged", 0, 0, typeof(AudioSource), typeof(keySounds)), voice = Box(0, 0, typeof(AudioSource), typeof(bomber_voice));
        GameObject loop = Box(10, 0, typeof(AudioSource), typeof(whilePlay)), c = Commander(), u = Unit(0, -9);
        AudioClip a = Of<keySounds>(keys).aClip = new AudioClip(), boom = Of<bomber_voice>(voice).explosionClip = Of<whilePlay>(loop).Clip = new AudioClip();
        // With wBool false, A is expected to play the key clip while W stays silent.
        Of<keySounds>(keys).wBool = false;
        Of<whilePlay>(loop).Audio = Of<AudioSource>(loop);
        Host.Frame();
        Host.Press(KeyCode.A);
        Host.Frame();
        Assert.True(Of<AudioSource>(keys).isPlaying);
        Of<AudioSource>(keys).Stop();
        Host.Press(KeyCode.W);
        Host.Frame();
        Assert.False(Of<AudioSource>(keys).isPlaying);
        Assert.Same(a, Of<AudioSource>(keys).clip);

        // The unit enters the voice box twice and only the first entry should play; stopping after
        // each entry lets the second check see a fresh start.
        for (int entry = 0; entry < 2; entry++)
        {
            u.transform.position = voice.transform.position;
            Host.Frame();
            Assert.Equal(entry == 0, Of<AudioSource>(voice).isPlaying);
            Of<AudioSource>(voice).Stop();
            u.transform.position = new Vector3(0, 0, -9);
            Host.Frame();
        }
        Assert.Same(boom, Of<AudioSource>(voice).clip);
        Assert.Equal(0.35f, Of<AudioSource>(voice).volume);

        // While the commander stays inside, the sound is expected to start again between 4.9 and
        // 5.1 s after being stopped; once he leaves, 5 s pass in silence.
        c.transform.position = loop.transform.position;
        Host.Frame();
        Assert.True(Of<AudioSource>(loop).isPlaying);
        Of<AudioSource>(loop).Stop();
        Host.Run(4.9f);
        Assert.False(Of<AudioSource>(loop).isPlaying);
        Host.Run(0.2f);
        Assert.True(Of<AudioSource>(loop).isPlaying);
        Of<AudioSource>(loop).Stop();
        c.transform.position = Vector3.zero;
        Host.Run(5f);
        Assert.False(Of<AudioSource>(loop).isPlaying);
    }

    /// <summary>
    /// With waiter 1, the first prompt is due between 2.9 and 3.1 s; the clip then goes from A's to
    /// W's after A and W, to S's after one more W, and after S and D the commander may walk and
    /// waiter reads 5.5.
    /// </summary>
    [Fact]
    public void TutorialPromptsTheNextKeyAndLetsTheCommanderWalkAfterD()
    {
        GameObject c = Commander();
        baileDeFavela b = Make("Untagged", 0, 0, typeof(AudioSource), typeof(baileDeFavela)).GetComponent<baileDeFavela>();
        b.Audio = b.GetComponent<AudioSource>();
        b.commnder = c;
        b.aClip = new AudioClip();
        b.wClip = new AudioClip();
        b.sClip = new AudioClip();
        b.waiter = 1;
        Of<commanderWalk>(c).en = false;
        Host.Run(2.9f);
        Assert.Null(b.Audio.clip);
        Host.Run(0.2f);
        Assert.Same(b.aClip, b.Audio.clip);
        Keys("AW", 0.5f);
        Host.Run(1f);
        Assert.Same(b.wClip, b.Audio.clip);
        Keys("W", 2f);
        Assert.Same(b.sClip, b.Audio.clip);
        Keys("SD", 1.5f);
        Assert.True(Of<commanderWalk>(c).en);
        Assert.Equal(5.5f, b.waiter);
    }

    /// <summary>
    /// The target stands at z = 10, inside range 20; each shot takes dmg 30, giving 70 and later
    /// 40, and a Space pressed while a shot is running adds nothing.
    /// </summary>
    [Fact]
    public void PrototypeKeysShootAndWalkAgainOnceTheirActionIsOver()
    {
        GameObject squad = Make("Untagged", 0, 0, typeof(Animator), typeof(individualAnimator)), target = Make("Enemy", 0, 10, typeof(BoxCollider), typeof(HP));
        GameObject leader = Make("Untagged", 0, 0, typeof(NavMeshAgent), typeof(newShoot), typeof(newWalk));
        newShoot shoot = Of<newShoot>(leader);
        newWalk walk = Of<newWalk>(leader);
        shoot.units = walk.units = new[] { squad };
        shoot.dmg = 30;
        shoot.range = 20;
        walk.multiplyBy = 4;
        shoot.allowed = walk.allowed = true;
        Host.Frame();
        Host.Press(KeyCode.Space);
        Host.Run(0.5f);
        Assert.True(Of<Animator>(squad).GetBool("IsShooting"));
        Host.Press(KeyCode.Space);
        Host.Run(0.6f);
        Assert.Equal(70, Of<HP>(target).currentHealth);
        Host.Run(1f);
        Assert.False(Of<Animator>(squad).GetBool("IsShooting"));
        Assert.Equal(70, Of<HP>(target).currentHealth);
        Host.Press(KeyCode.Space);
        Host.Run(1.1f);
        Assert.Equal(40, Of<HP>(target).currentHealth);

        // Two T presses in one walk move the leader only multiplyBy = 4 along z, to 4; one more T
        // after the walk ends takes it to 8.
        Keys("TT", 3f);
        Assert.True(Of<Animator>(squad).GetBool("IsWalking"));
        Host.Run(0.5f);
        Assert.False(Of<Animator>(squad).GetBool("IsWalking"));
        Assert.Equal(4, leader.transform.position.z, 2);
        Keys("T", 7f);
        Assert.Equal(8, leader.transform.position.z, 2);
    }
}
