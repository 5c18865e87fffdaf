// Stand-in for part of DOTween: the delegate types tweens take.
namespace DG.Tweening
{
    /// <summary>A callback a tween fires (OnComplete, OnUpdate, a Sequence's AppendCallback).</summary>
    public delegate void TweenCallback();

    /// <summary>Reads the value a tween moves.</summary>
    public delegate T DOGetter<out T>();

    /// <summary>Writes the value a tween moves.</summary>
    public delegate void DOSetter<in T>(T pNewValue);
}
