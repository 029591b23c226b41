/*
 * Writes a label and a value, joined by one space, into the damage or cooldown text.
 */
using UnityEngine;
using UnityEngine.UI;

public class WeaponGolemInfo : MonoBehaviour
{
	public Text damageText;
	public Text cooldownText;

	public void ChangeNameDamage(string label, float value)
	{
		damageText.text = label + " " + value;
	}

	public void ChangeNameCooldown(string label, float value)
	{
		cooldownText.text = label + " " + value;
	}
}
