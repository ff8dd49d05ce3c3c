/*
 * Checks enemy behaviour scripts by the event string that Play's Schedule returns for a run of
 * given length, then by tag and layer. Random is seeded first so every row meets a fixed roll
 * sequence. Further tests wire a predictor and a bomber made of ACTIVATOR, Exploder and bomberEND,
 * step the Host, and read flags, health and the bomb's state.
 */
using System;
using UnityEngine;
using Xunit;

public class EnemyTests : Play
{
    // Only the first Unit in the trigger starts the schedule; a second one, 3 s later, changes nothing.
    // Seed 8 rolls the second schedule.
    [Theory]
    [InlineData(typeof(basicBeh_15), "enact", true, "W1 S10 S17 S24 S31")]
    [InlineData(typeof(eliteBeh_15), "en", false, "S4 S8 S12 S16 S20")]
    [InlineData(typeof(enemyBeh12), null, false, "S1 S9 S17")]
    [InlineData(typeof(enemyBeh_13), null, true, "S2 S9 S15")]
    [InlineData(typeof(enemyBeh_13_2), null, true, "W2 W11 W20 W29 S35 S42 S48")]
    [InlineData(typeof(enemyBeh_13), null, true, "S2 S8 S14", 8)]
    [InlineData(typeof(enemyBeh_13_2), null, true, "W2 W11 W20 W29 S35 S42 S48 S54", 8)]
    [InlineData(typeof(memeBeh_15), "oneshot", false, "W9 S17 S24 W33 S41 S48 W57")]
    public void TriggeredEnemiesKeepTheirScheduleAndTurnHostile(Type script, string flag, bool hostile, string schedule, int seed = 7)
    {
        // With the seed fixed the rolls repeat from run to run; the seed 8 rows differ from their
        // seed 7 twins only here.
        UnityEngine.Random.InitState(seed);
        GameObject e = Enemy(0, 0, typeof(BoxCollider), script), first = Unit(1, 0), second = Unit(0, -13);
        // The enemy starts neutral, Untagged on layer 0, so a switch to Enemy and layer 9 is
        // visible.
        e.tag = "Untagged";
        e.layer = 0;
        Of<BoxCollider>(e).isTrigger = true;
        // The trigger reaches 2 units each way on x and z from the origin, so first at x = 1 is
        // inside at once, while second at z = -13 only gets there by walking toward (0, 0, 1).
        Of<BoxCollider>(e).size = new Vector3(4, 2, 4);
        if (flag != null)
            script.GetField(flag).SetValue(Of(e, script), true);
        Of<unitHealth>(first).startingHealth = Of<unitHealth>(second).startingHealth = 1000;
        Of<UnityEngine.AI.NavMeshAgent>(second).SetDestination(new Vector3(0, 0, 1));
        Assert.Equal(schedule, Schedule(e, 60));
        Assert.Equal(hostile ? "Enemy" : "Untagged", e.tag);
        Assert.Equal(hostile ? 9 : 0, e.layer);
    }

    /// <summary>
    /// Times may be fractional, as W10.5 shows, and an empty string means no event during the run.
    /// </summary>
    [Theory]
    [InlineData(typeof(eliteLane1_beh), 0, "W2 W10.5 W19 S28 S35 S42 S49 S56")]
    [InlineData(typeof(last_lane_beh), 1, "W2 W10 W18 S27 S44 S53")]
    [InlineData(typeof(last_lane_beh), 2, "W2 W10 W18 S35 S44")]
    [InlineData(typeof(secondLane_beh), 0, "W4 W12 W20 S29 S38 S47 S56 S65")]
    [InlineData(typeof(scriptus), 3, "S3 S9 S15 S21 S27")]
    [InlineData(typeof(w2s2_beh), 0, "C2 S11 S18 S25 S32 S39")]
    [InlineData(typeof(w2s4_1_beh), 0, "C2 W6 S15 S24 S33")]
    [InlineData(typeof(w2s4_beh), 0, "C2 S6 W13 S22 S31")]
    [InlineData(typeof(w3s1_beh), 0, "C6 S12 S19 S26 S33 S40")]
    [InlineData(typeof(cannonBeh12), 0, "")]
    public void LaneEnemiesKeepTheScheduleFromStart(Type script, int setting, string schedule)
    {
        GameObject e = Enemy(0, 0, script);
        Unit(0, 300);
        // scriptus takes the setting as delay, the others as arch; where the script has no field
        // of that name GetField gives null, the ?. skips the set and the setting goes unused.
        script.GetField(script == typeof(scriptus) ? "delay" : "arch")?.SetValue(Of(e, script), setting);
        Assert.Equal(schedule, Schedule(e, 70));
    }

