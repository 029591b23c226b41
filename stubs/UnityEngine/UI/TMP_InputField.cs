// Stand-in for TextMeshPro's TMP_InputField (TMPro), written for this project's build; not the maker's code.
using System;
using UnityEngine.Events;
using UnityEngine.UI;

namespace TMPro
{
    public class TMP_InputField : Selectable
    {
    }
}
