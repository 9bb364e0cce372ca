/*
 * Drives the category screen and the get-ready screen through Game.Run command scripts that start
 * at the splash, then checks the printed show snapshots, other printed lines (sounds, vibration,
 * analytics) and what PlayerPrefs holds afterwards. xUnit makes a new instance, and so a new Game
 * with its own data folder, for each test, so runs within one test share one PlayerPrefs file.
 * Category names appear lowercased in the snapshots.
 */
using UnityEngine;
using Xunit;

public class CategoryTests
{
    readonly Game game = new Game();

    /// <summary>
    /// ToMenu waits out the splash; the 1 second after clicking Arcade covers the delay, between
    /// 0.7 and 0.8 s in MenuTests, before SelectCategory opens.
    /// </summary>
    const string ToArcade = Game.ToMenu + "click Arcade\nwait 1\n";

    [Fact]
    public void CategoryAndRoundLengthAreChosenThenPlayOpensTheGetReadyScreen()
    {
        // Traced: shows[0] is the first visit, shows[1] follows the second category and the
        // 120-second length, shows[2] comes 0.6 s after Gioca and is still SelectCategory,
        // shows[3] 0.2 s later is Preparati.
        string output = game.Run(ToArcade + "show\nclick Scegli 2\nclick Tempo2\nshow\nclick Gioca\nwait 0.6\nshow\nwait 0.2\nshow\n");
        string[] shows = Game.Shows(output);

        // Since . matches no newline, each pattern ties a selection line to the Nome line two
        // below it: by default animali is selected (white) and cibo is not (clear).
        Assert.Matches("Immagine sprite 64x64 .*\nSelezione sprite selezione RGBA\\(1.00, 1.00, 1.00, 1.00\\)\n.*\nNome \"animali\"", shows[0]);
        Assert.Matches("Selezione sprite selezione RGBA\\(0.00, 0.00, 0.00, 0.00\\)\n.*\nNome \"cibo\"", shows[0]);
        Assert.Contains("Nome \"sport\"", shows[0]);
        Assert.Matches("Selezione sprite selezione RGBA\\(1.00, 1.00, 1.00, 1.00\\)\n.*\nNome \"cibo\"", shows[1]);
        Assert.Matches("Selezione sprite selezione RGBA\\(0.00, 0.00, 0.00, 0.00\\)\n.*\nNome \"animali\"", shows[1]);
        Assert.Contains("Tempo2 sprite 120on", shows[1]);
        Assert.Contains("GoogleAnalyticsV3 LogScreen: Seleziona categoria Arcade", output);
        Assert.Contains("GoogleAnalyticsV3 LogEvent: Arcade / Cibo 2m / Cibo / 1", output);
        Assert.StartsWith("SelectCategory", shows[2]);
        Assert.StartsWith("Preparati", shows[3]);
        // Scegli 2 is stored as index 1 under selectedCat plus the mode name, and Tempo2 as 120
        // seconds.
        Assert.Equal(1, PlayerPrefs.GetInt("selectedCatArcade"));
        Assert.Equal(120, PlayerPrefs.GetInt("tempo"));

        Assert.StartsWith("MainMenu", Game.Shows(game.Run(ToArcade + "click Indietro\nwait 0.1\nshow\n"))[0]);
    }

    [Fact]
    public void TheStoredChoiceIsReadBackPerModeOnANewVisit()
    {
        game.Run(ToArcade + "click Scegli 3\nclick Tempo3\n");

        string arcade = game.Run(ToArcade + "show\n");
        string mimo = game.Run(Game.ToMenu + "click Mimo\nwait 1\nshow\n");

        Assert.Matches("Selezione sprite selezione RGBA\\(1.00, 1.00, 1.00, 1.00\\)\n.*\nNome \"sport\"", arcade);
        Assert.Contains("Tempo3 sprite 180on", arcade);
        // Nothing was stored for Mimo, so film shows selected, while the length from the single
        // tempo key carries over to this mode.
        Assert.Matches("Selezione sprite selezione RGBA\\(1.00, 1.00, 1.00, 1.00\\)\n.*\nNome \"film\"", mimo);
        Assert.Contains("Tempo3 sprite 180on", mimo);
    }