    /// <summary>
    /// yes watches a commander that can shoot and no one whose commanderShoot.en is off; after one
    /// frame only yes should silence its enemy and show its object, while f keeps shooting and kept
    /// stays hidden.
    /// </summary>
    [Fact]
    public void PredictorSilencesAndActivatesOnlyWhenTheCommanderCanShoot()
    {
        GameObject armed = Commander(), unarmed = Commander(), e = Enemy(), f = Enemy(), shown = Make("Untagged", 0, 0), kept = Make("Untagged", 0, 0);
        // Both objects start inactive so any activation shows.
        shown.SetActive(false);
        kept.SetActive(false);
        Of<commanderShoot>(unarmed).en = false;
        last_lane_predictor yes = Make("Untagged", 0, 0, typeof(last_lane_predictor)).GetComponent<last_lane_predictor>();
        last_lane_predictor no = Make("Untagged", 0, 0, typeof(last_lane_predictor)).GetComponent<last_lane_predictor>();
        yes.commander = armed;
        no.commander = unarmed;
        yes.enemies = new[] { e };
        no.enemies = new[] { f };
        yes.activates = new[] { shown };
        no.activates = new[] { kept };
        Host.Frame();
        Assert.False(Of<enemyShoot>(e).en || kept.activeSelf);
        Assert.True(Of<enemyShoot>(f).en && shown.activeSelf);
    }

    /// <summary>
    /// u entering the bombTrigger at the origin arms the bomber: three C events 4 s apart and a
    /// hostile bomb. Then u, and a frame later v, reach the bomber; its flash starts between 0.18
    /// and 0.28 s and by 0.53 s the bomb is gone, u is down from 15 to -285 and v from 1000 to 700.
    /// </summary>
    [Fact]
    public void BomberArmsChargesAndBlowsUpTheUnitsThatReachedIt()
    {
        GameObject bomb = Make("Untagged", 0, 20), bomber = Enemy(0, 10, typeof(BoxCollider), typeof(ACTIVATOR), typeof(Exploder), typeof(bomberEND));
        GameObject alarm = Box(0, 0, typeof(bombTrigger)), u = Unit(0, -9), v = Unit(0, -9), flash = Child(bomber, typeof(ParticleSystem));
        Of<BoxCollider>(bomber).isTrigger = true;
        Of<bombTrigger>(alarm).bomb = Of<ACTIVATOR>(bomber).bomb = bomb;
        Of<ACTIVATOR>(bomber).realy = Of<Exploder>(bomber).ene = true;
        Of<ACTIVATOR>(bomber).pS = new[] { Of<ParticleSystem>(flash) };
        Of<Exploder>(bomber).nulb = 1;
        Of<unitHealth>(v).startingHealth = 1000;
        Host.Frame();
        // One frame with no unit at the alarm leaves the bomb neutral.
        Assert.Equal("Untagged", bomb.tag);
        u.transform.position = new Vector3(0, 0, 0);
        Assert.Equal("C1 C5 C9", Schedule(bomber, 10));
        Assert.True(bomb.tag == "Enemy" && bomb.layer == 9);

        u.transform.position = bomber.transform.position;
        Host.Frame();
        v.transform.position = bomber.transform.position;
        Host.Run(0.18f);
        Assert.False(Of<ParticleSystem>(flash).isPlaying);
        Host.Run(0.1f);
        Assert.True(Of<ParticleSystem>(flash).isPlaying && bomb.activeInHierarchy);
        Assert.Equal(15, Of<unitHealth>(u).currentHealth);
        Host.Run(0.25f);
        Assert.False(bomb.activeInHierarchy);
        Assert.Equal(-285, Of<unitHealth>(u).currentHealth);
        Assert.Equal(700, Of<unitHealth>(v).currentHealth);
    }

    /// <summary>
    /// After 15 damage, the amount the mine test uses for its zero case, and one frame, the
    /// bomber's ACTIVATOR, Exploder and unitMelee flags are all expected off; a unit then standing
    /// on it for 3 s sees no event, keeps its 15 health, and the bomb stays active.
    /// </summary>
    [Fact]
    public void DeadBomberIsDisarmed()
    {
        GameObject bomb = Make("Untagged", 0, 20), bomber = Enemy(0, 10, typeof(BoxCollider), typeof(ACTIVATOR), typeof(Exploder), typeof(bomberEND)), u = Unit(0, -9);
        Of<BoxCollider>(bomber).isTrigger = true;
        Of<ACTIVATOR>(bomber).bomb = bomb;
        Of<ACTIVATOR>(bomber).pS = new ParticleSystem[0];
        Of<ACTIVATOR>(bomber).realy = Of<Exploder>(bomber).ene = true;
        Of<Exploder>(bomber).nulb = 1;
        Host.Frame();
        Of<enemyHealth>(bomber).TakeDamage(15);
        Host.Frame();
        Assert.False(Of<ACTIVATOR>(bomber).realy || Of<Exploder>(bomber).ene || Of<unitMelee>(bomber).en);
        u.transform.position = bomber.transform.position;
        Assert.Equal("", Schedule(bomber, 3));
        Assert.Equal(15, Of<unitHealth>(u).currentHealth);
        Assert.True(bomb.activeInHierarchy);
    }
}
