/*
 * Drives rounds from the menu, or opens a scene directly after Game.Store presets the settings,
 * and checks tilts given by gyro commands, taps after nogyro, the clock, the words and their
 * forbidden lists, the results with score lines and badges, sharing and the banner. A right answer
 * is read from a green background and the Giusta sound, a skip from red and the Sbagliata sound.
 */
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;
using UnityEngine;
using Xunit;

public class RoundTests
{
    readonly Game game = new Game();

    /// <summary>
    /// Attitudes in x y z w order; Level equals the stub's default attitude.
    /// </summary>
    const string Down = "gyro 0.7 0.7 0 0\n", Up = "gyro 0 0 0.7 0.7\n", Level = "gyro 0.5 0.5 0.5 0.5\n";
    const string Green = @"Sfondo sprite bg RGBA\(0\.1\d, 0\.[78]", Red = @"Sfondo sprite bg RGBA\(0\.[89]\d, 0\.3";

    /// <summary>From the start to a round that has just begun.</summary>
    static string Round(string mode, string choice = "") =>
        Game.ToMenu + $"click {mode}\nwait 1\n{choice}click Gioca\nwait 1\nclick Tap\nwait 2.6\n";

    /// <summary>
    /// The first line of a show that starts with the name and a space, or null when none does; Word
    /// takes the text inside the first pair of quotes and throws if the Parola line is absent.
    /// </summary>
    static string Line(string show, string name) => show.Split('\n').FirstOrDefault(l => l.StartsWith(name + " "));

    static string Word(string show) => Line(show, "Parola").Split('"')[1];

    [Fact]
    public void ATiltDownCountsInGreenATiltUpSkipsInRedAndTheClockEndsTheRound()
    {
        // Traced with Tempo1, a 60-second round: 2 s in the clock reads 55 to 58, Down turns the
        // background green, Up after 2.5 s level turns it red, and 60 s later the results give one
        // word in one minute and badge0.
        string[] shows = Game.Shows(game.Run(Round("Arcade", "click Tempo1\n") + "wait 2\nshow\n" + Down + "wait 0.1\nshow\n"
            + Level + "wait 2.5\n" + Up + "wait 0.1\nshow\n" + Level + "wait 60\nshow\n"));

        // Each of the first three shows must print as Tabu its word's lowercased forbidden entry
        // from the saved file's first arcade category; three distinct words mean each tilt moved
        // on.
        JToken animali = JObject.Parse(File.ReadAllText(Path.Combine(game.dir, "categorie.json")))["arcade"][0]["listaParole"];
        foreach (string show in shows.Take(3))
            Assert.Equal($"Tabu \"{animali.First(p => ((string)p["parola"]).ToLower() == Word(show))["tabu"].ToString().ToLower()}\"", Line(show, "Tabu"));
        Assert.Equal(3, shows.Take(3).Select(Word).Distinct().Count());
        Assert.Matches("Tempo \"5[5-8]\"", shows[0]);
        Assert.Matches(Green, shows[1]);
        Assert.Matches(Red, shows[2]);
        Assert.StartsWith("Risultati", shows[3]);
        Assert.Contains("Punteggio \"1 parola in 1 minuto\"", shows[3]);
        Assert.Contains("Badge sprite badge0", shows[3]);
    }

    [Fact]
    public void TiltsCountOnlyInTheirWindowOnceEveryTwoSeconds()
    {
        // Split on scene so each part holds what printed between two shows, part 0 everything
        // before the first; Giusta counts per part must be 0, 0, 1, 1, 0, and Sbagliata never
        // appears.
        string[] parts = game.Run(Round("Arcade") + Down + "wait 1.5\nshow\n" + "gyro 0.25 0 0.25 0\nwait 1\nshow\n"
            + Down + "wait 1.9\nshow\nwait 0.2\nshow\n" + "gyro 0 0.25 0 0.25\nwait 2.5\nshow\n").Split("scene ");

        Assert.Equal(new[] { 0, 0, 1, 1, 0 }, parts.Take(5).Select(p => Game.Count(p, "Giusta: Play")));
        Assert.Equal(0, Game.Count(string.Concat(parts), "Sbagliata: Play"));
    }

