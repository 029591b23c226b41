/*
 * Counts kills and writes the count into the text when one is assigned.
 */
using UnityEngine;
using UnityEngine.UI;

public class StartLevelScreen : MonoBehaviour
{
	public Text killText;
	public int countKill;

	public void AddCountKill()
	{
		countKill++;
		if (killText != null) killText.text = countKill.ToString();
	}
}
