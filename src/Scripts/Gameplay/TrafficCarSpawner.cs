/*
 * Puts traffic on the road and moves it towards the player. SpawnRoutine takes a free car from
 * ObjectPooling every spawnInterval and places it in a random lane ahead of
 * GameUIManager.PlayerRef. Update then moves each active Enemy car by the road's ScrollSpeed and
 * deactivates it, returning it to the pool, once it is behind the player. Both stop while
 * GameManager reports the game over.
 */
using System.Collections;
using UnityEngine;

namespace CysaNo
{
    public class TrafficCarSpawner : MonoBehaviour
    {
        public static TrafficCarSpawner instance;

        [SerializeField] private float spawnInterval = 2f, spawnDistance = 100f;
        [SerializeField] private float[] lanes = { -3f, -1f, 1f, 3f };
        //How fast the traffic comes towards the player for each unit of road speed, and where it is put back in the pool
        [SerializeField] private float approachSpeed = 2.5f, passedDistance = 10f;

        private void Awake()
        {
            if (instance == null)
            {
                instance = this;
            }
        }

        public void SpawnCar()
        {
            // Each call starts a separate routine, so a second call while one runs doubles the
            // spawn rate.
            StartCoroutine(SpawnRoutine());
        }

        private IEnumerator SpawnRoutine()
        {
            //After a revive the traffic waits for the count down to end
            while (GameManager.instance.gameOver)
            {
                yield return null;
            }

            while (!GameManager.instance.gameOver)
            {
                GameObject _car = ObjectPooling.instance.GetPooledObjects("Enemy");
                // The pool gives null when every car is in use, and that round spawns nothing.
                if (_car != null)
                {
                    float _lane = lanes[Random.Range(0, lanes.Length)];
                    _car.transform.position = new Vector3(_lane, 0, GameUIManager.instance.PlayerRef.transform.position.z + spawnDistance);
                    _car.SetActive(true);
                }

                yield return new WaitForSeconds(spawnInterval);
            }
        }

        private void Update()
        {
            if (!GameManager.instance.gameStarted || GameManager.instance.gameOver)
            {
                return;
            }

            foreach (GameObject _car in GameObject.FindGameObjectsWithTag("Enemy"))
            {
                Vector3 _position = _car.transform.position;
                // With ScrollSpeed -4 a car moves -10 a second, so from 100 ahead it passes 10
                // behind a still player after 11 seconds.
                _position.z += ScrollTexture.instance.ScrollSpeed * approachSpeed * Time.deltaTime;
                _car.transform.position = _position;
                if (_position.z < GameUIManager.instance.PlayerRef.transform.position.z - passedDistance)
                {
                    _car.SetActive(false);
                }
            }
        }
    }
}
