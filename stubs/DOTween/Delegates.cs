// Stand-in (small working replacement) for the DOTween library (DG.Tweening), written for this project's build; not the maker's code.
// Callback, getter and setter delegates.

namespace DG.Tweening
{
    /// <summary>A callback a tween calls (on complete, on update, ...).</summary>
    public delegate void TweenCallback();

    /// <summary>A callback that receives a value.</summary>
    public delegate void TweenCallback<in T>(T value);
}

namespace DG.Tweening.Core
{
    /// <summary>Reads the current value a tween drives.</summary>
    public delegate T DOGetter<out T>();

    /// <summary>Writes the value a tween drives.</summary>
    public delegate void DOSetter<in T>(T pNewValue);
}