    [Fact]
    public void WordsDoNotRepeatUntilAllAreUsed()
    {
        // Five taps at x 300, each followed by a show and a 2.1 s wait past the two-second
        // spacing, give six shows with six distinct words.
        string[] shows = Game.Shows(game.Run("nogyro\n" + Round("Mimo") + "wait 2\nshow\n"
            + string.Concat(Enumerable.Repeat("tap 300 500\nshow\nwait 2.1\n", 5))));

        Assert.Equal(6, shows.Select(Word).Distinct().Count());
    }

    [Fact]
    public void WithoutAGyroscopeTheHintsShowAndTheLeftHalfCountsTheRightSkips()
    {
        // On the 1920-pixel-wide stub screen x 300 is in the left half and 1600 in the right.
        string output = game.Run("nogyro\n" + Round("Mimo") + "wait 2\nshow\ntap 960 500\ntap 1600 500\nshow\nwait 2.1\ntap 300 500\nshow\n");
        string[] shows = Game.Shows(output);

        Assert.Contains("Corr sprite corr", shows[0]);
        Assert.Contains("Bad sprite bad", shows[0]);
        Assert.Matches(Red, shows[1]);
        Assert.Matches(Green, shows[2]);
        Assert.Equal(1, Game.Count(output, "Sbagliata: Play"));
        Assert.Equal(1, Game.Count(output, "Giusta: Play"));
        Assert.Equal(1, PlayerPrefs.GetInt("CorretteNum"));
    }

    [Fact]
    public void EsciAsksOnceThenDropsTheRound()
    {
        // The first Esci only shows its confirm text; the second returns to Preparati, and the
        // word counted by the tap is never stored as CorretteNum.
        string[] shows = Game.Shows(game.Run("nogyro\n" + Round("Arcade") + "wait 2\ntap 300 500\nclick Esci\nshow\nclick Esci\nwait 0.1\nshow\n"));

        Assert.Contains("EsciTesto \"esci\"", shows[0]);
        Assert.StartsWith("GiocoArcade", shows[0]);
        Assert.StartsWith("Preparati", shows[1]);
        Assert.False(PlayerPrefs.HasKey("CorretteNum"));
    }

    [Fact]
    public void AFreeRoundCountsUpUntilTheWordIsGuessed()
    {
        // Traced: 3 s in the clock reads 3, Down turns green, and the results report 3 seconds and
        // not 6, so time stops at the guess.
        string[] shows = Game.Shows(game.Run(Round("Free", "type Parola gatto\n") + "wait 3\nshow\n" + Down + "wait 0.1\nshow\nwait 3\nshow\n"));

        Assert.Contains("Parola \"gatto\"", shows[0]);
        Assert.Contains("Tempo \"3\"", shows[0]);
        Assert.Matches(Green, shows[1]);
        Assert.StartsWith("RisultatiFree", shows[2]);
        Assert.Contains("Punteggio \"hai indovinato la parola gatto in 3 secondi \"", shows[2]);
        Assert.Equal(3, PlayerPrefs.GetInt("tempoFree"));

        // A tap at the start does not end the round, one 3 s later does; this free round runs in
        // the scene named GiocoArcade.
        string[] taps = Game.Shows(game.Run("nogyro\n" + Round("Free", "type Parola gatto\n") + "tap 300 500\nwait 3\nshow\ntap 300 500\nwait 3\nshow\n"));
        Assert.StartsWith("GiocoArcade", taps[0]);
        Assert.Contains("gatto in 3 secondi", taps[1]);
    }

    [Fact]
    public void ResultsGiveTheScoreAndABadgeThenPlayAgainOrGoHome()
    {
        // 13 words in 120 s is 6.5 a minute and gives badge1.
        game.Store(("modalita", 0), ("tempo", 120), ("CorretteNum", 13));
        string[] shows = Game.Shows(game.Run("wait 0.1\nshow\nclick Rigioca\nwait 0.1\nshow\n", "Risultati"));

        Assert.Contains("Punteggio \"13 parole in 2 minuti\"", shows[0]);
        Assert.Contains("Badge sprite badge1", shows[0]);
        Assert.StartsWith("SelectCategory", shows[1]);
        Assert.StartsWith("MainMenu", Game.Shows(game.Run("wait 0.1\nclick Home\nwait 0.1\nshow\n", "Risultati"))[0]);
    }

