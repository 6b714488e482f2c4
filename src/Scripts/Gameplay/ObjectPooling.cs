/*
 * Makes a set number of inactive copies of each prefab and hands out one that is not in use for a
 * given tag. The taker activates it, and deactivating it returns it to the pool.
 */
using System.Collections.Generic;
using UnityEngine;

namespace CysaNo
{
    [System.Serializable]
    public class Pool
    {
        public GameObject prefab;
        public int amount = 5;
    }

    public class ObjectPooling : MonoBehaviour
    {
        public static ObjectPooling instance;

        [SerializeField] private Pool[] pools = new Pool[0];

        private readonly List<GameObject> pooledObjects = new List<GameObject>();

        private void Awake()
        {
            if (instance == null)
            {
                instance = this;
            }
        }

        private void Start()
        {
            foreach (Pool _pool in pools)
            {
                for (int i = 0; i < _pool.amount; i++)
                {
                    // This runs in Start, after every Awake, and an amount of zero or less makes
                    // no copies.
                    GameObject _obj = Instantiate(_pool.prefab);
                    _obj.SetActive(false);
                    pooledObjects.Add(_obj);
                }
            }
        }

        public GameObject GetPooledObjects(string _tag)
        {
            // Returns the first inactive copy with that tag, or null when all are in use, since
            // the pool never grows.
            return pooledObjects.Find(_obj => !_obj.activeInHierarchy && _obj.tag == _tag);
        }
    }
}
