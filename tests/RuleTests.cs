/*
 * Drives the two example games through the Play helpers and checks the transcript each run
 * returns: level grids set by saved progress, crash damage by speed and surface, the bomb
 * countdown and drop, pause toggling, menu buttons, gun advice and the rate prompt. Most scripts
 * extend Play's shared prefixes such as Briefed, Takeoff or Aboard, so later commands rely on the
 * state those reach. Prefs strings seed saved values before the scene starts, and assertions read
 * key=value fields, inspect lines and GUI styles after a chosen command.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>The rules and error paths that the jobs rest on.</summary>
public class RuleTests
{
    [Fact]
    public void LevelGridsOpenOnlyUnlockedLevels()
    {
        // Rated 8 keeps the rate prompt away, as the last test checks. With LevelClear1 at 4 the
        // grid must show custom13 to custom15 but not custom16, and a click must load build index
        // 4.
        string gunship = Play.Gunship("mainmenu", "frame\nclick 600 200\nframe\nframe\nshow\nclick 880 230\nframe", "LevelClear1 int 4", "Rated int 8");
        string grid = Play.After(gunship, "show");
        Assert.All(new[] { "custom13", "custom14", "custom15" }, style => Assert.Contains(style, grid));
        Assert.DoesNotContain("custom16", grid);
        Assert.Equal(4, Regex.Matches(grid, "custom22").Count);
        Assert.Contains("load 4 gunshipbattlescene3", gunship);

        // Only UnlockedLevel3 holds TRUE in capitals; UnlockedLevel2 holds lowercase true, and the
        // test needs its button absent.
        string hunt = Play.Hunt("menu", "frame\nclick 250 500\nframe\nframe\nshow\nclick 630 250\nframe",
            "UnlockedLevel3 string TRUE", "UnlockedLevel2 string true");
        grid = Play.After(hunt, "show");
        Assert.Contains("\"3\" levelButton", grid);
        Assert.DoesNotContain("\"2\" levelButton", grid);
        // The six "n" levelLocked entries are the remaining grid cells.
        Assert.Equal(6, Regex.Matches(grid, "\"n\" levelLocked").Count);
        Assert.Contains("load 5 loading5", hunt);
    }

    [Fact]
    public void LandingSpeedLimitsAndHitsCostDamage()
    {
        // At 5 or so on the keys: a hard pad landing costs 300 once and does not park; terrain below 15 costs 300.
        string keys = Play.Gunship("2", Play.Takeoff + Play.Climb + Play.Slow + "wait 3\ncollide Gunship Pad\ninspect Gunship\ncollide Gunship Terrain\ninspect Gunship");
        Assert.Equal("False", Play.First(Play.After(keys, "collide Gunship Pad"), "isreached"));
        Assert.Equal("700", Play.First(Play.After(keys, "collide Gunship Pad"), "health"));
        Assert.Equal("400", Play.Last(keys, "health"));
        Assert.Contains("sound CarCrash", keys);

        // At rest: fire costs 200; a barrier shows the blockage warning until the contact ends.
        string rest = Play.Gunship("2", Play.Briefed + "collide Gunship Fire\ninspect Gunship\ncollide Gunship Barrier\nframe\nshow\nleave Gunship Barrier\nframe\nshow");
        Assert.Equal("800", Play.Last(rest, "health"));
        Assert.Contains("Blockage", Play.After(rest, "collide Gunship Barrier"));
        Assert.DoesNotContain("Blockage", Play.After(rest, "leave Gunship Barrier"));

        // Tilted on Android the craft banks and flies at 30: fire at blast speed and terrain take all health, and the mission fails.
        string tilted = Play.Takeoff + Play.Climb + "platform Android\ntilt 0.1 0 0\nwait 0.1\n";
        foreach (string hit in new[] { "Fire", "Terrain" })
        {
            string output = Play.Gunship("2", tilted + "collide Gunship " + hit + "\ninspect Gunship\nframe\nshow");
            Assert.Equal("0", Play.Last(output, "health"));
            // Index 5 is the third rotation figure after the three position values; banking must
            // make it negative.
            Assert.True(Play.Position(output, "Gunship")[5] < 0);
            Assert.Contains("custom11", Play.After(output, "show"));
        }

        // Level 3 deploys near the target only at speed 10 or less.
        string fast = Play.Gunship("3", tilted + "wait 3\ninspect Gunship\ninspect Squad1");
        // Index 2 is the z position; past 60 the squad must still be inactive.
        Assert.True(Play.Position(fast, "Gunship")[2] > 60);
        Assert.Contains("Squad1: inactive", fast);
    }

    [Fact]
    public void CountdownEndWithTheBombAboardWrecksTheCraftAndKillsThePolice()
    {
        // Wait 110 runs the countdown out with the bomb still aboard. Police is destroyed, its
        // death camera and ragdoll remain, and the prefs dump must hold Death = 1.
        string output = Play.Gunship("2", Play.Aboard + "wait 110\ninspect Wreck(Clone)\ninspect Police\ninspect PoliceDeathCam\ninspect Ragdoll(Clone)\nshow\nprefs");
        Assert.Contains("Wreck(Clone): active", output);
        Assert.Contains("no object named Police\n", output);
        Assert.Contains("PoliceDeathCam: active", output);
        Assert.Contains("Ragdoll(Clone): active", output);
        Assert.Contains("custom11", Play.After(output, "show"));
        Assert.Contains("Death = 1", output);

        // A bomb dropped before the end gives smoke when the countdown runs out.
        Assert.Contains("Smoke(Clone): active", Play.Gunship("2", Play.Aboard + Play.Drop + "wait 110\ninspect Smoke(Clone)"));
    }

    [Fact]
    public void BombDroppedOnLandBursts()
    {
        // After the terrain contact, 4.1 seconds pass before the check. gameOver must be True, and
        // no LevelClear1 may be saved.
        string output = Play.Gunship("2", Play.Aboard + Play.Drop + "collide drop(Clone) Terrain\nwait 4.1\ninspect drop(Clone)\ninspect Particles(Clone)\nprefs");
        Assert.Contains("\nTerrain\n", output);
        Assert.Equal("True", Play.Last(output, "gameOver"));
        Assert.Contains("Particles(Clone): active", output);
        Assert.DoesNotContain("LevelClear1", output);
    }

    [Fact]
    public void EscapeTogglesPauseButLeavesTimeAndPAfterAFailure()
    {
        // Five fire hits at 200 each take the full 1000 health. The later Escape presses must
        // neither pause nor unpause.
        string output = Play.Gunship("2", Play.Briefed + "key Escape\nframe\ninspect GUIMan\nkey Escape\nframe\ninspect GUIMan\n"
            + string.Concat(Enumerable.Repeat("collide Gunship Fire\n", 5)) + "frame\nkey Escape\nframe\ninspect GUIMan\nwait 1\ninspect GUIMan\nkey Escape\nframe\ninspect GUIMan");
        // Only the first pair of Escape presses may write these lines.
        Assert.Single(Regex.Matches(output, "\npaused\n"));
        Assert.Single(Regex.Matches(output, "\nUnpaused\n"));
        string failed = Play.After(output, "collide Gunship Fire");
        Assert.Equal(3, Regex.Matches(failed, "p=True").Count);
        // The final timeT must be below the first timeT read after the hits.
        Assert.True(Play.Number(Play.Last(output, "timeT")) < Play.Number(Play.First(failed, "timeT")));
    }

    [Fact]
    public void PauseMenuButtonLeavesTheNextMissionRunning()
    {
        // The clicks open the pause menu and return to the main menu, then start the next mission.
        // The appended Takeoff must then play the rotor sound.
        string output = Play.Gunship("2", Play.Briefed + "click 60 60\nframe\nclick 870 320\nframe\nframe\nclick 600 200\nframe\nclick 370 230\nframe\n" + Play.Takeoff);
        string menu = Play.After(output, "click 870 320");
        Assert.Contains("load 1 mainmenu", menu);
        Assert.Contains("sound click", Play.After(menu, "click 600 200"));
        Assert.Contains("sound rotorSound", menu);
    }

    [Fact]
    public void LoadingScreenRecommendsAGunByLevel()
    {
        // Level 9 with Gun 0 shows the advice. The click must store Gun 1, and wait 3.1 lets build
        // index 10 load.
        string chosen = Play.Hunt("9", "frame\nshow\nclick 640 560\nframe\nprefs\nwait 3.1", "Gun int 0");
        Assert.Contains("The Recommended Gun For this Hunt is", chosen);
        Assert.Contains("Gun = 1", chosen);
        Assert.Contains("load 10 hunt10", chosen);

        // At level 17 Gun 1 already matches, so the continue button keeps it.
        string kept = Play.Hunt("17", "frame\nshow\nclick 640 660\nframe\nprefs\nwait 3.1", "Gun int 1");
        Assert.Contains("CONTINUE WITH CURRENT GUN", kept);
        Assert.Contains("Gun = 1", kept);
        Assert.Contains("load 18 hunt18", kept);

        // With Gun 2 neither level 15 nor 17 may show advice.
        Assert.DoesNotContain("Recommended", Play.Hunt("15", "frame\nshow", "Gun int 2"));
        Assert.DoesNotContain("Recommended", Play.Hunt("17", "frame\nshow", "Gun int 2"));
    }

    [Fact]
    public void RatePromptOpensUntilRated()
    {
        // LevelClear1 at 3 with no Rated key opens the prompt. Accepting it must store Rated 8.
        string rated = Play.Gunship("mainmenu", "frame\nshow\nclick 400 440\nframe\nprefs", "LevelClear1 int 3");
        Assert.Contains("Would you like to Rate Us?", rated);
        Assert.Contains("open URL https://play.google.com/store/apps/details?id=com.example.app", rated);
        Assert.Contains("Rated = 8", rated);

        // The other button must close the prompt for the rest of the run.
        string later = Play.Gunship("mainmenu", "frame\nclick 800 440\nframe\nframe\nshow", "LevelClear1 int 3");
        Assert.DoesNotContain("Rate Us", Play.After(later, "show"));

        // Rated 8, or LevelClear1 below 3, keeps the prompt shut.
        Assert.DoesNotContain("Rate Us", Play.Gunship("mainmenu", "frame\nshow", "LevelClear1 int 3", "Rated int 8"));
        Assert.DoesNotContain("Rate Us", Play.Gunship("mainmenu", "frame\nshow", "LevelClear1 int 2"));
    }
}
