/*
 * Tests drive the game UI through the GameUIManager and GameManager singletons, then check what
 * shows on screen. Each test starts from wiped saved data and a freshly loaded scene. It presses
 * UI handlers such as PlayBtn, GameOver or RevivePlayer, and moves simulated time with Engine.Run
 * or Engine.Frame. It then reads texts, visibility, sliders and PlayerPrefs by part name. Play and
 * AssertWarningInTheLastThreeSeconds are shared steps built on those same time moves.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static CysaNo.GameScene;

namespace CysaNo.Tests
{
    //One class, so the tests run in series: the singletons and PlayerPrefs are shared
    public class GameUIManagerTests
    {
        /// <summary>
        /// Expression-bodied, so each access reads the current singleton; after Load the shortcut
        /// returns the new instance, where a cached field would keep the old one.
        /// </summary>
        private static GameUIManager UI => GameUIManager.instance;
        private static GameManager Game => GameManager.instance;

        /// <summary>
        /// xUnit builds a new instance for every test, so this runs before each one. It wipes saved
        /// data, sets time to run at the normal rate and makes a rewarded video available before
        /// loading the scene, so no test starts from another's leftovers.
        /// </summary>
        public GameUIManagerTests()
        {
            PlayerPrefs.DeleteAll();
            Time.timeScale = 1;
            Advertisements.Instance.videoAvailable = true;
            Load();
        }

        /// <summary>
        /// Presses play and runs just past the three-second countdown, so the game has started when
        /// it returns.
        /// </summary>
        private static void Play()
        {
            UI.PlayBtn();
            Engine.Run(3.1f);
        }

        //Runs a powerup's time out: the warning shows in its last 3 seconds only
        private static void AssertWarningInTheLastThreeSeconds(float _powerupTime)
        {
            // For a 10 second powerup, the checks fall at 6.5 s (no warning), 7.5 s (warning) and
            // 10.1 s (gone, just after the time runs out).
            Engine.Run(_powerupTime - 3.5f);
            Assert.False(Shows("warningAlert"));
            Engine.Run(1);
            Assert.True(Shows("warningAlert"));
            Engine.Run(2.6f);
            Assert.False(Shows("warningAlert"));
        }

        /// <summary>
        /// Read on each access, so it reports the scene after any load triggered by a handler.
        /// </summary>
        private static string Scene => SceneManager.GetActiveScene().name;

        [Fact]
        public void GameStartShowsTheHudWithTheSavedDataAndTheMusic()
        {
            // The saved total of 120 must reach coinAmount, while the HUD counters for this run
            // start at zero; Music 0 mutes the listener even though the game music plays.
            PlayerPrefs.SetInt("Coins", 120);
            PlayerPrefs.SetInt("Music", 0);
            Load();
            Assert.Equal("0", Text("coinEarnedText"));
            Assert.Equal("0", Text("distanceTravelledText"));
            Assert.Equal("Collect 50 coins", Text("goalInfo"));
            Assert.Equal("100", Text("rewardInfo"));
            Assert.Equal(120, Game.coinAmount);
            Assert.Equal("Game Music", AudioListener.lastHeard);
            Assert.Equal(0f, AudioListener.volume);
        }

        [Fact]
        public void PlayCountsDownThenStartsTheGameWithThePowerupsTaken()
        {
            UI.ShieldActivated();
            UI.MagnetActivated();
            UI.SpecialVehicleActivated();
            // The powerups are taken before play, so they should already be on the car when the
            // countdown ends.
            UI.PlayBtn();
            Assert.False(Shows("startPanel"));
            Assert.True(Shows("gameMenuPanel"));
            // Each number is checked halfway through its second, at 0.5, 1.5 and 2.5 s, so a
            // countdown that is off by one step fails.
            foreach (string _count in new[] { "3", "2", "1" })
            {
                Engine.Run(0.5f);
                Assert.Equal(_count, Text("countDownText"));
                Engine.Run(0.5f);
            }

            // At 3.1 s the countdown is over and exactly one enemy has been spawned.
            Engine.Run(0.1f);
            Assert.True(Game.gameStarted);
            Assert.Single(GameObject.FindGameObjectsWithTag("Enemy"));
            Assert.True(Shows("shieldEffect") && Shows("magnetEffect") && Shows("specialVehicleModel"));
        }

        [Fact]
        public void PauseStopsTimeResumeRunsItHomeLoadsTheMenu()
        {
            Play();
            UI.PausePanelBtn("Pause");
            // Two seconds pass while paused, yet the timer stays at its starting 30; after
            // resuming, the same two seconds bring it to 28.
            Engine.Run(2);
            Assert.Equal("30", Text("timerText"));
            Assert.True(Shows("pauseMenuPanel"));
            Assert.Equal("Collect 50 coins", UI.missionInfo.text);
            UI.PausePanelBtn("Resume");
            Engine.Run(2);
            Assert.Equal("28", Text("timerText"));
            Assert.False(Shows("pauseMenuPanel"));
            UI.PausePanelBtn("Home");
            Assert.Equal("MenuScene", Scene);
        }

        [Fact]
        public void TimerCountsDownAndEndsTheGameAtZero()
        {
            Play();
            Engine.Run(5);
            Assert.Equal("25", Text("timerText"));
            // 5 + 25 = 30 seconds, the full starting timer, so the game ends exactly as it reaches
            // zero.
            Engine.Run(25);
            Assert.True(Game.gameOver);
        }

        [Fact]
        public void DistanceGrowsWithTheRoadSpeedAndTheGateIsPlacedAhead()
        {
            Play();
            float _before = Game.currentDistance;
            Engine.Run(1);
            // One second adds five times normalSpeed, checked to two decimal places. The progress
            // slider is the distance over 500.
            Assert.Equal(5 * Game.normalSpeed, Game.currentDistance - _before, 2);
            Assert.Equal("" + Mathf.RoundToInt(Game.currentDistance), Text("distanceTravelledText"));
            Assert.Equal(Game.currentDistance / 500, Slider("progressSlider"), 2);
            Engine.Run(22.5f);
            Assert.Equal(40f, GameObject.FindGameObjectWithTag("MilestoneCross").transform.position.z);
            // Cars that have fallen more than 10 units behind on z must already be gone.
            Assert.DoesNotContain(GameObject.FindGameObjectsWithTag("Enemy"), _car => _car.transform.position.z < -10);
        }

        [Fact]
        public void PassingAMilestoneAddsTimeAndStartsTheProgressAgain()
        {
            Play();
            Engine.Run(5);
            UI.UpdateMilestone();
            // 25 seconds are left after 5 s of play; adding 15 gives 40, and the progress slider
            // starts again from 0.
            UI.ExtendTimer(15);
            Engine.Frame();
            Assert.Equal("40", Text("timerText"));
            Assert.Equal(0f, Slider("progressSlider"));
            Engine.Run(0.9f);
            Assert.Equal("Extra Time", Text("extraTimeText"));
            // The extra-time label is checked both for its text and for its final local position.
            Assert.Equal(new Vector3(0, -82), parts["extraTimeText"].transform.localPosition);
        }

        [Fact]
        public void ThreeBoltsStartTheTurboUntilTheBoltTimeRunsOut()
        {
            Play();
            UI.UpdateBolt(1);
            Assert.Equal("Two More", Text("boltPickUpText"));
            UI.UpdateBolt(1);
            Assert.Equal("One More", Text("boltPickUpText"));
            UI.UpdateBolt(1);
            Assert.True(Shows("speedEffect") && Shows("bolts3"));
            // The scroll speed is negative, so the turbo sets it to -turboSpeed; when the bolt
            // time runs out it returns to -normalSpeed and the bolt icons are cleared.
            Assert.Equal(-Game.turboSpeed, ScrollTexture.instance.ScrollSpeed);
            AssertWarningInTheLastThreeSeconds(Game.boltTime);
            Assert.False(Shows("speedEffect") || Shows("bolts1"));
            Assert.Equal(-Game.normalSpeed, ScrollTexture.instance.ScrollSpeed);
        }

        [Fact]
        public void MagnetIsTakenOffTheCarWhenItsTimeRunsOut()
        {
            UI.MagnetActivated();
            Play();
            AssertWarningInTheLastThreeSeconds(Game.magnetTime);
            Assert.False(Shows("magnetEffect") || UI.MagnetActive);
        }

        [Fact]
        public void SpecialVehicleGoesBackToNormalWhenItsTimeRunsOut()
        {
            UI.SpecialVehicleActivated();
            Play();
            AssertWarningInTheLastThreeSeconds(Game.specialVehicleTime);
            Assert.True(Shows("normalModel"));
            Assert.False(Shows("specialVehicleModel"));
        }

        [Fact]
        public void CoinsCountOneOrTwoAndReachTheMissionAndTheSavedTotal()
        {
            // The first coin counts 1 and the second counts 2 with DoubleCoinActive, so 3 in
            // total. Saved data was wiped, so the stored total is also 3.
            UI.UpdateCoins();
            UI.DoubleCoinActive = true;
            UI.UpdateCoins();
            Assert.Equal("3", Text("coinEarnedText"));
            Assert.Equal("3/50", MissionManager.instance.GetMissionStats());
            Assert.Equal(3, PlayerPrefs.GetInt("Coins"));
        }

        [Fact]
        public void AHitCountsForAMissionAboutThatThing()
        {
            // With mission 2 saved, only one of the two hits counts toward its target of 3.
            PlayerPrefs.SetInt("Mission", 2);
            Load();
            UI.CollidedWith("TrafficCar");
            UI.CollidedWith("Barrier");
            Assert.Equal("1/3", MissionManager.instance.GetMissionStats());
        }

        [Fact]
        public void GameOverShowsTheRevivePanelThenLoadsTheMenu()
        {
            Play();
            Engine.Run(1);
            // With ads turned off, the game-over flow must not show a banner.
            Game.canShowAds = false;
            UI.GameOver();
            Engine.Run(0.6f);
            Assert.False(Advertisements.Instance.bannerShown);
            Assert.True(Shows("reviveMenuPanel"));
            Assert.False(Shows("gameMenuPanel"));
            // The distance of the run is stored rounded to a whole number.
            Assert.Equal(Mathf.RoundToInt(Game.currentDistance), Game.lastDistance);
            Engine.Run(3);
            Assert.Equal("MenuScene", Scene);
        }

        [Fact]
        public void ReviveWithCoinsTakes800ClearsTheTrafficAndAddsTenSeconds()
        {
            // 900 coins pay for the 800 revive, leaving 100. The traffic is cleared and the
            // countdown restarts.
            PlayerPrefs.SetInt("Coins", 900);
            Load();
            Play();
            Engine.Run(2);
            UI.GameOver();
            Engine.Run(1);
            UI.RevivePlayer("Coins");
            Assert.Equal(100, PlayerPrefs.GetInt("Coins"));
            Assert.Empty(GameObject.FindGameObjectsWithTag("Enemy"));
            Assert.Equal("3", Text("countDownText"));
            Engine.Run(3.1f);
            Assert.False(Game.gameOver);
            Assert.Single(GameObject.FindGameObjectsWithTag("Enemy"));
            // 28 seconds were left at game over; the wait on the revive panel does not use time,
            // and the revive adds 10, giving 38.
            Assert.Equal("38", Text("timerText"));
            UI.GameOver();
            Engine.Run(1);
            // A second revive with only 100 coins fails: the panel stays and the coins are
            // untouched.
            UI.RevivePlayer("Coins");
            Assert.True(Shows("reviveMenuPanel"));
            Assert.Equal(100, Game.coinAmount);
        }

        [Fact]
        public void ARewardedVideoWatchedToTheEndRevivesAndNoVideoDisablesTheButton()
        {
            Play();
            UI.GameOver();
            Engine.Run(1);
            UI.RevivePlayer("WatchAds");
            Engine.Run(3.1f);
            Assert.False(Game.gameOver);
            Advertisements.Instance.videoAvailable = false;
            // One frame is enough for the revive button to follow the video's availability.
            Engine.Frame();
            Assert.False(parts["reviveRewardBtn"].GetComponent<Button>().interactable);
        }

        [Fact]
        public void AMissionReachedPaysOnceAndIsReplacedAtTheNextStart()
        {
            // 51 coins pass the 50-coin goal; 51 plus the 100 reward gives 151.
            for (int i = 0; i < 51; i++)
            {
                UI.UpdateCoins();
            }

            Assert.Equal(151, Game.coinAmount);
            // Loading twice checks that the reward is not paid again at a later start, and that
            // the next mission has taken its place.
            Load();
            Load();
            Assert.Equal(151, Game.coinAmount);
            Assert.Equal("Drive 1000 m", Text("goalInfo"));
            Assert.Equal("200", Text("rewardInfo"));
        }
    }
}
