/*
 * Scrolls the road texture by moving its offset at ScrollSpeed each frame while a run is on, and
 * TrafficCarSpawner reads the same speed.
 */
using UnityEngine;

namespace CysaNo
{
    public class ScrollTexture : MonoBehaviour
    {
        public static ScrollTexture instance;

        [SerializeField] private Renderer roadRenderer;

        public float ScrollSpeed { get; set; }

        private void Awake()
        {
            if (instance == null)
            {
                instance = this;
            }
        }

        private void Start()
        {
            // The speed is the negative of normalSpeed, so 4 gives -4 and the offset's y falls by
            // 4 each second.
            ScrollSpeed = -GameManager.instance.normalSpeed;
        }

        private void Update()
        {
            if (!GameManager.instance.gameStarted || GameManager.instance.gameOver)
            {
                return;
            }

            Vector2 _offset = roadRenderer.material.mainTextureOffset;
            _offset.y += ScrollSpeed * Time.deltaTime;
            roadRenderer.material.mainTextureOffset = _offset;
        }
    }
}
