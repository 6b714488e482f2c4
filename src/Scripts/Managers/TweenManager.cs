/*
 * Lets other scripts, through instance, slide a UI object to a local position with a delay and an
 * ease by handing the move to LeanTween.
 */
using UnityEngine;

namespace CysaNo
{
    public class TweenManager : MonoBehaviour
    {
        public static TweenManager instance;

        private void Awake()
        {
            if (instance == null)
            {
                instance = this;
            }
        }

        public void MoveUI(GameObject _uiObject, Vector3 _target, float _time, float _delay, LeanTweenType _ease)
        {
            LeanTween.moveLocal(_uiObject, _target, _time).setDelay(_delay).setEase(_ease);
        }
    }
}
