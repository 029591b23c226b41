/*
 * Groups references to the player's sub-components for other code to reach.
 */
using UnityEngine;

public class PlayerManager : MonoBehaviour
{
	public SPContainer sPContainer;

	public PlayerSPSecondMode playerSPSecondMode;

	public PlayerDash playerDash;

	public AnimationController AnimationController;
}
