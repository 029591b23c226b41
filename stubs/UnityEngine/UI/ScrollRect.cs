// Stand-in for Unity's UnityEngine.UI.ScrollRect, written for this project's build; not the maker's code.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class ScrollRect : UIBehaviour
    {
    }
}
