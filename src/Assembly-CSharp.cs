/// <summary>
/// Declares three things: a touch-input component, a static helper class and an AI component that
/// sits under an Enemy. The input component exposes its swipe, tap, tap-position, joystick and
/// hover-touch results as public UnityAction fields that other code subscribes to. The helper class
/// collects math, UI-placement, timing and extension methods. AI finds its Enemy through the Host
/// property and passes calls on to it, turning the Enemy's movement on or off and setting named
/// boolean parameters on its animator. Each AI call needs either an assigned host or an Enemy on
/// the same object or a parent.
/// </summary>
public class UserInput : UnityEngine.MonoBehaviour
{
    public bool doubleFirstActivate;
    public bool HideTutorialOnClick;
    /// <summary>
    /// A LayerMask is a bitmask over Unity's layers, so this field picks in the inspector which
    /// layers count for input.
    /// </summary>
    public UnityEngine.LayerMask inputLayerMask;
    public UnityEngine.Events.UnityAction<System.Boolean> onSwipe;
    public UnityEngine.Events.UnityAction<UnityEngine.Vector3,System.Boolean,UnityEngine.Collider> onTapPosition;
    public UnityEngine.Events.UnityAction onTap;
    public UnityEngine.Events.UnityAction<System.Boolean,UnityEngine.Vector2> onJoystick;
    public UnityEngine.Events.UnityAction<System.Boolean,UnityEngine.Vector2> onHoverTouch;
    private UnityEngine.Vector3 inputDamp;
    private UnityEngine.Vector3 stopDamp;
    private UnityEngine.Vector3 swipeLastInputPosition;
    private UnityEngine.Vector2 joystickLastInputPosition;
    private System.Boolean activateInput;
    private System.Single touchTime;
    public System.Single timer;
    private void Update() { }
    private void ProcessInput() { }
    private void TapAtPosition() { }
    private void Tap() { }
    private System.Boolean isTouchHoverUI() { return default(System.Boolean); }
    private void Joystick() { }
    private void HoverTouch() { }
    private void Swipe() { }
    public void ClearAllEvents() { }
}
/// <summary>
/// The methods whose first parameter is marked this are extension methods, so callers can write
/// go.AddComponent(x) or list.Shuffle() directly on the value.
/// </summary>
public static class Utilities
{
    public static UnityEngine.Quaternion QuaternionSmoothDamp(UnityEngine.Quaternion rot, UnityEngine.Quaternion target, ref UnityEngine.Quaternion deriv, System.Single time) { return default(UnityEngine.Quaternion); }
    public static UnityEngine.Gradient LerpGradient(UnityEngine.Gradient a, UnityEngine.Gradient b, System.Single t, System.Boolean noAlpha = false, System.Boolean noColor = false) { return null; }
    public static System.String ReturnIntegerSuffix(System.Int32 number) { return null; }
    /// <summary>
    /// An instance method always wins over an extension method, but GameObject's own
    /// AddComponent&lt;T&gt;() takes no argument, so only the one-argument form
    /// go.AddComponent(comp) binds to this overload.
    /// </summary>
    public static T AddComponent<T>(this UnityEngine.GameObject go, T toAdd) where T : UnityEngine.Component { return null; }
    public static T GetCopyOf<T>(this UnityEngine.Component comp, T other) where T : UnityEngine.Component { return null; }
    public static void Shuffle<T>(this System.Collections.Generic.IList<T> list) { }
    public static void AllignRectToWorldPoint(UnityEngine.RectTransform rectToAlign, UnityEngine.Vector3 worldPos) { }
    public static UnityEngine.Vector3 GetQuadraticCoordinates(UnityEngine.Vector3 p0, UnityEngine.Vector3 c0, UnityEngine.Vector3 p1, System.Single t) { return default(UnityEngine.Vector3); }
    public static UnityEngine.Vector3 GetCatmullRomPosition(System.Single t, UnityEngine.Vector3 p0, UnityEngine.Vector3 p1, UnityEngine.Vector3 p2, UnityEngine.Vector3 p3) { return default(UnityEngine.Vector3); }
    public static System.Double GetTimestamp() { return default(System.Double); }
    public static System.Single SecondsPassedFromTimestamp(System.String _timestamp) { return default(System.Single); }
    public static void Fade(this UnityEngine.ParticleSystem ps, System.Single time) { }
    public static UnityEngine.Vector2 GetAnchoredPositionFromWorldPoint(UnityEngine.RectTransform rect, UnityEngine.Vector3 worldPosition) { return default(UnityEngine.Vector2); }
    public static UnityEngine.Vector3 CalculateCenterPoint(System.Collections.Generic.List<Enemy> enemies) { return default(UnityEngine.Vector3); }
    public static UnityEngine.Vector3 CalculateCenterPoint(System.Collections.Generic.List<UnityEngine.GameObject> targets) { return default(UnityEngine.Vector3); }
    public static System.Boolean IsInsideCollider(this UnityEngine.Collider c, UnityEngine.Vector3 point) { return default(System.Boolean); }
    /// <summary>
    /// The overload is chosen by the static type of the receiver, so a Vector2 value uses the
    /// Vector2 version below.
    /// </summary>
    public static System.Boolean isVectorHasNaN(this UnityEngine.Vector3 vec) { return default(System.Boolean); }
    public static System.Boolean isVectorHasNaN(this UnityEngine.Vector2 vec) { return default(System.Boolean); }
}
public class AI : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// The field is public but hidden in the inspector, so only code can set it; when it is left
    /// null, Host falls back to a lookup.
    /// </summary>
    [UnityEngine.HideInInspector]
    public Enemy host;
    [UnityEngine.Space]
    [UnityEngine.Tooltip("")]
    public System.Boolean isStatic;
    [UnityEngine.Tooltip("")]
    public System.Single distanceFindPlayer;
    public const int Stop = 1, Die = 2;
    public UnityEngine.Transform hand;
    /// <summary>
    /// The inline initializers create both nested objects when the component is created. Because
    /// the classes are [Serializable], Unity shows keyForTailor in the inspector under this field.
    /// </summary>
    public ActionsAndState actionsAndStateForAnimation = new ActionsAndState();
    [System.Serializable]
    public class ActionsAndState { public AnimationHole animationHole = new AnimationHole(); }
    [System.Serializable]
    public class AnimationHole
    {
        public UnityEngine.Transform keyForTailor;
        /// <summary>
        /// This returns the field unchanged, which is null until a Transform is assigned.
        /// </summary>
        public UnityEngine.Transform GetKeyForTailor() { return keyForTailor; }
    }
    /// <summary>
    /// The lookup result is never written back to host, so every access repeats
    /// GetComponentInParent, which also checks this object. A destroyed Enemy compares equal to
    /// null through Unity's overloaded operator and also triggers the search. If no Enemy is found,
    /// Host is null and the methods below throw.
    /// </summary>
    private Enemy Host { get { return host != null ? host : GetComponentInParent<Enemy>(); } }
    public void EnableEnemyMovement(System.Boolean enable) { Host.movement.enabled = enable; }
    // Trap deaths: each trap kind has its own animator pose.
    public void ToIstakoFire(System.Boolean state) { Host.animator.SetBool("IstakoFire", state); }
    /// <summary>
    /// The string has to match a bool parameter name in the animator controller, including case, or
    /// the call does not set any parameter.
    /// </summary>
    public void ToIstakoPress(System.Boolean state) { Host.animator.SetBool("IstakoPress", state); }
    public void ToIstakoSpike(System.Boolean state) { Host.animator.SetBool("IstakoSpike", state); }
    public void Awake() { }
    public void Start() { }
    public void FixedUpdate() { }
    public void Update() { }
    private void Behaviour() { }
}
