/*
 * Drives units, a commander and enemies through timed key combos and damage, then checks
 * positions, speeds, animator flags and health at chosen moments. Each test builds its objects
 * through the Play helpers, advances time with Host.Frame or Host.Run, and reads component fields
 * through Of. Paired checks just before and just after a moment, such as 1.8 and then 2.2 seconds,
 * pin when an action starts or ends. The combos paired with actions here are DWSA or AWSD for
 * walking, WSAD for shooting and SDWA for charging.
 */
using System.IO;
using UnityEngine;
using UnityEngine.AI;
using Xunit;

public class SquadTests : Play
{
    [Fact]
    public void UnitWalksShootsAndChargesOnItsCombos()
    {
        // The enemy is created with arguments 1 and 10, and the later positive forward.x check
        // expects the unit to turn toward it.
        GameObject u = Unit(), e = Enemy(1, 10);
        Host.Run(0.5f);
        Keys("DWSA"); // its first key lands on the frame where the combo timer resets
        // The walk has not started 1.8 seconds after the combo but has started by 2.2 seconds,
        // with the agent speed at 0.625.
        Host.Run(1.8f);
        Assert.Equal(0, u.transform.position.z);
        Host.Run(0.4f);
        Assert.Equal(0.625f, Of<NavMeshAgent>(u).speed);
        Assert.True(u.transform.position.z > 0);
        Host.Run(5.8f);
        // walkComplete turns true between 8.0 and 8.4 seconds after the combo, and the unit ends
        // at z 3.
        Assert.False(Of<unitWalk>(u).walkComplete);
        Host.Run(0.4f);
        Assert.True(Of<unitWalk>(u).walkComplete);
        Assert.Equal(3, u.transform.position.z, 2);

        // One second after the shoot combo the unit faces the enemy, which has 15 health. By two
        // seconds the enemy's health is about 0, between -1 and 1. By three seconds the unit faces
        // straight along z again.
        Keys("WSAD");
        Host.Run(1f);
        Assert.True(u.transform.forward.x > 0.1f);
        Assert.Equal(15, Of<enemyHealth>(e).currentHealth);
        Host.Run(1f);
        Assert.InRange(Of<enemyHealth>(e).currentHealth, -1, 1);
        Host.Run(1f);
        Assert.Equal(0, u.transform.forward.x, 3);

        // By 1.1 seconds the charge combo has raised the agent speed to 1.5 and set IsRunning.
        // chargeComplete is true 4.1 seconds in, and a second later the unit stands at z 9, six
        // units past where the walk left it.
        Keys("SDWA");
        Host.Run(1.1f);
        Assert.Equal(1.5f, Of<NavMeshAgent>(u).speed);
        Assert.True(Of<Animator>(u).GetBool("IsRunning"));
        Host.Run(3f);
        Assert.True(Of<unitMelee>(u).chargeComplete);
        Host.Run(1f);
        Assert.Equal(9, u.transform.position.z, 2);
    }

    [Fact]
    public void UnitCombosNeedKeysCloseTogetherUpAndNoActionRunning()
    {
        GameObject u = Unit();
        Host.Frame();
        // The second argument is 0.6. This spaced walk combo, and the shoot combo sent while UP is
        // false, must both leave walkComplete and shootComplete true, so neither action is
        // running.
        Keys("DWSA", 0.6f);
        Of<doCombo>(u).UP = false;
        Keys("WSAD");
        Assert.True(Of<unitWalk>(u).walkComplete && Of<unitShoot>(u).shootComplete);

        // With UP set back to true and one frame run, the same shoot combo clears shootComplete.
        // While that shot runs, a charge combo must not start, so chargeComplete stays true.
        Of<doCombo>(u).UP = true;
        Host.Frame();
        Keys("WSAD");
        Assert.False(Of<unitShoot>(u).shootComplete);
        Keys("SDWA");
        Assert.True(Of<unitMelee>(u).chargeComplete);
    }

