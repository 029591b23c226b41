using UnityEngine;

public partial class Condition : MonoBehaviour {
}
