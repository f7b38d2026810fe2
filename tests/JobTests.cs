/*
 * Drives the game's scripts through the same commands the example reads, then checks what they
 * print, their fields and the engine's statics. Time passes only through wait commands at 60
 * frames a second. A pair of waits just before and just after a moment, such as 1.9 and 2.1
 * seconds, pins when a change happens. Trigger tests pass exact object names, and names that
 * nearly match show that the scripts ignore others.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

/// <summary>
/// One test a job of the design, through the example's own commands, then the rules the jobs rest
/// on. All in one class, so they run one at a time over the game's and the engine's static state;
/// each test sets what it reads. Objects that the example makes start on; a test switches one off
/// first where it checks that the game switches it on.
/// </summary>
public class JobTests
{
    readonly StringWriter output = new StringWriter();

    /// <summary>
    /// xUnit builds a new instance for each test, so each test gets its own writer; SetOut comes
    /// first, so every line printed after it lands there.
    /// </summary>
    public JobTests()
    {
        Console.SetOut(output);
        // Earlier tests may leave time scale or volume at 0, and the setters print only on a
        // change.
        Time.timeScale = 1;
        AudioListener.volume = 1;
    }

    /// <summary>
    /// A failing command prints "not understood" instead of throwing, so it shows only through the
    /// asserts that follow.
    /// </summary>
    static void Run(params string[] commands)
    {
        foreach (var c in commands) Program.Command(c);
    }

    /// <summary>
    /// Works because Load stores each script under its own class name.
    /// </summary>
    static T Get<T>() where T : MonoBehaviour => (T)Program.scene[typeof(T).Name];

    [Fact]
    public void Menu_shows_the_ad_loads_level_select_and_toggles_panels_and_sound()
    {
        // wait 1 runs 60 frames, enough for Start and for any invoke due within a second.
        Run("load game_manager", "click plays", "wait 1");
        Assert.Contains("ad shown", output.ToString());
        Assert.Equal(1, Application.loadedLevel);
        var gm = Get<game_manager>();
        Run("click extoff");
        Assert.False(gm.exit.activeSelf);
        Run("click extact");
        Assert.True(gm.exit.activeSelf);
        Run("click setof");
        Assert.False(gm.setting.activeSelf);
        Run("click set");
        Assert.True(gm.setting.activeSelf);
        Run("click soundoff");
        Assert.True(gm.a.mute);
        Run("click soundon");
        Assert.False(gm.a.mute);
        Run("click quits");
        Assert.Contains("game quits", output.ToString());
    }

    [Fact]
    public void Level_select_stores_the_level_and_back_buttons_restore_time_and_volume()
    {
        // Reset first, so the 7 seen afterwards can only come from the click.
        map_animation.level = 0;
        Run("load game_manager", "click level7_car");
        Assert.Equal((7, 2), (map_animation.level, Application.loadedLevel));
        // Both set to 0 so the check shows back_play restoring them to 1.
        Time.timeScale = 0;
        AudioListener.volume = 0;
        Run("click back_play");
        Assert.Equal((1f, 1f, 0), (Time.timeScale, AudioListener.volume, Application.loadedLevel));
        Run("click back_level");
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void Car_select_stores_the_car_and_starts_the_intro()
    {
        select.car = 0;
        // Both scripts share one scene; the click hands 4 to select_car as its argument.
        Run("load game_manager select", "click select_car 4", "click animat");
        Assert.Equal((4, 3), (select.car, Application.loadedLevel));
    }

    [Fact]
    public void Intro_swaps_views_at_2_s_while_the_enemy_drives_its_targets()
    {
        // Load named the array's objects target0 and target1, and the moves place them before any
        // frame runs.
        Run("load animat cameras enemy game_manager", "move enemy.target.0 12 0 0", "move enemy.target.1 12 0 12");
        var (intro, cams, car) = (Get<animat>(), Get<cameras>(), Get<enemy>());
        intro.c1.SetActive(false);
        cams.cam1.SetActive(false);
        car.s.SetActive(false);
        // 114 frames fall just under the 2 s swap; the next 0.2 s takes the run past it.
        Run("wait 1.9");
        Assert.True(intro.im.activeSelf && cams.cam2.activeSelf && car.c1.activeSelf);
        Assert.True(car.s.activeSelf);
        Run("wait 0.2");
        Assert.False(intro.im.activeSelf || intro.c.activeSelf || cams.cam2.activeSelf);
        Assert.True(intro.c1.activeSelf && intro.s.activeSelf && cams.cam1.activeSelf);
        Assert.False(car.c1.activeSelf || car.p.activeSelf);
        Assert.True(car.c2.activeSelf);
        Run("wait 1.5");
        // Engine.Run logs exceptions from game methods by type name, which this search catches for
        // the usual names ending in Exception.
        Assert.DoesNotContain("Exception", output.ToString());
        Run("click play_level");
        Assert.Equal(4, Application.loadedLevel);
    }

    [Fact]
    public void Chase_shows_only_the_stored_level_and_car_and_a_car_outside_1_to_4_changes_none()
    {
        map_animation.level = 3;
        select.car = 2;
        Run("load game_manager");
        var gm = Get<game_manager>();
        // Switched off so the next frames must switch them back on; 0.1 s is 6 frames.
        gm.p3.SetActive(false);
        gm.d3.SetActive(false);
        gm.hc2.SetActive(false);
        Run("wait 0.1");
        Assert.True(gm.p3.activeSelf && gm.d3.activeSelf && gm.hc2.activeSelf && gm.c2.activeSelf);
        Assert.False(gm.p1.activeSelf || gm.p10.activeSelf || gm.d2.activeSelf || gm.d10.activeSelf);
        Assert.False(gm.hc1.activeSelf || gm.hc3.activeSelf || gm.hc4.activeSelf);
        // With a car outside 1 to 4, hc1, switched on by hand, stays on next to hc2.
        select.car = 5;
        gm.hc1.SetActive(true);
        Run("wait 0.1");
        Assert.True(gm.hc1.activeSelf && gm.hc2.activeSelf);
    }

    [Fact]
    public void Car_drives_level_toward_each_target_in_turn()
    {
        // Speed is static, so it is set before the load. Traced: 15 frames at 20 units/s cover 5
        // units, and the car ends at (5, 0, 0) with its height held at 0, though the first target
        // sits at y 5.
        ExampleClass.Speed = 20;
        Run("load ExampleClass", "move ExampleClass.target.0 10 5 0", "move ExampleClass.target.1 10 0 10", "wait 0.25");
        var car = Get<ExampleClass>();
        Assert.Equal(new Vector3(5, 0, 0), car.transform.position);
        Run("wait 0.5");
        // Another 10 units: 5 reach (10, 0, 0) under the first target, and 5 more head toward (10,
        // 0, 10). Vector3 equality accepts any gap under 1e-5.
        Assert.Equal(new Vector3(10, 0, 5), car.transform.position);
        Assert.Equal(1, car.c);
        // Zero x and z in the rotation mean a turn about Y only, with no pitch or roll.
        Assert.Equal((0f, 0f), (car.transform.rotation.x, car.transform.rotation.z));
        Run("wait 1");
        Assert.Equal(3, car.c);
        Assert.DoesNotContain("Exception", output.ToString());
    }

    [Fact]
    public void Gauge_shows_the_gap_and_from_300_blinks_the_alert()
    {
        Run("load distance alert", "move distance.other 300 0 0", "wait 0.5");
        var (gauge, blink) = (Get<distance>(), Get<alert>());
        // At a gap of exactly 300, check is 1; the alert's states are then sampled a second apart.
        Assert.Equal(("300/Km", 1), (gauge.t.text, distance.check));
        Assert.True(gauge.escapeing.activeSelf && blink.alert1.activeSelf);
        Run("wait 1");
        Assert.False(blink.alert1.activeSelf);
        Run("wait 1");
        Assert.True(blink.alert1.activeSelf && blink.chas.activeSelf);
        Run("wait 1.6");
        Assert.False(blink.chas.activeSelf);

        // The unrounded gap decides: 299.96 shows "300/Km" with check 0.
        Run("move distance.other 299.96 0 0", "wait 0.1");
        Assert.Equal(("300/Km", 0), (gauge.t.text, distance.check));
        Assert.False(gauge.escapeing.activeSelf);
    }

    /// <summary>
    /// The trigger name the police scripts react to, quoted so Program keeps its space.
    /// </summary>
    const string Police = "enter colision_detect \"PoliceCar (1)\"";

    [Fact]
    public void Police_hits_cost_a_green_each_and_the_fourth_busts_the_run()
    {
        // Count, Speed, level and lock all outlive a test, so each is reset here; lock starts at 0
        // and level at 3, the value the fourth hit is expected to store.
        colision_detect.Count = 0;
        ExampleClass.Speed = 21;
        map_animation.level = 3;
        PlayerPrefs.SetInt("lock", 0);
        Run("load colision_detect", "wait 0.1", Police, Police, Police);
        var cd = Get<colision_detect>();
        Assert.False(cd.green1.activeSelf || cd.green2.activeSelf || cd.green3.activeSelf);
        Assert.Equal(33f, ExampleClass.Speed);
        cd.crim.SetActive(false);
        cd.busted.SetActive(false);
        cd.panels.SetActive(false);
        Run(Police);
        Assert.Equal(0f, ExampleClass.Speed);
        Assert.True(cd.crim.activeSelf);
        Assert.Equal(3, PlayerPrefs.GetInt("lock"));
        // The bust screen follows the fourth hit within 1.1 s; the panels are still off at 5.9 s
        // and show by 6.1 s.
        Run("wait 1.1");
        Assert.True(cd.busted.activeSelf);
        Assert.False(cd.panels.activeSelf);
        Run("wait 4.8");
        Assert.False(cd.panels.activeSelf);
        Run("wait 0.2");
        Assert.True(cd.panels.activeSelf);
        Assert.Equal(0f, AudioListener.volume);
        Assert.Contains("ad shown", output.ToString());
    }

    [Fact]
    public void Level_10_leaves_lock_and_a_fifth_hit_changes_nothing()
    {
        // With level 10 and lock 5, four hits must leave lock alone; the fifth runs with Speed 21
        // and crim off, to show it changes neither.
        colision_detect.Count = 0;
        map_animation.level = 10;
        PlayerPrefs.SetInt("lock", 5);
        Run("load colision_detect", Police, Police, Police, Police);
        Assert.Equal(5, PlayerPrefs.GetInt("lock"));
        var cd = Get<colision_detect>();
        cd.crim.SetActive(false);
        ExampleClass.Speed = 21;
        Run(Police);
        Assert.Equal(21f, ExampleClass.Speed);
        Assert.False(cd.crim.activeSelf);
    }

    [Fact]
    public void Police_on_the_road_shows_the_busted_bar()
    {
        Run("load close_busted");
        var cb = Get<close_busted>();
        cb.bar.SetActive(false);
        cb.tx.SetActive(false);
        Run("enter close_busted \"PoliceCar (1)\"");
        Assert.True(cb.bar.activeSelf && cb.tx.activeSelf);
    }

    [Fact]
    public void Level_fail_mutes_then_shows_the_fail_screen_and_freezes_time()
    {
        // wait 0.1 lets Start run before the ad service is marked not ready.
        Run("load levelfail", "wait 0.1");
        Advertisement.isInitialized = false;
        var lf = Get<levelfail>();
        lf.escq.SetActive(false);
        lf.fails.SetActive(false);
        // "Sedan " has a trailing space and is the exact name this script reacts to; 1.9 s is just
        // before the fail screen.
        Run("enter levelfail \"Sedan \"", "wait 1.9");
        Assert.True(lf.a.mute && lf.escq.activeSelf);
        Run("wait 0.2");
        Assert.False(lf.escq.activeSelf);
        Assert.True(lf.fails.activeSelf);
        // From here time scale is 0, so in this engine only Update, real-time waits and per-frame
        // yields still advance; the ad shows within 0.5 s of becoming ready.
        Assert.Equal((0f, 0f), (AudioListener.volume, Time.timeScale));
        Assert.DoesNotContain("ad shown", output.ToString());
        Advertisement.isInitialized = true;
        Run("wait 0.5");
        Assert.Contains("ad shown", output.ToString());
    }

    [Fact]
    public void Second_sedan_swaps_the_car()
    {
        Run("load cam_opens");
        var co = Get<cam_opens>();
        co.car.SetActive(false);
        co.pl.SetActive(false);
        Run("enter cam_opens \"Sedan (1)\"");
        Assert.False(co.pl1.activeSelf || co.car1.activeSelf);
        Assert.True(co.car.activeSelf && co.pl.activeSelf);
    }

    [Fact]
    public void Triggers_ignore_other_names()
    {
        colision_detect.Count = 0;
        Run("load colision_detect close_busted levelfail cam_opens");
        // Cleared after the load, so any printed reaction to these near-miss names fails the empty
        // check.
        output.GetStringBuilder().Clear();
        // Each name differs from one used above only by a suffix or a space.
        Run("enter colision_detect \"PoliceCar\"", "enter close_busted \"PoliceCar (2)\"",
            "enter levelfail \"Sedan\"", "enter cam_opens \"Sedan (1) \"", "wait 2.5");
        Assert.Equal(0, colision_detect.Count);
        Assert.Equal("", output.ToString());
    }

    [Fact]
    public void Pause_holds_invokes_but_not_updates_and_resume_restart_next_undo_it()
    {
        Run("load game_manager distance alert", "wait 0.1");
        Advertisement.isInitialized = false;
        // The move comes after the pause, so "10/Km" after 5 s at time scale 0 shows that Update
        // still runs.
        Run("click pause", "move distance.other 10 0 0", "wait 5");
        var (gm, gauge, blink) = (Get<game_manager>(), Get<distance>(), Get<alert>());
        Assert.True(gm.paused.activeSelf && gm.a.mute);
        Assert.Equal((0f, 0f), (AudioListener.volume, Time.timeScale));
        Assert.Equal("10/Km", gauge.t.text);
        Assert.True(blink.chas.activeSelf);
        Advertisement.isInitialized = true;
        Run("wait 0.5");
        Assert.Contains("ad shown", output.ToString());
        Run("click resume");
        Assert.False(gm.paused.activeSelf || gm.a.mute);
        Assert.Equal((1f, 1f), (AudioListener.volume, Time.timeScale));

        // An ad that is not ready by resume is not shown during the chase.
        Advertisement.isInitialized = false;
        Run("click pause", "click resume");
        Advertisement.isInitialized = true;
        output.GetStringBuilder().Clear();
        Run("wait 1");
        Assert.DoesNotContain("ad shown", output.ToString());
        Time.timeScale = 0;
        AudioListener.volume = 0;
        // restart and next must each undo a paused state; next also puts Speed back to 21.
        Run("click restart");
        Assert.Equal((1f, 1f, 4), (AudioListener.volume, Time.timeScale, Application.loadedLevel));
        Time.timeScale = 0;
        ExampleClass.Speed = 0;
        Run("click next");
        Assert.Equal((1f, 21f, 1), (Time.timeScale, ExampleClass.Speed, Application.loadedLevel));
    }
}
