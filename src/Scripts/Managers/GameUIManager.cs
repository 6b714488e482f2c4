/*
 * Runs the in-game HUD for one run: the start countdown, a time limit that ends the run, distance
 * and milestone progress, timed powerups, the coin count and the revive flow after game over.
 * Start resets the GameManager distance and loads saved and mission data. Each frame, Update first
 * ticks the countdown. If the game is over with no revive pending, it only drains the revive
 * slider; once the game has started, it advances distance, milestone progress, the time limit and
 * the powerup timers. Other code feeds events in through the public methods. GameOver opens the
 * revive panel, and a paid revive clears traffic and reruns the countdown, which then resumes the
 * run instead of starting it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

namespace CysaNo
{
    public class GameUIManager : MonoBehaviour
    {
        /// <summary>
        /// Set only by the first Awake that finds it null; a later instance leaves it pointing at
        /// the earlier object.
        /// </summary>
        public static GameUIManager instance;

        [Header("Game Menu Elements")]
        [SerializeField] protected GameMenu gameMenu;

        [Header("Pause Menu Elements")] public Text missionInfo;
        [SerializeField] private GameObject gameMenuPanel, pauseMenuPanel, reviveMenuPanel, startPanel, warningAlert;
        /// <summary>
        /// Starting milestone distance copied into currentMileStone in Awake; UpdateMilestone sets
        /// the next milestone to this value plus 500.
        /// </summary>
        [SerializeField] private int milestoneIncreaser = 0;
        [SerializeField] private Slider reviveSlider;
        [SerializeField] private Button reviveRewardBtn;

        [Header(" - - - - Other Settings - - - -")]
        [SerializeField] private float milestoneTimer = 30f;
        /// <summary>
        /// Distance per second is deltaTime times this times the absolute scroll speed, so a speed
        /// of 10 with a multiplier of 5 adds 50 per second.
        /// </summary>
        [SerializeField] private int distanceMultipliers = 5; //1 for 1m
        /// <summary>
        /// Seconds the revive panel waits before UpdateReviveSlider loads the menu scene.
        /// </summary>
        [SerializeField] private int reviveTime = 3;

        /// <summary>
        /// Starts at 3 so the first countdown shows 3, 2, 1; Revive sets it back to 3 before a
        /// second countdown.
        /// </summary>
        private float countDownTimer = 3f, currentReviveTime;

        /// *** TIMER
        private int currentMileStone;
        private float currentTimer;

        /// *** BOLT POWERUP
        private float currentBoltTime;

        /// *** SPECIAL VEHICLE
        private float currentSpecialVehicleTime;

        /// *** MAGNET POWERUP
        private float currentMagnetTime;

        /// <summary>
        /// milestoneCrossSpawned limits the gate to one spawn per milestone; timeAlert limits the
        /// low-time narration to once until UpdateMilestone clears it.
        /// </summary>
        private bool boltActive,
            specialVehicleActive,
            milestoneCrossSpawned,
            timeAlert;

        private bool magnetActive;
        public bool BoltActive => boltActive;

        public bool MagnetActive
        {
            get => magnetActive;
            set => magnetActive = value;
        }

        private bool shieldActive;

        public bool ShieldActive
        {
            get => shieldActive;
            set => shieldActive = value;
        }

        private bool doubleCoinActive;

        public bool DoubleCoinActive
        {
            get => doubleCoinActive;
            set => doubleCoinActive = value;
        }

        public bool SpecialVehicleMode
        {
            get => specialVehicleActive;
            set => specialVehicleActive = value;
        }

        private int currentBolt,
            collectedCoins;

        public int CollectedCoins()
        {
            return collectedCoins;
        }

        private GameObject playerCarReference;

        public GameObject PlayerRef => playerCarReference;

        private float currentProgressDistance;

        /// <summary>
        /// revive stays true from Revive until its countdown ends; it sends the countdown to the
        /// resume branch and keeps Update from draining the revive slider meanwhile.
        /// </summary>
        private bool powerupUsed, revive, startCountDown;

        private List<GameObject> activeTrafficCars;

        private bool screenshotTaken;

        private void Awake()
        {
            if (instance == null)
            {
                instance = this;
            }

            // The first milestone is reached at milestoneIncreaser distance units of progress.
            currentMileStone = milestoneIncreaser;
        }

        /// <summary>
        /// GameManager.Load and MissionManager.LoadData must run before the mission completion
        /// check and the mission texts that follow.
        /// </summary>
        private void Start()
        {
            GameManager.instance.currentDistance = 0;
            activeTrafficCars = new List<GameObject>();
            powerupUsed = false;
            currentTimer = milestoneTimer;
            currentBoltTime = 0f;
            currentSpecialVehicleTime = GameManager.instance.specialVehicleTime;
            gameMenu.coinEarnedText.text = "" + 0;
            gameMenu.distanceTravelledText.text = "" + 0;
            // May find nothing if the player spawns later; Update keeps searching until it does.
            playerCarReference = GameObject.FindGameObjectWithTag("Player");
            SoundManager.instance.PlayGameMusic();
            GameManager.instance.Load();
            MissionManager.instance.LoadData();
            if (MissionManager.instance.IsMissionComplete())
            {
                MissionManager.instance.GetNewMission();
            }

            gameMenu.goalInfo.text = "" + MissionManager.instance.GetMissionTexts();
            gameMenu.rewardInfo.text = "" + GameManager.instance.missionReward;
            // Progress is still 0 here, so with a milestone of 500 the text reads "-500m".
            gameMenu.nextMilestoneText.text =
                "" + Mathf.RoundToInt(currentProgressDistance - currentMileStone) + "m";
            // The music setting controls the global listener volume, so sound effects are muted
            // along with the music.
            if (GameManager.instance.isMusicOn)
            {
                AudioListener.volume = 1f;
            }
            else
            {
                AudioListener.volume = 0f;
            }
        }

        public bool PowerupUsed()
        {
            return powerupUsed;
        }

        public void PowerUpGotUsed()
        {
            powerupUsed = true;
        }

        /// <summary>
        /// Every gameplay step below waits for a player reference and then for gameStarted.
        /// </summary>
        private void Update()
        {
            if (playerCarReference == null)
            {
                playerCarReference = GameObject.FindGameObjectWithTag("Player");
                // Returns so nothing else runs until a frame that has the player.
                return;
            }

            // Runs before the game-over check so a revive countdown can tick while gameOver is
            // still true.
            CountDownTimer(revive);

            // The rewarded-revive button is only clickable while an ad is ready, rechecked every
            // frame.
            if (Advertisements.Instance.IsRewardVideoAvailable())
            {
                reviveRewardBtn.interactable = true;
            }
            else
            {
                reviveRewardBtn.interactable = false;
            }

            // Game over with no revive underway: only the revive slider drains, and the rest of
            // the frame is skipped.
            if (GameManager.instance.gameOver && !revive)
            {
                UpdateReviveSlider();
                return;
            }

            if (!GameManager.instance.gameStarted || GameManager.instance.gameOver) return;

            //MISSION
            gameMenu.missionPregressText.text = MissionManager.instance.GetMissionStats();

            UpdateProgressSlider();
            UpdateDistance();
            UpdateTimeSlider();
            UpdateMagnetTimer();
            UpdateBoltSlider();
            SpecialVehicleTimerUpdate();
        }

        /// <summary>
        /// The string comes from UI buttons; any other value only plays the click sound.
        /// </summary>
        public void PausePanelBtn(string value)
        {
            SoundManager.instance.PlayFX("BtnClick");

            if (value == "Pause")
            {
                // A time scale of zero makes deltaTime zero, which freezes every timer in this
                // class.
                Time.timeScale = 0;
                missionInfo.text = MissionManager.instance.GetMissionTexts();
                pauseMenuPanel.SetActive(true);

                if (GameManager.instance.canShowAds)
                {
                    Advertisements.Instance.ShowBanner(BannerPosition.BOTTOM);
                }
            }
            else if (value == "Resume")
            {
                Time.timeScale = 1;
                pauseMenuPanel.SetActive(false);

                if (GameManager.instance.canShowAds)
                {
                    Advertisements.Instance.HideBanner();
                }
            }
            else if (value == "Home")
            {
                if (GameManager.instance.canShowAds)
                {
                    Advertisements.Instance.HideBanner();
                }

                // Time.timeScale persists across scene loads, so it is restored before leaving or
                // the menu would stay frozen.
                Time.timeScale = 1;
                SceneManager.LoadScene("MenuScene");
            }
        }

        /// <summary>
        /// Only starts the countdown; gameStarted is set when the countdown reaches zero, so
        /// gameplay updates wait until then.
        /// </summary>
        public void PlayBtn()
        {
            if (GameManager.instance.canShowAds)
            {
                Advertisements.Instance.HideBanner();
            }

            startPanel.SetActive(false);
            gameMenuPanel.SetActive(true);
            startCountDown = true;
            SoundManager.instance.PlayFX("BtnClick");

            //Bottom left UI
            gameMenu.timeSlider.value = currentTimer / milestoneTimer;
            gameMenu.timerText.text = "" + Mathf.RoundToInt(currentTimer);
        }

        //Count down after every revive
        private void CountDownTimer(bool _revive)
        {
            if (!startCountDown)
            {
                return;
            }

            // Counting down from 3: at 2.5 the text shows "3", at 1.5 "2", at 0.5 "1".
            countDownTimer -= Time.deltaTime;

            //CountDown Timer
            if (countDownTimer <= 3f && countDownTimer > 2f)
            {
                gameMenu.countDownText.text = "3";
            }
            else if (countDownTimer <= 2f && countDownTimer > 1f)
            {
                gameMenu.countDownText.text = "2";
            }
            else if (countDownTimer <= 1f && countDownTimer > 0f)
            {
                gameMenu.countDownText.text = "1";
            }

            if (countDownTimer <= 0f)
            {
                // First start: begins play and traffic, slides the mission banner in, and applies
                // powerups already flagged before the run to the car.
                if (!_revive)
                {
                    startCountDown = false;
                    SoundManager.instance.PlayNarrationFX("Get Ready To Go");
                    gameMenu.countDownText.gameObject
                        .SetActive(false); //GameUI object containing the count down timer script

                    GameManager.instance.gameStarted = true;

                    // Trigger Spawns
                    TrafficCarSpawner.instance.SpawnCar();

                    gameMenu.missionInfoText.text = MissionManager.instance.GetMissionTexts();
                    TweenManager.instance.MoveUI(gameMenu.missionHolder, new Vector3(0, 23), 0.5f, 0.5f,
                        LeanTweenType.easeSpring);

                    if (shieldActive)
                    {
                        playerCarReference.GetComponent<CarController>().ShieldActive();
                    }

                    if (magnetActive)
                    {
                        playerCarReference.GetComponent<CarController>().MagnetActive();
                    }

                    if (specialVehicleActive)
                    {
                        playerCarReference.GetComponent<CarController>().SpecialVehicleActive();
                    }
                }
                else if (_revive)
                {
                    startCountDown = false;
                    gameMenu.countDownText.gameObject
                        .SetActive(false); //GameUI object containing the count down timer script

                    //Revive everything and continue the game again
                    currentTimer += 10f;
                    milestoneTimer = currentTimer;
                    // Clearing gameOver is what lets Update run the gameplay steps again.
                    GameManager.instance.gameOver = false;
                    revive = false;
                }
            }
        }

        //Foreach second count down the timer, count down the time, if zero then game over
        private void UpdateTimeSlider()
        {
            // Only decrements while positive, so the value can end at most one frame's delta below
            // zero.
            if (currentTimer > 0)
            {
                currentTimer -= Time.deltaTime;
            }

            gameMenu.timeSlider.value = currentTimer / milestoneTimer;
            gameMenu.timerText.text = "" + Mathf.RoundToInt(currentTimer);

            //End Game If Timer Runs Out
            if (currentTimer < 4f && !timeAlert)
            {
                timeAlert = true;
                // The integer Random.Range excludes its upper bound, so this picks 0 or 1.
                int _getNumber = Random.Range(0, 2);
                if (_getNumber == 0)
                {
                    SoundManager.instance.PlayNarrationFX("Hurry");
                }
                else if (_getNumber == 1)
                {
                    SoundManager.instance.PlayNarrationFX("Mind The Time Guys");
                }
            }

            // The gameOver check, set at once by GameOverCoroutine, keeps GameOver from starting
            // twice.
            if (currentTimer <= 0f && !GameManager.instance.gameOver)
            {
                GameOver();
            }
        }

        /// <summary>
        /// Runs only during turbo; counts down boltTime and restores normal speed when it runs out.
        /// </summary>
        private void UpdateBoltSlider()
        {
            if (!boltActive)
            {
                return;
            }


            currentBoltTime -= Time.deltaTime;
            gameMenu.boltSlider.value = currentBoltTime / GameManager.instance.boltTime;

            // warningAlert is shared by the bolt, magnet and special vehicle timers; whichever
            // reaches zero first hides it.
            if (currentBoltTime <= 3f && !warningAlert.activeInHierarchy)
            {
                warningAlert.SetActive(true);
            }

            // Turbo ends: the pickup count resets to zero, the icons go dark and the scroll speed
            // returns to normal. The scroll speed is kept negative, which is why its sign is
            // flipped here.
            if (currentBoltTime <= 0f)
            {
                currentBolt = 0;
                boltActive = false;
                gameMenu.speedEffect.SetActive(false);
                ScrollTexture.instance.ScrollSpeed = -GameManager.instance.normalSpeed;
                for (int i = 0; i < gameMenu.bolts.Length; i++)
                {
                    gameMenu.bolts[i].SetActive(false);
                }

                warningAlert.SetActive(false);
            }
        }

        /// <summary>
        /// Adds picked-up bolts and lights icons 0 to currentBolt - 1, so the bolts array needs at
        /// least currentBolt entries.
        /// </summary>
        public void UpdateBolt(int value)
        {
            currentBolt += value;
            PowerUpGotUsed();

            for (int i = 0; i < currentBolt; i++)
            {
                gameMenu.bolts[i].SetActive(true);
            }

            //UI Updating Part
            if (currentBolt == 1)
            {
                SoundManager.instance.PlayNarrationFX("Wow");
                gameMenu.boltPickUpText.text = "Two More";
            }
            else if (currentBolt == 2)
            {
                SoundManager.instance.PlayNarrationFX("Nice");
                gameMenu.boltPickUpText.text = "One More";
            }

            // Three or more bolts start turbo, which sets the turbo scroll speed and a full
            // boltTime; the integer range picks one of three narrations.
            if (currentBolt >= 3)
            {
                int _getNumber = Random.Range(0, 3);
                if (_getNumber == 0)
                {
                    SoundManager.instance.PlayNarrationFX("Amazing");
                }
                else if (_getNumber == 1)
                {
                    SoundManager.instance.PlayNarrationFX("Nitros On");
                }
                else if (_getNumber == 2)
                {
                    SoundManager.instance.PlayNarrationFX("Make Way For Us");
                }

                boltActive = true;
                gameMenu.speedEffect.SetActive(true);
                ScrollTexture.instance.ScrollSpeed = -GameManager.instance.turboSpeed;
                currentBoltTime = GameManager.instance.boltTime;
            }

            // Below three, the hint text slides in, then slides out after a 0.8 second delay.
            if (currentBolt < 3)
            {
                TweenManager.instance.MoveUI(gameMenu.boltPickUpText.gameObject, new Vector3(0, 82), 0.5f, 0,
                    LeanTweenType.easeInExpo);
                TweenManager.instance.MoveUI(gameMenu.boltPickUpText.gameObject, new Vector3(-1000, 82), 0.5f, 0.8f,
                    LeanTweenType.easeInExpo);
            }
        }

        public void ShieldActivated()
        {
            shieldActive = true;
        }

        /// <summary>
        /// Each pickup refills the magnet timer to the full magnetTime.
        /// </summary>
        public void MagnetActivated()
        {
            currentMagnetTime = GameManager.instance.magnetTime;
            magnetActive = true;
        }

        /// <summary>
        /// Counts the magnet down and tells the player's CarController to drop the magnet when it
        /// reaches zero.
        /// </summary>
        private void UpdateMagnetTimer()
        {
            if (!magnetActive)
            {
                return;
            }

            currentMagnetTime -= Time.deltaTime;


            if (currentMagnetTime <= 3f && !warningAlert.activeInHierarchy)
            {
                warningAlert.SetActive(true);
            }

            if (currentMagnetTime <= 0f)
            {
                magnetActive = false;
                GameObject.FindGameObjectWithTag("Player").GetComponent<CarController>()
                    .DeactivateShieldMagnet("Magnet");
                warningAlert.SetActive(false);
            }
        }

        /// <summary>
        /// Same pattern as the magnet: counts down, warns under 3 seconds, then returns the car to
        /// normal.
        /// </summary>
        private void SpecialVehicleTimerUpdate()
        {
            if (!specialVehicleActive)
            {
                return;
            }

            currentSpecialVehicleTime -= Time.deltaTime;

            if (currentSpecialVehicleTime <= 3f && !warningAlert.activeInHierarchy)
            {
                warningAlert.SetActive(true);
            }

            if (currentSpecialVehicleTime <= 0f)
            {
                specialVehicleActive = false;
                GameObject.FindGameObjectWithTag("Player").GetComponent<CarController>().BackToNormal();
                warningAlert.SetActive(false);
            }
        }

        /// <summary>
        /// Restarts the special vehicle timer at the full specialVehicleTime on each activation.
        /// </summary>
        public void SpecialVehicleActivated()
        {
            currentSpecialVehicleTime = GameManager.instance.specialVehicleTime;
            specialVehicleActive = true;
        }

        /// <summary>
        /// Adds 1 coin, or 2 while double coins are active. The total is mirrored to GameManager,
        /// reported to the mission system and saved on every pickup.
        /// </summary>
        public void UpdateCoins()
        {
            if (!doubleCoinActive)
            {
                collectedCoins++;
            }
            else if (doubleCoinActive)
            {
                collectedCoins += 2;
            }

            GameManager.instance.currentCoinsEarned = collectedCoins;
            gameMenu.coinEarnedText.text = "" + GameManager.instance.currentCoinsEarned;
            MissionManager.instance.CoinEvent(collectedCoins);
            GameManager.instance.Save();
        }

        /// <summary>
        /// Keeps two totals: the progress distance, which ExtendTimer zeroes at each milestone, and
        /// the run distance in GameManager, which reports to the missions.
        /// </summary>
        private void UpdateDistance()
        {
            currentProgressDistance +=
                Time.deltaTime * distanceMultipliers * Mathf.Abs(ScrollTexture.instance.ScrollSpeed);
            GameManager.instance.currentDistance +=
                Time.deltaTime * distanceMultipliers * Mathf.Abs(ScrollTexture.instance.ScrollSpeed);
            gameMenu.distanceTravelledText.text = "" + Mathf.RoundToInt(GameManager.instance.currentDistance);
            MissionManager.instance.DistanceEvent(Mathf.RoundToInt(GameManager.instance.currentDistance));

            // Spawns the milestone gate from the pool 40 units ahead once progress rounds above
            // the milestone minus 40, e.g. past 460 for a 500 milestone.
            if (Mathf.RoundToInt(currentProgressDistance) > currentMileStone - 40 && !milestoneCrossSpawned)
            {
                milestoneCrossSpawned = true;
                GameObject _gate = ObjectPooling.instance.GetPooledObjects("MilestoneCross");
                _gate.transform.position = new Vector3(0, 0, playerCarReference.transform.position.z + 40);
                _gate.transform.rotation = Quaternion.identity;
                _gate.SetActive(true);
            }
        }

        /// <summary>
        /// The fill is progress divided by the milestone distance; the text is progress minus the
        /// milestone.
        /// </summary>
        private void UpdateProgressSlider()
        {
            gameMenu.progressSlider.value = currentProgressDistance / currentMileStone;
            gameMenu.nextMilestoneText.text =
                "" + Mathf.RoundToInt(currentProgressDistance - currentMileStone) + "m";
        }

        /// <summary>
        /// Clears timeAlert and milestoneCrossSpawned so the low-time narration and the next gate
        /// can trigger again, then slides the checkpoint and extra time texts in and out.
        /// </summary>
        public void UpdateMilestone()
        {
            timeAlert = false;
            int _getNumber = Random.Range(0, 3);
            if (_getNumber == 0)
            {
                SoundManager.instance.PlayNarrationFX("Impressive");
            }
            else if (_getNumber == 1)
            {
                SoundManager.instance.PlayNarrationFX("More Seconds");
            }
            else if (_getNumber == 2)
            {
                SoundManager.instance.PlayNarrationFX("Terrific");
            }

            currentMileStone = milestoneIncreaser + 500;
            milestoneCrossSpawned = false;
            TweenManager.instance.MoveUI(gameMenu.checkPointText.gameObject, new Vector3(0, 0), 0.5f, 0,
                LeanTweenType.easeInExpo);
            TweenManager.instance.MoveUI(gameMenu.checkPointText.gameObject, new Vector3(-1000, 0), 0.5f, 0.8f,
                LeanTweenType.easeInExpo);
            gameMenu.extraTimeText.text = "Extra Time";
            TweenManager.instance.MoveUI(gameMenu.extraTimeText.gameObject, new Vector3(0, -82), 0.5f, 0.25f,
                LeanTweenType.easeInExpo);
            TweenManager.instance.MoveUI(gameMenu.extraTimeText.gameObject, new Vector3(-1000, -82), 0.5f, 1f,
                LeanTweenType.easeInExpo);
        }

        /// <summary>
        /// Adds seconds to the clock and makes the result the slider maximum, e.g. 5 left plus 20
        /// gives a full slider at 25. It also restarts milestone progress from zero.
        /// </summary>
        public void ExtendTimer(int _time)
        {
            currentTimer += _time;
            milestoneTimer = currentTimer;
            currentProgressDistance = 0;
        }

        /// <summary>
        /// The fill is remaining revive time over reviveTime; when it reaches zero the run ends in
        /// the menu scene.
        /// </summary>
        private void UpdateReviveSlider()
        {
            currentReviveTime -= Time.deltaTime;
            reviveSlider.value = currentReviveTime / reviveTime;

            if (reviveSlider.value <= 0)
            {
                SceneManager.LoadScene("MenuScene");
            }
        }

        public void CollidedWith(string name)
        {
            MissionManager.instance.CollisionEvent(name);
        }

        /// <summary>
        /// Clears the road and restarts the 3-second countdown with revive set, so its end resumes
        /// the run.
        /// </summary>
        private void Revive()
        {
            if (GameManager.instance.canShowAds)
            {
                Advertisements.Instance.HideBanner();
            }

            activeTrafficCars = new List<GameObject>();

            // FindGameObjectsWithTag returns only active objects, so just the traffic currently on
            // screen is gathered and hidden.
            foreach (var _obj in GameObject.FindGameObjectsWithTag("Enemy"))
            {
                activeTrafficCars.Add(_obj);
            }

            foreach (var _car in activeTrafficCars)
            {
                _car.SetActive(false);
            }

            activeTrafficCars = new List<GameObject>();

            //This sets up everything in a way that we want the timer to count down after the game over
            revive = true;
            reviveMenuPanel.SetActive(false);
            gameMenuPanel.SetActive(true);
            playerCarReference.SetActive(true);
            //3..2..1.. Count Down Again
            gameMenu.countDownText.gameObject.SetActive(true);
            gameMenu.countDownText.text = "3";
            countDownTimer = 3f;
            //Start Again
            startCountDown = true;
            TrafficCarSpawner.instance.SpawnCar();
        }

        public void GameOver()
        {
            SoundManager.instance.PlayNarrationFX("Its Over");
            StartCoroutine(GameOverCoroutine());
        }

        /// <summary>
        /// Resets the revive clock and sets gameOver before the yield, so Update shows the revive
        /// slider at once. After 0.5 seconds it swaps in the revive panel and records the run
        /// distance.
        /// </summary>
        private IEnumerator GameOverCoroutine()
        {
            currentReviveTime = reviveTime;
            //Just to trigger gameover once only
            GameManager.instance.gameOver = true;
            yield return new WaitForSeconds(0.5f);
            gameMenuPanel.SetActive(false);
            reviveMenuPanel.SetActive(true);

            GameManager.instance.lastDistance = Mathf.RoundToInt(GameManager.instance.currentDistance);
            if (GameManager.instance.canShowAds)
            {
                Advertisements.Instance.ShowBanner(BannerPosition.BOTTOM);
            }
        }

        /// <summary>
        /// "Coins" spends 800 saved coins and does nothing if the player has fewer; "WatchAds"
        /// shows a rewarded video that calls back into CompleteMethod.
        /// </summary>
        public void RevivePlayer(string value)
        {
            if (value == "Coins")
            {
                if (GameManager.instance.coinAmount >= 800)
                {
                    GameManager.instance.coinAmount -= 800;
                    GameManager.instance.Save();
                    Revive();
                }
            }
            else if (value == "WatchAds")
            {
                Advertisements.Instance.ShowRewardedVideo(CompleteMethod);
            }
        }

        /// <summary>
        /// Revives only when the ad reports it finished; otherwise the revive slider keeps
        /// draining.
        /// </summary>
        void CompleteMethod(bool completed)
        {
            if (completed)
            {
                Debug.Log("Completed " + completed);
                Revive();
            }
        }

    


        /// <summary>
        /// Groups the HUD references set in the inspector; serializable so the protected gameMenu
        /// field appears there.
        /// </summary>
        [System.Serializable]
        protected class GameMenu
        {
            //Timer Slider
            public Slider timeSlider, progressSlider, boltSlider;

            //Bolt indicator
            public GameObject[] bolts;
            public Text coinEarnedText, distanceTravelledText, timerText, nextMilestoneText;
            public Text goalInfo, rewardInfo, countDownText;
            public GameObject speedEffect;

            //Mission Info
            public GameObject missionHolder;
            public Text missionPregressText, missionInfoText;

            [Header("Slide In Texts")] public Text checkPointText, boltPickUpText, extraTimeText;
        }
    }
}
