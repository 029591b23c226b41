// Stand-in for the Unity engine's physics enums (ForceMode, RigidbodyConstraints, RigidbodyInterpolation,
// CollisionDetectionMode, QueryTriggerInteraction, RigidbodyType2D), written for this project's build; not the maker's code.
using System;

namespace UnityEngine
{
    public enum ForceMode { Force = 0, Acceleration = 5, Impulse = 1, VelocityChange = 2 }

    [Flags]
    public enum RigidbodyConstraints
    {
        None = 0,
        FreezePositionX = 2,
        FreezePositionY = 4,
        FreezePositionZ = 8,
        FreezeRotationX = 16,
        FreezeRotationY = 32,
        FreezeRotationZ = 64,
        FreezePosition = FreezePositionX | FreezePositionY | FreezePositionZ,
        FreezeRotation = FreezeRotationX | FreezeRotationY | FreezeRotationZ,
        FreezeAll = FreezePosition | FreezeRotation
    }

    public enum RigidbodyInterpolation { None, Interpolate, Extrapolate }

    public enum CollisionDetectionMode { Discrete, Continuous, ContinuousDynamic, ContinuousSpeculative }

    public enum QueryTriggerInteraction { UseGlobal, Ignore, Collide }

    public enum RigidbodyType2D { Dynamic, Kinematic, Static }
}