    [Fact]
    public void WalkCombosAlternateAndChargesStopAtMax()
    {
        GameObject u = Unit();
        // With max set to 1, one charge may happen. A second SDWA, sent 4.5 seconds after the
        // first, must leave chargeComplete true.
        Of<unitMelee>(u).max = 1;
        Host.Frame();
        string walked = "";
        // Each combo gets nine seconds, longer than a walk took in the first test. Repeating a
        // combo leaves z unchanged, while switching between DWSA and AWSD adds 3, which gives 3 3
        // 6 6 9.
        foreach (string combo in new[] { "DWSA", "DWSA", "AWSD", "AWSD", "DWSA" })
        {
            Keys(combo);
            Host.Run(9f);
            // Rounding lets the text comparison ignore small fractions in z.
            walked += System.Math.Round(u.transform.position.z) + " ";
        }
        Assert.Equal("3 3 6 6 9 ", walked);

        Keys("SDWA");
        Host.Run(4.5f);
        Keys("SDWA");
        Assert.True(Of<unitMelee>(u).chargeComplete);
    }

    [Fact]
    public void CommanderWalksAttacksAndChargesEvenWhileCharging()
    {
        GameObject c = Commander();
        // The clip is assigned before the first frame, so the check can confirm that this same
        // instance reaches the AudioSource once the walk combo is read.
        AudioClip clip = Of<commanderWalk>(c).walkClip = new AudioClip();
        Host.Frame();
        Keys("DWSA");
        Assert.True(Of<Animator>(c).GetBool("IsShowing"));
        Assert.Same(clip, Of<AudioSource>(c).clip);
        // The commander starts at z -2. It has not moved at 1.8 seconds but has moved by 2.2, and
        // walkComplete turns true between 8.4 and 8.6 seconds after the combo.
        Host.Run(1.8f);
        Assert.Equal(-2, c.transform.position.z);
        Host.Run(0.4f);
        Assert.True(c.transform.position.z > -2);
        Host.Run(6.2f);
        Assert.False(Of<commanderWalk>(c).walkComplete);
        Host.Run(0.2f);
        Assert.True(Of<commanderWalk>(c).walkComplete);

        // IsAttacking is set as soon as the shoot combo is read and is cleared within one second.
        Keys("WSAD");
        Assert.True(Of<Animator>(c).GetBool("IsAttacking"));
        Host.Run(1f);
        Assert.False(Of<Animator>(c).GetBool("IsAttacking"));
        // IsRunning is false 1.1 seconds after the charge combo. The eight-key sequence then holds
        // SDWA twice, and after 7 seconds z must be about 7.6, to one decimal place.
        Keys("SDWA");
        Host.Run(1.1f);
        Assert.False(Of<Animator>(c).GetBool("IsRunning"));
        Host.Run(0.5f);
        Keys("SDWASDWA");
        Host.Run(7f);
        Assert.Equal(1 + 6.6f, c.transform.position.z, 1);
    }

    [Fact]
    public void DeathComesOnceAtZeroHealthAndStopsTheBody()
    {
        // The target has no game tag and carries a BoxCollider and HP, which the end of the test
        // uses.
        GameObject u = Unit(), e = Enemy(), c = Commander(), target = Make("Untagged", 5, 5, typeof(BoxCollider), typeof(HP));
        Host.Frame();
        // The far unit in the shooting test keeps 15 health, so a hit of 10 leaves this unit alive
        // and still tagged Unit. Two more hits of 5 must stop health at 0, not below it.
        Of<unitHealth>(u).TakeDamage(10);
        Assert.Equal("Unit", u.tag);
        Of<unitHealth>(u).TakeDamage(5);
        Of<unitHealth>(u).TakeDamage(5);
        Assert.Equal(0, Of<unitHealth>(u).currentHealth);
        Assert.InRange(Of<Animator>(u).GetInteger("DeathNumb"), 1, 3);
        // Death must set the agent speed to zero, disable the capsule collider, move the object to
        // layer 2 and retag it Dead.
        Assert.True(Of<NavMeshAgent>(u).speed == 0 && !Of<CapsuleCollider>(u).enabled && u.layer == 2 && u.tag == "Dead");

        // The enemy's tag still reads Enemy right after the lethal hit. It changes only after the
        // next frame, so the enemy checks come after Host.Frame. The commander's health lives in
        // unitHealth too.
        Of<enemyHealth>(e).TakeDamage(20);
        Of<unitHealth>(c).TakeDamage(20);
        Assert.Equal("Enemy", e.tag);
        Host.Frame();
        Assert.True(e.tag == "Dead" && e.layer == 2 && !Of<CapsuleCollider>(e).enabled && Of<NavMeshAgent>(e).speed == 0);
        // After death the en flags of the listed action components must be false on all three
        // bodies. The unit's Rigidbody stays non-kinematic, its child particle emission is off,
        // and the enemy's audio volume is 0.
        Assert.False(Of<unitWalk>(u).en || Of<unitShoot>(u).en || Of<unitMelee>(u).en || Of<Rigidbody>(u).isKinematic);
        Assert.False(u.GetComponentInChildren<ParticleSystem>().enableEmission);
        Assert.False(Of<unitWalk>(e).en || Of<enemyShoot>(e).en || Of<unitMelee>(e).en);
        Assert.Equal(0, Of<AudioSource>(e).volume);
        Assert.False(Of<commanderWalk>(c).en || Of<commanderShoot>(c).en || Of<unitMelee>(c).en);
        // The dead enemy stays active for at least 4.8 seconds and is deactivated by 5.0.
        Host.Run(4.8f);
        Assert.True(e.activeInHierarchy);
        Host.Run(0.2f);
        Assert.False(e.activeInHierarchy);

        // Console output goes to a StringWriter during the two hits and is restored before the
        // checks. Carriage returns are stripped so the expected text matches under either newline
        // style.
        StringWriter log = new StringWriter();
        TextWriter console = System.Console.Out;
        System.Console.SetOut(log);
        Of<HP>(target).TakeDamage(100);
        Of<HP>(target).TakeDamage(100);
        System.Console.SetOut(console);
        Assert.Equal("Dead\n", log.ToString().Replace("\r", ""));
        Assert.Equal(0, Of<HP>(target).currentHealth);
    }

