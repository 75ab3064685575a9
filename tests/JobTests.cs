/*
 * Each fact plays one scene of an example game through Play.Gunship, Play.Hunt or Host.Run with a
 * script of newline-separated steps such as frame, click, key, axis, wait, collide, send, inspect,
 * prefs and show, then asserts on the text the run produces. Shared step strings like
 * Play.Takeoff, Climb, Slow, Landed, Aboard and Drop are joined ahead of a test's own steps.
 * Assertions narrow the text with Play.After, First, Last, Position and Number, so the order of
 * steps decides which part of the output a check reads.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>One test a job, played through the example's host as a user plays it.</summary>
public class JobTests
{
    [Fact]
    public void GunshipMenuSettingsLinksQuitAndCar()
    {
        string output = Play.Gunship("mainmenu",
            "frame\nclick 600 310\nframe\nclick 640 250\nframe\nclick 640 370\nframe\nframe\ninspect MainMenu\nprefs\n" // Settings: sound, music off
            + "click 1100 680\nframe\nclick 640 410\nframe\nclick 640 540\nframe\n"                       // back, share, more apps
            + "key Escape\nframe\nclick 750 440\nframe\nframe\nshow\nkey Escape\nframe\ninspect Car\nclick 400 440\nframe\nframe");
        Assert.Contains("AudioSource (disabled)", output);
        Assert.Contains("Sound = 0", output);
        Assert.Contains("Music = 0", output);
        Assert.Contains("open URL http://www.facebook.com/sharer/sharer.php", output);
        Assert.Contains("open URL https://play.google.com/store/apps/developer?id=ExampleDeveloper", output);
        // Only the text Play.After returns for the show marker is searched, so custom3 must turn
        // up there rather than anywhere in the run.
        Assert.Contains("custom3", Play.After(output, "show"));
        Assert.True(Play.Position(output, "Car")[4] > 0);
        // EndsWith needs quit and a single newline as the very last text, so anything written
        // after quit fails the test.
        Assert.EndsWith("quit\n", output);
    }

    [Fact]
    public void FlightStartsClimbsMovesTurnsAndParksOnThePad()
    {
        string output = Play.Gunship("2", Play.Takeoff + "inspect Gunship\n" + Play.Climb
            + "inspect Gunship\naxis Vertical 1\naxis Horizontal 0.5\nwait 3\ninspect Gunship\ninspect MainCamera\nshow\n"
            + "axis Vertical 0\naxis Horizontal 0\nwait 2.9\ncollide Gunship Pad\nframe\ninspect Gunship");
        Assert.Contains("sound rotorSound", output);
        Assert.Equal("1", Play.First(Play.After(output, "wait 6.5"), "pitch"));
        float[] climbed = Play.Position(Play.After(output, "wait 1"), "Gunship");
        float[] moved = Play.Position(Play.After(output, "wait 3"), "Gunship");
        Assert.True(climbed[1] > 3);
        // Index 1 is left out, so only travel in indices 0 and 2 counts: from (2, 4, 1) to (5, 4,
        // 4) sums 3 + 3 = 6, which passes.
        Assert.True(Math.Abs(moved[0] - climbed[0]) + Math.Abs(moved[2] - climbed[2]) > 5);
        Assert.True(moved[4] > 10);
        Assert.True(Play.Number(Play.First(Play.After(output, "wait 3"), "currentSpeed")) > 20);
        float[] camera = Play.Position(Play.After(output, "inspect MainCamera"), "MainCamera");
        // With precision 1 xUnit rounds both values to one decimal before comparing: moved[1] =
        // 12.34 expects 18.34, which rounds to 18.3, so a camera value of 18.32 passes and 18.36
        // fails.
        Assert.Equal(moved[1] + 6, camera[1], 1);
        Assert.Equal(moved[4], camera[4], 1);
        Assert.Contains("radarTex", Play.After(output, "show"));
        // The pattern counts draws whose rect is followed directly by blipTex with no quoted text
        // between, and exactly two must appear after show.
        Assert.Equal(2, Regex.Matches(Play.After(output, "show"), "\\) blipTex").Count);
        Assert.Equal("True", Play.Last(output, "isreached"));
        Assert.Equal("1000", Play.Last(output, "health"));
    }

    [Fact]
    public void TroopsLandOnThePadOrNearTheTargetByLevel()
    {
        string parked = Play.Gunship("2", Play.Landed + "inspect Squad1\ninspect MainCamera\ninspect Illumination");
        Assert.Contains("Squad1: active", parked);
        Assert.Contains("policecam (enabled)", parked);
        Assert.Contains("SmoothFollowBB (disabled)", parked);
        Assert.Contains("Illumination: inactive", parked);

        // Level 3 is played without the landing steps, and Squad1 must be inactive before the slow
        // steps yet active after wait 10.
        string near = Play.Gunship("3", Play.Takeoff + Play.Climb + "inspect Squad1\n" + Play.Slow + "wait 10\ninspect Squad1\ninspect Gunship");
        Assert.Contains("Squad1: inactive", near);
        Assert.Contains("Squad1: active", Play.After(near, "wait 10"));
        Assert.Contains("HeliControlsScript (disabled)", Play.After(near, "wait 10"));
    }

    [Fact]
    public void SquadRunsToTheBombAndBackAboard()
    {
        string output = Play.Gunship("2", Play.Landed + "wait 4\ninspect Squad1\nwait 8\ninspect Squad1\ninspect Squad2\ninspect BombAboard\ninspect GroundBomb\n"
            + "prefs\ninspect MainCamera\nshow\nkey Space\nframe\ninspect MainCamera\ninspect Gunship");
        string running = Play.After(output, "wait 4");
        Assert.Equal("True", Play.First(running, "TowardsBomb"));
        string back = Play.After(output, "wait 8");
        Assert.Contains("Squad1: inactive", back);
        Assert.Contains("Squad2: inactive", back);
        // Cutting at Squad2's indented heading makes Last read Squad2's own TowardsHeli; if that
        // heading were missing, IndexOf gives -1 and Substring throws.
        Assert.Equal("True", Play.Last(back.Substring(back.IndexOf("  Squad2:")), "TowardsHeli"));
        Assert.Contains("BombAboard: active", back);
        Assert.Contains("GroundBomb: inactive", back);
        Assert.Contains("Dest = 2", back);
        Assert.Contains("policecam (disabled)", back);
        Assert.Contains("Dispose the bomb outside of the city", back);
        string returned = Play.After(output, "key Space");
        Assert.Contains("SmoothFollowBB (enabled)", returned);
        Assert.Contains("HeliControlsScript (enabled)", returned);

        string hover = Play.Gunship("3", Play.Takeoff + Play.Climb + Play.Slow + "wait 10\naxis Vertical 0\nwait 9.3\ninspect Squad1\nwait 0.3\ninspect Squad1\n"
            + "wait 0.5\ninspect Squad1\ninspect MainCamera\ninspect Gunship\nshow");
        string climbing = Play.After(hover, "wait 0.3");
        Assert.Equal("True", Play.Last(climbing, "Up"));
        float low = Play.Position(Play.After(hover, "wait 9.3"), "Squad1")[1];
        // Squad1's index 1 must be above zero after wait 9.3 and larger still after wait 0.3.
        Assert.True(low > 0 && Play.Position(climbing, "Squad1")[1] > low);
        string handed = Play.After(hover, "wait 0.5");
        Assert.Contains("Squad1: inactive", handed);
        Assert.Contains("policecam (disabled)", handed);
        Assert.Contains("HeliControlsScript (enabled)", handed);
        Assert.Contains("Dispose the bomb outside of the city", handed);
    }

    [Fact]
    public void BombDroppedIntoWaterCompletesTheMission()
    {
        string output = Play.Gunship("2", Play.Aboard + "show\n" + Play.Drop + "collide drop(Clone) Water\nwait 4.1\nprefs\nshow\ninspect GUIMan\nwait 2\ninspect GUIMan");
        // The rect must print exactly as Rect.ToString writes it, whole numbers without decimals,
        // followed by the name custom2 and no quoted text.
        Assert.Contains("Button (1024, 396, 162, 162) custom2", output);
        Assert.Contains("GameComplete", output);
        Assert.Contains("LevelClear1 = 3", output);
        Assert.Contains("custom12", Play.After(output, "show"));
        // The final timeT value must appear in exactly two lines; the word boundary stops timeT=12
        // from also counting timeT=125.
        Assert.Equal(2, Regex.Matches(output, "timeT=" + Play.Last(output, "timeT") + "\\b").Count);
    }

    [Fact]
    public void MissionOverlayBriefsPausesAndOffersThePanels()
    {
        string output = Play.Gunship("2", "frame\nshow\nkey Space\nframe\nclick 60 60\nframe\ninspect GUIMan\nwait 1\ninspect GUIMan\ninspect MainCamera\n"
            + "click 400 320\nframe\nsend GUIMan Restart\nframe\nsend GUIMan next\nframe\nsend GUIMan Menu\nframe");
        Assert.Contains("\"Fly to the bomb location, Land the troops there.\"", output);
        Assert.Contains("paused", output);
        // The value read after wait 1 must occur exactly twice, so the timer text is the same at
        // the inspects on both sides of the wait.
        Assert.Equal(2, Regex.Matches(output, "timeT=" + Play.Last(Play.After(output, "wait 1"), "timeT") + "\\b").Count);
        Assert.Contains("SmoothFollowBB (disabled)", output);
        Assert.Contains("Unpaused", output);
        Assert.Contains("load 2 gunshipbattlescene1", Play.After(output, "send GUIMan Restart"));
        Assert.Contains("load 3 gunshipbattlescene2", Play.After(output, "send GUIMan next"));
        Assert.Contains("load 1 mainmenu", Play.After(output, "send GUIMan Menu"));

        string store = Play.Gunship("8", "frame\nsend GUIMan Missioncomplete\nframe\nshow\nclick 640 320\nframe");
        Assert.Contains("custom7", Play.After(store, "show"));
        Assert.DoesNotContain("custom6", Play.After(store, "show"));
        Assert.Contains("open URL https://store.example/apps/developer?id=0", store);
    }

    [Fact]
    public void HuntMenuPlaysLevelOneLinksMutesAndQuits()
    {
        string output = Play.Hunt("menu", "frame\nclick 900 500\nframe\nclick 60 680\nframe\nprefs\nclick 250 500\nframe\nframe\nshow\nclick 300 250\nframe\nprefs");
        Assert.Contains("open URL https://store.example/apps/dev?id=0", output);
        Assert.Contains("Sound = \"FALSE\"", output);
        Assert.Contains("UnlockedGun0 = \"TRUE\"", output);
        // The quoted 1 is the button text and levelButton its style name, in the order
        // GUI.Describe joins them.
        Assert.Contains("Button (256, 216, 128, 128) \"1\" levelButton", output);
        Assert.Contains("load 1 loading1", output);
        Assert.Contains("MissionObjective = \"HUNT DOWN THE NORDIC DEER\"", output);

        Assert.EndsWith("quit\n", Play.Hunt("menu", "frame\nkey Escape\nframe\nframe"));
    }

    [Fact]
    public void HuntLoadingScreenShowsTheObjectiveThenLoadsTheLevel()
    {
        // Given the third argument naming MissionObjective and its text, level 3 must draw exactly
        // that text in the missionObjective label, while level 1 with the same argument draws no
        // quoted HUNT text.
        string output = Play.Hunt("3", "frame\nshow\nwait 2.9\nwait 0.2", "MissionObjective string HUNT DOWN THE BLACK BUCK");
        Assert.Contains("Label (320, 414, 640, 144) \"HUNT DOWN THE BLACK BUCK\" missionObjective", output);
        Assert.Contains("load 4 hunt4", Play.After(output, "wait 0.2"));
        Assert.DoesNotContain("\"HUNT", Play.Hunt("1", "frame\nshow", "MissionObjective string HUNT DOWN THE BLACK BUCK"));
    }

    [Fact]
    public void WirePuzzleDestroysThePlayerAndMovesTheWire()
    {
        StringWriter output = new StringWriter();
        // The writer is shared with PressWire, which reads it while the host is still running.
        Host.Run("gunship", "wires", PressWire(output), output);
        string[] shows = Regex.Matches(output.ToString(), "Button \\((.*)\\) yellowwire").Select(m => m.Groups[1].Value).ToArray();
        Assert.NotEqual(shows[0], shows[1]);
        float[] wire = shows[0].Split(", ").Select(Play.Number).ToArray();
        // Index 1 plus index 3 of the first rect, y plus height, must not pass 648: a rect at y
        // 500 with height 148 just passes.
        Assert.True(wire[1] + wire[3] <= 648);
        Assert.Contains("no object named Player", output.ToString());
    }

    static IEnumerable<string> PressWire(StringWriter output)
    {
        yield return "frame";
        yield return "show";
        // This runs only when the host asks for the third step, so it reads the yellowwire rect
        // from the show step already written; with no match the split gives one empty entry and
        // rect[1] throws.
        string[] rect = Regex.Match(output.ToString(), "Button \\((.*)\\) yellowwire").Groups[1].Value.Split(", ");
        // Aims 10 units inside the rect's top-left corner: a rect at (300, 400, 60, 120) gives
        // click 310 410, which lands only if width and height exceed 10.
        yield return "click " + (Play.Number(rect[0]) + 10) + " " + (Play.Number(rect[1]) + 10);
        yield return "frame";
        yield return "wait 0.2";
        yield return "show";
        yield return "inspect Player";
    }

    [Fact]
    public void RiddlePrintsTheColourAndTenLettersDrawnFromIt()
    {
        string output = Play.Gunship("riddle", "frame\nclick 500 350\nframe\nwait 0.3");
        // The letters are the whole line after a line that is exactly YELLOW; an empty capture
        // fails the length check.
        string letters = Regex.Match(output, "\nYELLOW\n([A-Z]*)\n").Groups[1].Value;
        Assert.Equal(10, letters.Length);
        Assert.All(letters, c => Assert.Contains(c, "YELLOWPGDX"));
    }

    [Fact]
    public void WordPuzzleLogsItsWordAndALetterEveryFrame()
    {
        string[] lines = Play.Gunship("riddle", "frame\nframe").Split('\n');
        // Lines of exactly 20 capital letters are taken as the logged word: two frames must give
        // two identical ones, and exactly two single-letter lines.
        string[] words = lines.Where(l => Regex.IsMatch(l, "^[A-Z]{20}$")).ToArray();
        Assert.Equal(2, words.Length);
        Assert.Equal(words[0], words[1]);
        Assert.Equal(2, lines.Count(l => Regex.IsMatch(l, "^[A-Z]$")));
    }

    [Fact]
    public void EquipmentEquipsListedRandomAndSwappedItems()
    {
        string output = Play.Gunship("equipment", "frame\ninspect Hero\nsend RandomItemButton OnClick\ninspect Hero\n"
            + "send WeaponSlot OnClick\ninspect Hero\ninspect WeaponSlot\nsend WeaponSlot OnClick\ninspect WeaponSlot");
        string[] equipped = Regex.Matches(output, "equippedItems=(.*)").Select(m => m.Groups[1].Value).ToArray();
        Assert.Contains("warning: Can't resolve the item ID of 99", output);
        // The first equippedItems list must begin with a null slot, then an item with id 1 named
        // Sword, and later one with id 3 named Helmet.
        Assert.Matches("^\\[null, \\{id=1, .*name=\"Sword\".*\\{id=3, .*name=\"Helmet\"", equipped[0]);
        Assert.NotEqual(equipped[0], equipped[1]);
        Assert.StartsWith("[null, null, ", equipped[2]);
        Assert.Contains("heldItem={id=", output);
        // The last heldItem, after the second WeaponSlot click, must be null, while an earlier one
        // held an item.
        Assert.Equal("null", Play.Last(output, "heldItem"));
    }
}
