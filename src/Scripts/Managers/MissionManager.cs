/*
 * Keeps one mission active from a fixed list, storing its index and completion in PlayerPrefs but
 * its progress only in memory. Game events reach UpdateProgress, which counts only those of the
 * current mission's type. Reaching the target pays the reward into GameManager.coinAmount and
 * saves. GetNewMission then moves on to the next mission, wrapping after the last.
 */
using UnityEngine;

namespace CysaNo
{
    public enum MissionType
    {
        Coins,
        Distance,
        Collision
    }

    [System.Serializable]
    public class Mission
    {
        public MissionType type;
        public int target, reward;
        //{0} is the target, {1} the thing to hit
        public string goal, thing;
    }

    public class MissionManager : MonoBehaviour
    {
        public static MissionManager instance;

        [SerializeField] private Mission[] missions =
        {
            new Mission { type = MissionType.Coins, target = 50, reward = 100, goal = "Collect {0} coins" },
            new Mission { type = MissionType.Distance, target = 1000, reward = 200, goal = "Drive {0} m" },
            new Mission
            {
                type = MissionType.Collision, target = 3, reward = 150, goal = "Hit {1} {0} times", thing = "TrafficCar"
            }
        };

        private int currentMission, progress;
        private bool missionComplete;

        private Mission CurrentMission => missions[currentMission];

        private void Awake()
        {
            if (instance == null)
            {
                instance = this;
            }
        }

        public void LoadData()
        {
            // A stored index wraps, so 4 with three missions gives mission 1.
            currentMission = PlayerPrefs.GetInt("Mission") % missions.Length;
            missionComplete = PlayerPrefs.GetInt("MissionComplete") == 1;
            GameManager.instance.missionReward = CurrentMission.reward;
        }

        public bool IsMissionComplete()
        {
            return missionComplete;
        }

        public void GetNewMission()
        {
            PlayerPrefs.SetInt("Mission", (currentMission + 1) % missions.Length);
            PlayerPrefs.SetInt("MissionComplete", 0);
            // Progress is not stored, so it also restarts at 0 whenever the scene is built again.
            progress = 0;
            LoadData();
        }

        public string GetMissionTexts()
        {
            // For the third mission this gives "Hit TrafficCar 3 times".
            return string.Format(CurrentMission.goal, CurrentMission.target, CurrentMission.thing);
        }

        public string GetMissionStats()
        {
            return progress + "/" + CurrentMission.target;
        }

        public void CoinEvent(int _coins)
        {
            // UpdateProgress sets progress to the value rather than adding it, so these values
            // count as running totals.
            UpdateProgress(MissionType.Coins, _coins);
        }

        public void DistanceEvent(int _metres)
        {
            UpdateProgress(MissionType.Distance, _metres);
        }

        public void CollisionEvent(string _name)
        {
            if (_name == CurrentMission.thing)
            {
                // This passes progress plus one, so each hit of the named thing counts once.
                UpdateProgress(MissionType.Collision, progress + 1);
            }
        }

        private void UpdateProgress(MissionType _type, int _value)
        {
            // Events after completion, or of another type, are dropped.
            if (missionComplete || _type != CurrentMission.type)
            {
                return;
            }

            // Progress is capped at the target, so 1200 m against a 1000 m goal gives 1000 and
            // completes the mission.
            progress = System.Math.Min(_value, CurrentMission.target);
            if (progress == CurrentMission.target)
            {
                missionComplete = true;
                PlayerPrefs.SetInt("MissionComplete", 1);
                GameManager.instance.coinAmount += CurrentMission.reward;
                GameManager.instance.Save();
            }
        }
    }
}
