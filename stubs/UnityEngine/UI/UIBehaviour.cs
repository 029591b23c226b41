// Stand-in for Unity's UnityEngine.EventSystems.UIBehaviour, written for this project's build; not the maker's code.
namespace UnityEngine.EventSystems
{
    /// <summary>Base of the UI components: a MonoBehaviour that can say whether it is live.</summary>
    public abstract class UIBehaviour : MonoBehaviour
    {
        /// <summary>True while the component is enabled and its GameObject active in the hierarchy.</summary>
        public virtual bool IsActive()
        {
            return isActiveAndEnabled;
        }

        /// <summary>True once the component has been destroyed.</summary>
        public bool IsDestroyed()
        {
            return this == null;
        }
    }
}
