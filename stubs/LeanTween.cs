// Stand-in for the LeanTween plug-in: moveLocal with a delay, on a linear curve whatever the ease,
// moved by the engine stand-in's frame loop in scaled time.
using System.Collections.Generic;
using UnityEngine;

public enum LeanTweenType
{
    easeSpring,
    easeInExpo
}

public class LTDescr
{
    internal GameObject target;
    internal Vector3 from, to;
    internal float time, delay, elapsed;
    internal bool started;

    public LTDescr setDelay(float _delay)
    {
        delay = _delay;
        return this;
    }

    public LTDescr setEase(LeanTweenType _ease) => this;
}

public static class LeanTween
{
    private static readonly List<LTDescr> tweens = new List<LTDescr>();

    public static LTDescr moveLocal(GameObject _target, Vector3 _to, float _time)
    {
        LTDescr _tween = new LTDescr { target = _target, to = _to, time = _time };
        tweens.Add(_tween);
        return _tween;
    }

    internal static void Update()
    {
        tweens.RemoveAll(_tween => _tween.target == null);
        foreach (LTDescr _tween in tweens.ToArray())
        {
            _tween.elapsed += Time.deltaTime;
            if (_tween.elapsed < _tween.delay)
            {
                continue;
            }

            if (!_tween.started)
            {
                _tween.started = true;
                _tween.from = _tween.target.transform.localPosition;
            }

            float _done = Mathf.Min(1f, (_tween.elapsed - _tween.delay) / _tween.time);
            _tween.target.transform.localPosition = Vector3.Lerp(_tween.from, _tween.to, _done);
            if (_done >= 1f)
            {
                tweens.Remove(_tween);
            }
        }
    }
}
