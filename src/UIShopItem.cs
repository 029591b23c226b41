/*
 * Shop skin asset holding icons, the skin prefab, unlock rules based on watched videos or a passed
 * level, display scales and extra objects, plus runtime state hidden from the Inspector. ISkin is
 * served by returning unlockedIcon and skinPrefab and by setting unlocked.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using HC.Core;

[CreateAssetMenu]
public class UIShopItem : ScriptableObject, ISkin
{
	public bool unlocked;
	public Sprite unlockedIcon;
	public Sprite lockedIcon;
	public GameObject skinPrefab;
	public bool onlyForVideo;
	public int requiredWatchedVideos;
	public bool onlyForPassedLevel;
	public int requiredLevelToPass;
	public Vector3 iconRotation;
	public float iconScale;
	public float previewScale;
	public float weight;
	public UnityEngine.Object[] additionalData;
	[HideInInspector] public UIShopSlot usedSlot;
	[HideInInspector] public int videosWatched;
	[HideInInspector] public bool switchedFromLevelToVideo;
	
	// Unlocked items, and items locked behind neither videos nor a level.
	public bool IsAvailableToBuy(){
		return unlocked || (!onlyForVideo && !onlyForPassedLevel);
	}
	// ISkin
	public void UnlockSkin(bool _unlocked){
		unlocked = _unlocked;
	}
	public string GetName(){
		return name;
	}
	public Sprite GetIcon(){
		return unlockedIcon;
	}
	public GameObject InstantiatePreview(){
		// Each call makes a new clone, while GetPreview and GetPrefab hand back the prefab asset
		// itself.
		return Instantiate(skinPrefab);
	}
	public GameObject GetPreview(){
		return skinPrefab;
	}
	public GameObject GetPrefab(){
		return skinPrefab;
	}
	public UnityEngine.Object GetAdditionalData(int dataIndex){
		// An index past the end gives null; with two entries, index 2 returns null.
		if(additionalData.Length <= dataIndex) return null;
		return additionalData[dataIndex];
	}
}
