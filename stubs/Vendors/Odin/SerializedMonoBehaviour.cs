// Stand-in for Odin Inspector's SerializedMonoBehaviour (Sirenix.OdinInspector), written for this project's build; not the maker's code.
// Outside the editor it adds nothing to a MonoBehaviour: the game's scripts only derive from it.
using UnityEngine;

namespace Sirenix.OdinInspector
{
    public abstract class SerializedMonoBehaviour : MonoBehaviour
    {
    }
}