    [Fact]
    public void EachRoundLengthLightsOnlyItsOwnSprite()
    {
        string[] shows = Game.Shows(game.Run(ToArcade + "show\nclick Tempo2\nshow\nclick Tempo3\nshow\n"));

        // The trailing space tells an unlit sprite from the lit one, whose name ends in on; with
        // nothing stored Tempo1 starts lit.
        Assert.Contains("Tempo1 sprite 60on", shows[0]);
        Assert.Contains("Tempo2 sprite 120 ", shows[0]);
        Assert.Contains("Tempo3 sprite 180 ", shows[0]);
        Assert.Contains("Tempo1 sprite 60 ", shows[1]);
        Assert.Contains("Tempo2 sprite 120on", shows[1]);
        Assert.Contains("Tempo2 sprite 120 ", shows[2]);
        Assert.Contains("Tempo3 sprite 180on", shows[2]);
    }

    [Fact]
    public void AFreeWordUnlocksPlayAndIsStored()
    {
        // Traced: shows[0] is the Free screen with an empty word before the locked Gioca click;
        // typing gatto gives shows[1], typing an empty word gives shows[2], and gatto again plus
        // Gioca gives shows[3], Preparati.
        string output = game.Run(Game.ToMenu + "click Free\nwait 1\nshow\nclick Gioca\ntype Parola gatto\nshow\ntype Parola \nshow\ntype Parola gatto\nclick Gioca\nwait 1\nshow\n");
        string[] shows = Game.Shows(output);

        Assert.Contains("Parola sprite parola", shows[0]);
        Assert.Contains("Placeholder \"scrivi una parola\"", shows[0]);
        Assert.DoesNotContain("Tempo1", shows[0]);
        Assert.Contains("Gioca sprite gioca RGBA(1.00, 1.00, 1.00, 1.00) locked", shows[0]);
        Assert.Contains("Gioca is locked", output);
        Assert.Contains("ParolaTesto \"gatto\"", shows[1]);
        Assert.DoesNotContain("Placeholder", shows[1]);
        Assert.DoesNotContain("locked", shows[1]);
        Assert.Contains("Gioca sprite gioca RGBA(1.00, 1.00, 1.00, 1.00) locked", shows[2]);
        Assert.StartsWith("Preparati", shows[3]);
        Assert.Contains("TitoloCat \"free\"", shows[3]);
        Assert.DoesNotContain("DescCat", shows[3]);
        Assert.Equal("gatto", PlayerPrefs.GetString("ParolaFree"));
    }

    [Fact]
    public void GetReadyShowsTheCategoryThenBeepsThreeTimesAndStartsTheRound()
    {
        // Traced: 1 s after Gioca the title and description show; 2 s after Tap they and the Tap
        // button are gone, three beeps have played and the scene is still Preparati; 0.5 s later
        // the round has opened.
        string output = game.Run(ToArcade + "click Scegli 2\nclick Gioca\nwait 1\nshow\nclick Tap\nwait 2\nshow\nwait 0.5\nshow\n");
        string[] shows = Game.Shows(output);

        Assert.Contains("TitoloCat \"cibo\"", shows[0]);
        Assert.Contains("DescCat \"parla del piatto senza dire le parole proibite.\"", shows[0]);
        Assert.DoesNotContain("TitoloCat", shows[1]);
        Assert.DoesNotContain("Tap sprite", shows[1]);
        Assert.Equal(3, Game.Count(output, "AudioSource Beep: Play"));
        Assert.StartsWith("Preparati", shows[1]);
        Assert.StartsWith("GiocoArcade", shows[2]);
    }

    [Fact]
    public void WithSoundOffTheGetReadyPulsesVibrate()
    {
        string output = game.Run(Game.ToMenu + "click Suono\nclick Mimo\nwait 1\nclick Gioca\nwait 1\nclick Tap\nwait 3\n");

        Assert.Equal(0, Game.Count(output, "AudioSource Beep"));
        // One vibration comes from muting in the menu, as MenuTests also expects, and three from
        // the get-ready pulses that replace the beeps.
        Assert.Equal(1 + 3, Game.Count(output, "Handheld.Vibrate"));
    }
}
