// Stand-in (small working replacement) for the DOTween library (DG.Tweening), written for this project's build; not the maker's code.
// The enums that the game's scripts name: easing curves, loop kinds and rotation modes.

namespace DG.Tweening
{
    /// <summary>The easing curves. Unset means the default curve (OutQuad).</summary>
    public enum Ease
    {
        Unset,
        Linear,
        InSine, OutSine, InOutSine,
        InQuad, OutQuad, InOutQuad,
        InCubic, OutCubic, InOutCubic,
        InQuart, OutQuart, InOutQuart,
        InQuint, OutQuint, InOutQuint,
        InExpo, OutExpo, InOutExpo,
        InCirc, OutCirc, InOutCirc,
        InElastic, OutElastic, InOutElastic,
        InBack, OutBack, InOutBack,
        InBounce, OutBounce, InOutBounce,
        Flash, InFlash, OutFlash, InOutFlash
    }

    /// <summary>How a tween with several loops starts each new loop.</summary>
    public enum LoopType
    {
        /// <summary>Each loop starts again from the start value.</summary>
        Restart,
        /// <summary>Every other loop plays backwards.</summary>
        Yoyo,
        /// <summary>Each loop continues from where the previous one ended.</summary>
        Incremental
    }

    /// <summary>How a rotation tween turns.</summary>
    public enum RotateMode
    {
        /// <summary>Shortest way to the end angles (never more than 180 degrees per axis).</summary>
        Fast,
        /// <summary>From the current angles to the given angles, even if that is more than a full turn.</summary>
        FastBeyond360,
        /// <summary>Adds the given angles around the world (parent) axes.</summary>
        WorldAxisAdd,
        /// <summary>Adds the given angles around the object's own axes.</summary>
        LocalAxisAdd
    }
}
