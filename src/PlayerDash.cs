/*
 * Holds an InputProvider created together with each component.
 */
using UnityEngine;

public class PlayerDash : MonoBehaviour
{
	public InputProvider myInputProvider = new InputProvider();
}
