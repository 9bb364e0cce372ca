/*
 * Drives the splash and main menu from a cold start: the category download and its saved copy, the
 * three modes, the sound switch, the how-to panel, Escape and the menu's movement. Runs inside one
 * test share its data folder, so later runs see files and settings left by earlier ones.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests
{
    readonly Game game = new Game();

    [Fact]
    public void StartFetchesTheCategoriesOnceThenOpensTheMenu()
    {
        // At 4.9 s the splash still shows and by 6 s the menu does, which is why ToMenu waits 6;
        // by then the category images are saved under one folder per mode.
        string[] shows = Game.Shows(game.Run("wait 4.9\nshow\nwait 1.1\nshow\n"));

        Assert.StartsWith("Splash", shows[0]);
        Assert.StartsWith("MainMenu", shows[1]);
        foreach (string image in new[] { "arcade/animali.jpg", "arcade/cibo.jpg", "arcade/sport.jpg", "mimo/film.jpg", "mimo/mestieri.jpg" })
            Assert.True(File.Exists(Path.Combine(game.dir, image)), image);
        string saved = Path.Combine(game.dir, "categorie.json");
        // Seeing bestie on the next run shows that run read the edited saved copy instead of
        // fetching again.
        File.WriteAllText(saved, File.ReadAllText(saved).Replace("Animali", "Bestie"));

        Assert.Contains("Nome \"bestie\"", game.Run(Game.ToMenu + "click Arcade\nwait 1\nshow\n"));
    }

    [Fact]
    public void ANewVersionFetchesTheCategoriesAgainAndOfflineTheSavedOnesServe()
    {
        game.Run(Game.ToMenu);
        string saved = Path.Combine(game.dir, "categorie.json");
        File.WriteAllText(saved, File.ReadAllText(saved).Replace("Animali", "Bestie"));
        // Points the category address at a folder that does not exist so any fetch fails; reset in
        // finally so later runs use the default address.
        System.Environment.SetEnvironmentVariable("CATEGORIE_URL", "file:///nowhere/");
        try
        {
            Assert.Contains("Nome \"bestie\"", game.Run(Game.ToMenu + "click Arcade\nwait 1\nshow\n"));
        }
        finally
        {
            System.Environment.SetEnvironmentVariable("CATEGORIE_URL", null);
        }
        // Storing versione 0 makes the next run fetch again: the edited name is gone and versione
        // is 1 afterwards.
        game.Store(("versione", 0));

        Assert.Contains("Nome \"animali\"", game.Run(Game.ToMenu + "click Arcade\nwait 1\nshow\n"));
        Assert.Equal(1, PlayerPrefs.GetInt("versione"));
    }

    [Fact]
    public void EachModeIsStoredAndOpensTheCategoriesAfterAMoment()
    {
        // Each run starts again from the splash; the mode is stored as 0, 1 or 2 and
        // SelectCategory opens between 0.7 and 0.8 s after the click.
        foreach ((string mode, int stored) in new[] { ("Arcade", 0), ("Mimo", 1), ("Free", 2) })
        {
            string[] shows = Game.Shows(game.Run(Game.ToMenu + $"click {mode}\nwait 0.7\nshow\nwait 0.1\nshow\n"));

            Assert.StartsWith("MainMenu", shows[0]);
            Assert.StartsWith("SelectCategory", shows[1]);
            Assert.Equal(stored, PlayerPrefs.GetInt("modalita"));
        }
    }

    [Fact]
    public void SoundSwitchesAndVibratesOnlyWhenMuted()
    {
        string output = game.Run(Game.ToMenu + "click Suono\nshow\nclick Suono\nshow\n");
        string[] shows = Game.Shows(output);

        Assert.Contains("Suono sprite nosound", shows[0]);
        Assert.Contains("Suono sprite sound", shows[1]);
        Assert.Equal(1, Game.Count(output, "Handheld.Vibrate"));
        Assert.Equal(0, PlayerPrefs.GetInt("music"));
        Assert.Contains("Suono sprite nosound", game.Run(Game.ToMenu + "click Suono\n" + Game.ToMenu + "show\n"));
    }

    [Fact]
    public void HowToPlaySlidesInOnFirstLaunchOnlyAndComesBackAtStepOne()
    {
        // Traced: the panel slides in at step 01, two Avanti clicks reach step 03 whose button
        // reads fine, and a third slides it out; a later run shows it only after ComeSiGioca.
        string[] shows = Game.Shows(game.Run(Game.ToMenu + "show\nclick Avanti\nclick Avanti\nshow\nclick Avanti\nshow\n"));

        Assert.Contains("HowToPanel animator HowToPanelIn", shows[0]);
        Assert.Contains("Step \"step 01\"", shows[0]);
        Assert.Contains("Step \"step 03\"", shows[1]);
        Assert.Contains("AvantiTesto \"fine\"", shows[1]);
        Assert.Contains("HowToPanel animator HowToPanelOut", shows[2]);

        shows = Game.Shows(game.Run(Game.ToMenu + "show\nclick ComeSiGioca\nshow\n"));

        Assert.DoesNotContain("HowToPanel", shows[0]);
        Assert.Contains("HowToPanel animator HowToPanelIn", shows[1]);
        Assert.Contains("Step \"step 01\"", shows[1]);
    }

    [Fact]
    public void EscapeQuitsInAnyScene()
    {
        // The show after Escape prints nothing, as the run stops once Application.Quit is called.
        string output = game.Run("key Escape\nshow\n");
        Assert.Contains("Application.Quit", output);
        Assert.Empty(Game.Shows(output));

        output = game.Run(Game.ToMenu + "click Mimo\nwait 1\nkey Escape\nshow\n");
        Assert.Contains("Application.Quit", output);
        Assert.Empty(Game.Shows(output));
    }

    [Fact]
    public void MenuElementsReachTheirMarksThenSwingAndTheBackgroundFades()
    {
        // Traced: 0.5 s after the menu opens the title and buttons sit at their marks with no logo
        // yet; 1 s later the title has moved and the logo is scaling; after Free the background
        // colour has changed.
        string[] shows = Game.Shows(game.Run(Game.ToMenu + "wait 0.5\nshow\nwait 1\nshow\nclick Free\nwait 0.7\nshow\n"));

        Assert.Contains("Titolo position (0.00, 350.00, 0.00)", shows[0]);
        Assert.Contains("Pulsanti position (0.00, -200.00, 0.00)", shows[0]);
        Assert.DoesNotContain("Logo", shows[0]);
        Assert.DoesNotContain("Titolo position (0.00, 350.00, 0.00)", shows[1]);
        Assert.Contains("Logo scale", shows[1]);
        Assert.Contains("Sfondo sprite sfondo RGBA(0.16, 0.50, 0.73, 1.00)", shows[0]);
        Assert.Contains("Sfondo sprite sfondo RGBA(0.91, 0.30, 0.24, 1.00)", shows[2]);
    }
}
