/*
 * Declares data holders that are set in the Unity inspector, along with shared enums and
 * interfaces. The data holders are a ScriptableObject describing a booster weapon, and components
 * listing boss drone settings, traps and player list visuals. None of these types has behaviour of
 * its own except IShell. Its default members let a shell that implements only LaunchShell and Hit
 * act as a player shell with unchanged damage, no stun and no knockdown. The analytics interface
 * and its delegate describe session, event, profile, revenue and device ID reporting.
 */
using DG.Tweening;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// CreateAssetMenu lets booster assets be created from the editor's Create menu, so each booster is
/// an asset rather than a scene object.
/// </summary>
[CreateAssetMenu]
public class Booster : ScriptableObject
{
	public WeaponHandler.WeaponMode weaponMode;

	public float animationAttackSpeed;

	public float animationRunSpeed;

	public Vector3 weaponPosition;

	public Vector3 weaponEuler;

	public Vector3 shellPosition;

	public RuntimeAnimatorController animations;

	public GameObject weaponPrefab;

	public GameObject shellPrefab;

	public string boosterName;

	public Sprite boosterIcon;

	public Sprite boosterBackground;

	public enum BoosterType
	{
		Throw,
		Shot,
		Calculated
	}

	public BoosterType boosterType;

	public string boosterId;

	public GameObject skin;

	public GameObject boosterShellSkin;

	public int defaultCount;

	public int count;

	public bool isEnabled;

	public BoosterTimer timer;

	// Cooldown length and the time left of it, in seconds.
	public float boosterTimer;

	public float boosterTimeCount;

	public bool isCountingBooster;
}

public class BossPoints : MonoBehaviour
{
	public int speed;

	public float dronesSpeedCoeff;

	public bool waitForNextWaypointTrigger;

	public BoxCollider[] dronesBounds;

	public int dronesToSpawn;

	public float startShootDelay;

	public float shootDelay;

	public bool spawnDronesWhileMove;

	public List<GameObject> drones;

	private Texture2D textureLabel;
}

public delegate void ConfigUpdateHandler(YandexAppMetricaConfig config);

public class TrapCreator : MonoBehaviour
{
	public Trap.TypeTrap typeTrap;

	public GameObject parentTrap;

	public List<GameObject> traps;
}

public class UIPlayersList : MonoBehaviour
{
	public Color playerColor;

	public RectTransform playersList;

	public Sprite[] playerListSprites;
}

/// <summary>
/// Serializable lets Unity store instances in inspector fields and lists, pairing each Code with
/// its LocalizedText.
/// </summary>
[Serializable]
public class UTUDLocalization
{
	public string Code;

	public string LocalizedText;
}

public enum HapticTypes
{
	Selection,
	Success,
	Warning,
	Failure,
	LightImpact,
	MediumImpact,
	HeavyImpact
}

public enum MoneyType
{
	MainCurrency,
	SecondoryCurrency
}

public enum YandexAppMetricaRequestDeviceIDError
{
	UNKNOWN,
	NETWORK,
	INVALID_RESPONSE
}

public interface ICurrency
{
	int GetMoneys(bool sessionMoneys, MoneyType type = MoneyType.MainCurrency);

	void AddMoneys(int value, MoneyType type = MoneyType.MainCurrency, float animateTime = 0f);

	void RemoveMoneys(int value, MoneyType type = MoneyType.MainCurrency, float animateTime = 0f);
}

public interface IDamageable
{
	void TakeHit(Transform targetHit, Shell shell);

	void TakeHitBuster(Transform targetHit, GameObject shellObj, IShell shell);
}

public interface IShell
{
	void LaunchShell(Vector3 positionToWorld);

	void Hit(GameObject target);

	// Shells that carry no owner data of their own: a player's shell, normal damage, no stun.
	int PlayerDamageID => 0;

	/// <summary>
	/// GetMass finds the implementer's Rigidbody and returns its mass. For example, a shell whose
	/// Rigidbody has mass 2 returns 2.
	/// </summary>
	float GetMass()
	{
		// A non-Component implementer casts to null, so the ?. call is skipped, rb stays null and
		// the method returns 1.
		Rigidbody rb = (this as Component)?.GetComponent<Rigidbody>();
		return rb != null ? rb.mass : 1f;
	}

	/// <summary>
	/// A multiplier of 1 leaves damage as it is unless the shell overrides this method.
	/// </summary>
	float DamageMultiplier() => 1f;

	bool IsStun() => false;

	ShellBusterType GetShellOwner() => ShellBusterType.Player;

	bool IsKnockDown() => false;
}

public interface IYandexAppMetrica
{
	/// <summary>
	/// Subscribers receive a YandexAppMetricaConfig through the ConfigUpdateHandler signature.
	/// </summary>
	event ConfigUpdateHandler OnActivation;

	YandexAppMetricaConfig? ActivationConfig { get; }

	string LibraryVersion { get; }

	int LibraryApiLevel { get; }

	void ActivateWithConfiguration(YandexAppMetricaConfig config);

	void ResumeSession();

	void PauseSession();

	void ReportEvent(string message);

	void ReportEvent(string message, Dictionary<string, object> parameters);

	void ReportError(string condition, string stackTrace);

	void SetLocationTracking(bool enabled);

	void SetLocation(YandexAppMetricaConfig.Coordinates? coordinates);

	void SetUserProfileID(string userProfileID);

	void ReportUserProfile(YandexAppMetricaUserProfile userProfile);

	void ReportRevenue(YandexAppMetricaRevenue revenue);

	void SetStatisticsSending(bool enabled);

	void SendEventsBuffer();

	void RequestAppMetricaDeviceID(Action<string, YandexAppMetricaRequestDeviceIDError?> action);

	void ReportReferralUrl(string referralUrl);

	void ReportAppOpen(string deeplink);
}