    [Fact]
    public void CommanderDeathShowsTheDeathMenuThreeSecondsLater()
    {
        // The menu starts inactive. commanderOnly gets the menu, the oneshot flag and the
        // commander's own AudioListener.
        GameObject c = Commander(), menu = Make("Untagged", 0, 0);
        menu.SetActive(false);
        commanderOnly only = c.AddComponent<commanderOnly>();
        only.oneshot = true;
        only.dM = menu;
        only.aUX = c.AddComponent<AudioListener>();
        Host.Frame();
        // Fifteen damage kills the commander. The menu must still be hidden at 2.9 seconds and
        // shown by 3.1, with the listener disabled and Time.timeScale at 0.
        Of<unitHealth>(c).TakeDamage(15);
        Host.Run(2.9f);
        Assert.False(menu.activeSelf);
        Host.Run(0.2f);
        Assert.True(menu.activeSelf && !only.aUX.enabled && Time.timeScale == 0);
    }

    [Fact]
    public void EnemyShootsTheNearestUnitUnlessDisabled()
    {
        // Only the near unit gets 100 starting health, and it is set before the first frame. The
        // far unit keeps its 15.
        GameObject e = Enemy(), near = Unit(3, 6), far = Unit(0, -40);
        Of<unitHealth>(near).startingHealth = 100;
        Host.Frame();
        // Shooting is called directly, not through a combo. The enemy turns toward the near unit
        // by 1.1 seconds and deals it about 15 damage by 2.1. The far unit is left untouched, and
        // a second later the enemy faces along z again.
        Of<enemyShoot>(e).Shooting();
        Host.Run(1.1f);
        Assert.True(e.transform.forward.x > 0.1f);
        Host.Run(1f);
        Assert.InRange(Of<unitHealth>(near).currentHealth, 84, 86);
        Assert.Equal(15, Of<unitHealth>(far).currentHealth);
        Host.Run(1f);
        Assert.Equal(1, e.transform.forward.z, 3);

        // With en false, a call to Shooting must deal no damage over three seconds.
        Of<enemyShoot>(e).en = false;
        Of<enemyShoot>(e).Shooting();
        Host.Run(3f);
        Assert.InRange(Of<unitHealth>(near).currentHealth, 84, 86);

        // Both units are killed first, so with no living target the attempt must end within 3.1
        // seconds with shootComplete true and IsShooting cleared.
        Of<unitHealth>(near).TakeDamage(100);
        Of<unitHealth>(far).TakeDamage(15);
        Of<enemyShoot>(e).en = true;
        Of<enemyShoot>(e).Shooting();
        Host.Run(3.1f);
        Assert.True(Of<enemyShoot>(e).shootComplete && !Of<Animator>(e).GetBool("IsShooting"));
    }
}
