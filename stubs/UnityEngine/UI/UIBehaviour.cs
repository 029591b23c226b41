// Stand-in for Unity's UnityEngine.EventSystems.UIBehaviour, written for this project's build; not the maker's code.
namespace UnityEngine.EventSystems
{
    public abstract class UIBehaviour : MonoBehaviour
    {
        public virtual bool IsActive()
        {
            return isActiveAndEnabled;
        }
    }
}
