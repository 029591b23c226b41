// Stand-in (small working replacement) for the DOTween library (DG.Tweening), written for this project's build; not the maker's code.
// Callback, getter and setter delegates.

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public delegate void TweenCallback<in T>(T value);
}

namespace DG.Tweening.Core
{
    public delegate T DOGetter<out T>();

    public delegate void DOSetter<in T>(T pNewValue);
}
