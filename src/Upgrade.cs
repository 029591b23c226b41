/*
 * Upgrade asset with a base value and optional per-level grades.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu]
public class Upgrade : ScriptableObject 
{
	[System.Serializable]
	public class Grade{
		public float value;
		public float price;
	}
	public string description;
	public int currentLevel;
	public float value;
	public bool autoPrice;
	public float gradePrice;
	public int maxLevel;
	public List<Grade> grades;
	public float GetUpgradeValue(){
		float val = value;
		// With grades present, currentLevel indexes them; level 2 returns grades[2].value.
		if(grades.Count > 0)
			val = grades[currentLevel].value;
		return val;
	}
}
