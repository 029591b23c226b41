/*
 * Stage data found through MovementStages triggers: droppable weapons and a counter.
 */
using System.Collections.Generic;
using UnityEngine;

public class Stage : MonoBehaviour
{
	public List<DropableWeapon> dropableWeaponsOnStage = new List<DropableWeapon>();
	public int deletedFails;
}
