/*
 * Holds the run's state and settings, which the other scripts read and change through instance. It
 * keeps coins and the music setting in PlayerPrefs.
 */
using UnityEngine;

namespace CysaNo
{
    public class GameManager : MonoBehaviour
    {
        public static GameManager instance;

        public float currentDistance;
        public int lastDistance, currentCoinsEarned, coinAmount, missionReward;
        public bool gameStarted, gameOver, isMusicOn = true, canShowAds = true;

        [Header("Powerups (seconds)")]
        public float boltTime = 10f;
        public float magnetTime = 10f, specialVehicleTime = 10f;

        [Header("Road Speed")]
        public float normalSpeed = 4f;
        public float turboSpeed = 8f;

        //Coins of this run already added to coinAmount
        private int savedCoinsEarned;

        private void Awake()
        {
            if (instance == null)
            {
                instance = this;
            }
        }

        public void Save()
        {
            // Only coins not saved yet are added: with 30 earned, a first Save adds 30 and a
            // second adds 0.
            coinAmount += currentCoinsEarned - savedCoinsEarned;
            savedCoinsEarned = currentCoinsEarned;
            PlayerPrefs.SetInt("Coins", coinAmount);
            PlayerPrefs.SetInt("Music", isMusicOn ? 1 : 0);
        }

        public void Load()
        {
            // This overwrites coinAmount with the stored total.
            coinAmount = PlayerPrefs.GetInt("Coins");
            // Music is on when nothing is stored.
            isMusicOn = PlayerPrefs.GetInt("Music", 1) == 1;
        }
    }
}
