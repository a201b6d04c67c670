/*
 * Drives the game scene frame by frame and checks its fields, the shared save file and the log.
 * The tests cover how a run starts, earns and spends money and lives, ends, reloads, reports to
 * Social and ads, and picks obstacle groups. Seeds are written before Open, since the scene reads
 * the save when it starts. Every queued scene load is followed by Engine.LoadPending or a frame,
 * which builds it.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using Xunit;

public class ManagerTests : GameTest
{
    /// <summary>
    /// The pattern is escaped, so literal, non-overlapping occurrences are counted.
    /// </summary>
    static int Count(string text, string pattern) => Regex.Matches(text, Regex.Escape(pattern)).Count;

    [Fact]
    public void RunStartsFromTheSaveAndTwoRevivesHideThePromptUntilTheNextRun()
    {
        Seed("dies", 3);
        Seed("lives", 4);
        Seed("played", 7);
        // Money is seeded as a float, and the checks read it back with TryGetValue<float>.
        Seed("Diamon", 40f);
        Open(1);
        Assert.Equal((3, 4, 7, 40f), (Game.dies, Game.lives, Game.timeplayed, Game.money));

        for (int revive = 1; revive <= 2; revive++)
        {
            // The revive prompt is shown before each of the two revives.
            Assert.True(Game.ressure.activeSelf);
            Game.score = 5;
            Game.Uselive();
            Engine.LoadPending();
            Frames(1);
        }
        Assert.False(Game.ressure.activeSelf);

        // A fresh run after a death offers the revive again.
        Game.dead = true;
        Frames(1);
        Game.Restart();
        Engine.LoadPending();
        Frames(1);
        Assert.True(Game.ressure.activeSelf);
    }

    [Fact]
    public void GroupsSpawnAtTheSpawnerMoveLeftAndHideThemselves()
    {
        Open(1);
        GameObject group = null;
        // Waits up to 1000 frames for the first group to be placed.
        for (int frame = 0; frame < 1000 && group == null; frame++)
        {
            Frames(1);
            group = Game.challen.FirstOrDefault(g => g.activeSelf);
        }
        Assert.NotNull(group);
        // Placed at the Spawner, then moved once in the same frame.
        Assert.Equal(Game.Spawner.position.x - 0.0825f, group.transform.position.x, 3);
        Frames(10);
        // Eleven moves in all: with the Spawner at x 10, the group is near 10 - 0.9075 = 9.0925.
        Assert.Equal(Game.Spawner.position.x - 11 * 0.0825f, group.transform.position.x, 3);

        // Counts the frames the group stays active, starting from the ten already run.
        int shown = 10;
        while (group.activeSelf && shown < 1000)
        {
            Frames(1);
            shown++;
        }
        // 15 scaled seconds: 15 / (1.175 / 60) frames.
        Assert.InRange(shown, 760, 770);
    }

    [Fact]
    public void FifteenPointsGiveOneMoneyAndPlayTheCoin()
    {
        Open(1);
        Game.tempscore = 15;
        Frames(1);
        Assert.Equal((1f, 0), (Game.money, Game.tempscore));
        // The coin clip plays once on the player's AudioSource, which takes its object's name.
        Assert.Contains("AudioSource player plays once coin", Log);
    }

    [Fact]
    public void TwoHundredMoneyBuyALifeSavedAtOnce()
    {
        Open(1);
        Game.money = 210;
        Frames(1);
        Assert.Equal((1, 10f), (Game.lives, Game.money));
        // Read from disk right after one frame, with no death or scene change.
        Assert.Equal(1, SavedInt(Saved, "lives"));
        Assert.True(Saved.TryGetValue<float>("Diamon", out float money) && money == 10f);
    }

    [Fact]
    public void LabelsShowTheGaugeAndTheLives()
    {
        Open(1);
        Game.money = 50;
        Game.lives = 3;
        Frames(1);
        // 50 of 200 fills a quarter of the gauge.
        Assert.Equal(0.25f, Game.ballmage.fillAmount);
        Assert.Equal("50/200", Game.textmoney.text);
        Assert.Equal("X3", Game.text.text);
    }

    [Fact]
    public void DeathSavesOnceAndFadesToTheSadClip()
    {
        Seed("dies", 2);
        Open(1);
        Game.timeplayed = 6;
        Game.score = 12;
        Game.money = 5;
        Game.dead = true;
        Frames(1);
        Assert.True(Game.gameover.GetComponent<Animator>().enabled);
        // After one frame, the volume is down 0.009 from full.
        Assert.Equal(1f - 0.009f, Game.music.volume, 4);
        SaveData saved = Saved;
        Assert.Equal((3, 6, 12), (SavedInt(saved, "dies"), SavedInt(saved, "played"), SavedInt(saved, "Score")));
        Assert.True(saved.TryGetValue<float>("Diamon", out float money) && money == 5f);

        Frames(200);
        // Still 3 after 200 more frames, so the death is counted only once.
        Assert.Equal(3, SavedInt(Saved, "dies"));
        Assert.Same(Game.sadmusic, Game.music.clip);
        Assert.True(Game.music.isPlaying);
        Assert.InRange(Game.music.volume, 0.01f, 0.99f);
    }

    [Fact]
    public void RestartBackAndKeyRSaveAndLoadScenes()
    {
        Open(1);
        Game.money = 7;
        Game.timeplayed = 4;
        Manager first = Game;
        first.Restart();
        Engine.LoadPending();
        Frames(1);
        Assert.NotSame(first, Game);
        // Money and time played survive the restart's scene load.
        Assert.Equal((7f, 4), (Game.money, Game.timeplayed));

        Game.money = 8;
        Game.Back();
        Engine.LoadPending();
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
        Assert.NotNull(Menu);
        // Back writes the changed money before the menu loads.
        Assert.True(Saved.TryGetValue<float>("Diamon", out float money) && money == 8f);

        Open(1);
        Manager before = Game;
        Engine.PressKey("r");
        // The key is seen during this frame, and the load it queues is built at the frame's end,
        // so no LoadPending call is needed.
        Frames(1);
        Assert.NotSame(before, Game);
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void UseliveSpendsALifeAndTheNextGameKeepsTheScore()
    {
        Seed("lives", 1);
        Open(1);
        Game.score = 9;
        Game.Uselive();
        Engine.LoadPending();
        Frames(1);
        // The score of 9 carries into the new game, and the spent life is saved.
        Assert.Equal((9, 0), (Game.score, Game.lives));
        Assert.Equal(0, SavedInt(Saved, "lives"));
    }

    [Fact]
    public void AchievementsAreReportedAtTheirThresholdsOnlyWhenSignedIn()
    {
        Seed("played", 1000);
        Seed("dies", 20);
        Open(1);
        Frames(1);
        // Not signed in, so nothing about achievements is logged although the seeded values meet
        // the thresholds.
        Assert.DoesNotContain("ACHIEVEMENT", Log);

        Social.localUser.Authenticate(ok => { });
        Frames(2);
        Assert.Equal(1, Count(Log, "progress 100 on ACHIEVEMENT_ID_1"));
        Assert.Equal(1, Count(Log, "progress 100 on ACHIEVEMENT_ID_6"));
        // Two frames after sign-in give exactly two reports, so each achievement is reported once,
        // not every frame.
        Assert.Equal(2, Count(Log, "ACHIEVEMENT"));
        Assert.Equal(2, Count(Log, "Success"));
    }

    [Fact]
    public void LeaderboardPostSendsScoreAndPlayedAndListsItsUsers()
    {
        Open(1);
        Game.score = 12;
        Game.timeplayed = 3;
        Game.OnAddScoreToLeaderBorad();
        // ReportScore logs on every call, so no such line means nothing was posted while signed
        // out.
        Assert.DoesNotContain("Social: score", Log);

        Social.localUser.Authenticate(ok => { });
        Game.OnAddScoreToLeaderBorad();
        Assert.Contains("Social: score 12 to leaderboard1", Log);
        Assert.Contains("Social: score 3 to leaderboard2", Log);
        // The board lists the one score Social kept for it in this run.
        Assert.Contains("Leaderboard loading: leaderboard2 count = 1", Log);
    }

    [Fact]
    public void ShowAdShowsAnAdOnlyWhenOneIsReady()
    {
        Open(1);
        Game.ShowAd();
        Advertisement.ready = false;
        Game.ShowAd();
        // Only the first call, made while an ad was ready, shows one.
        Assert.Equal(1, Count(Log, "ad shown"));
    }

    [Fact]
    public void ReviveLimit()
    {
        Seed("lives", 5);
        Open(1);
        for (int revive = 1; revive <= 3; revive++)
        {
            Game.score = 5;
            Game.Uselive();
            Engine.LoadPending();
            Frames(1);
        }
        // The third revive does nothing.
        Assert.Equal(3, Game.lives);

        // With no lives and maxlives 0, Uselive queues no load, so the same Manager stays.
        Game.lives = 0;
        PlayerPrefs.SetInt("maxlives", 0);
        Manager before = Game;
        before.Uselive();
        Engine.LoadPending();
        Assert.Same(before, Game);
    }

    [Fact]
    public void BestScoreIsKeptOnALowerScoreAndWrittenOnATie()
    {
        Seed("Score", 20);
        Open(1);
        Game.score = 19;
        Game.dead = true;
        Frames(1);
        // A score of 19, below the saved 20, leaves markscore false.
        Assert.False(Game.markscore);

        Open(1);
        Game.score = 20;
        Game.dead = true;
        Frames(1);
        // A tie with the saved 20 still sets markscore and writes the score.
        Assert.True(Game.markscore);
        Assert.Equal(20, SavedInt(Saved, "Score"));
    }

    [Fact]
    public void OneLifeAndOneCoinAFrameAtMost()
    {
        Open(1);
        Game.money = 400;
        Frames(1);
        // 400 money buys just one life per frame: 200 is left, and the second life comes a frame
        // later.
        Assert.Equal((1, 200f), (Game.lives, Game.money));
        Frames(1);
        Assert.Equal((2, 0f), (Game.lives, Game.money));

        Game.tempscore = 30;
        Frames(1);
        // 30 points give one coin per frame, leaving 15 for the next.
        Assert.Equal((1f, 15), (Game.money, Game.tempscore));
    }

    [Fact]
    public void GenerateNumNeverPicksThePreviousGroupNorAnActiveOne()
    {
        // Repeated over ten runs because the pick is random.
        for (int run = 0; run < 10; run++)
        {
            SceneManager.LoadScene(1);
            // Built without a frame, so the groups are activated before Start runs.
            Engine.LoadPending();
            for (int i = 0; i < 20; i++)
            {
                Game.challen[i].SetActive(true);
            }
            // Start may then only pick 21, and the first frame's pick only 20.
            Game.unwantednumbar = 20;
            Frames(1);
            Assert.Equal((20, 20), (Game.numbar, Game.unwantednumbar));
        }
    }
}