    /// <summary>
    /// 12 words in 60 s, 12 a minute, gives badge7; 0 in 180 s gives badge0.
    /// </summary>
    [Theory]
    [InlineData(60, 12, "12 parole in 1 minuto", "badge7")]
    [InlineData(180, 0, "0 parole in 3 minuti", "badge0")]
    public void TheBadgeFollowsWordsAMinute(int tempo, int parole, string score, string badge)
    {
        game.Store(("modalita", 0), ("tempo", tempo), ("CorretteNum", parole));
        string show = game.Run("wait 0.1\nshow\n", "Risultati");

        Assert.Contains($"Punteggio \"{score}\"", show);
        Assert.Contains("Badge sprite " + badge + " ", show);
    }

    /// <summary>
    /// 30 s gives badge7, 61 s reads 1 minuto 1 secondo with badge6, 780 s reads 13 minuti with
    /// badge0.
    /// </summary>
    [Theory]
    [InlineData(30, "30 secondi ", "badge7")]
    [InlineData(61, "1 minuto 1 secondo ", "badge6")]
    [InlineData(780, "13 minuti ", "badge0")]
    public void TheFreeBadgeFollowsTheTimeInMinutesAndSeconds(int seconds, string time, string badge)
    {
        game.Store(("modalita", 2), ("tempoFree", seconds), ("ParolaFree", "gatto"));
        string show = game.Run("wait 0.1\nshow\n", "RisultatiFree");

        Assert.Contains($"Punteggio \"hai indovinato la parola gatto in {time}\"", show);
        Assert.Contains("Badge sprite " + badge + " ", show);
    }

    [Fact]
    public void ShareSavesTheScreenAndStartsTheChooserWithTheButtonsHiddenMeanwhile()
    {
        game.Store(("modalita", 0), ("tempo", 60), ("CorretteNum", 3));
        string output = game.Run("wait 0.1\nclick Condividi\nshow\nclick Facebook\n", "Risultati");

        // Exactly one PNG is saved in the data folder, checked by its four-byte signature.
        string png = Directory.GetFiles(game.dir, "*.png").Single();
        Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, File.ReadAllBytes(png).Take(4));
        // Hide must come before Show and both before the chooser starts; the intent text is how
        // the stub AndroidJavaObject prints its description and the calls made on it.
        Assert.Matches($"Hide\n(.|\n)*Show\nstartActivity createChooser\\(android.content.Intent .*EXTRA_STREAM, parse\\(file://{png}\\).*EXTRA_TEXT, Guarda il mio punteggio", output);
        Assert.Contains("Condividi sprite condividi", Game.Shows(output)[0]);
        Assert.DoesNotContain("Didascalia", Game.Shows(output)[0]);
        Assert.Contains("Application.OpenURL http", output);
    }

    [Fact]
    public void AFreeCountUpShowsMinutesAndSecondsAndEndsOnATapAfterTwoSeconds()
    {
        game.Store(("modalita", 2), ("ParolaFree", "gatto"));
        string[] shows = Game.Shows(game.Run("nogyro\nshow\ntap 10 10\nwait 3\ntap 10 10\nshow\nwait 3\nshow\n", "GiocoFree"));

        Assert.Contains("Parola \"gatto\"", shows[0]);
        Assert.Contains("Tempo \"00:00\"", shows[0]);
        Assert.Contains("Tempo \"00:03\"", shows[1]);
        Assert.StartsWith("RisultatiFree", shows[2]);
        Assert.Contains("gatto in 3 secondi", shows[2]);
        Assert.Equal(3, PlayerPrefs.GetInt("tempoFree"));
    }

    [Fact]
    public void ABannerIsRequestedUnlessPremiumHiddenWhileSharingAndDestroyedOnLeaving()
    {
        // Order checked: the banner loads, hides while sharing, shows again and is destroyed on
        // leaving; Down held 2.1 s ends the count-up. With premium stored as 1 no banner line
        // appears.
        game.Store(("modalita", 2), ("ParolaFree", "gatto"));
        string results = game.Run("wait 0.1\nclick Condividi\nclick Home\nwait 0.1\n", "RisultatiFree");
        string countUp = game.Run(Down + "wait 2.1\n", "GiocoFree");

        Assert.Matches("LoadAd(.|\n)*Hide(.|\n)*Show(.|\n)*Destroy", results);
        Assert.Matches("LoadAd(.|\n)*Destroy", countUp);

        game.Store(("premium", 1));
        Assert.DoesNotContain("BannerView", game.Run("wait 0.1\nclick Condividi\nclick Home\nwait 0.1\n", "RisultatiFree"));
        Assert.DoesNotContain("BannerView", game.Run(Down + "wait 2.1\n", "GiocoFree"));
    }
}
