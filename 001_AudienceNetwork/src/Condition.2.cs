using UnityEngine;

public class Condition : MonoBehaviour {
}
