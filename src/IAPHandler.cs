/*
 * Holds no-ads state for the scene: a static flag, two static events and a CanvasGroup for the
 * no-ads button. Every method body is empty, so none of them change the flag, raise the events or
 * touch the button.
 */
using UnityEngine;
using UnityEngine.Purchasing; 
using System; 
using UnityEngine.UI; 
using DravoTra;
using Sirenix.OdinInspector;
using System.Runtime.CompilerServices; 
public class IAPHandler : MonoBehaviour
{		
	public static event Action onNoAdsEnabled;
	public static event Action onNoAdsDisabled;
	public CanvasGroup noAdsbuttonCanvas;
	public static bool noadsEnabled = false;
	
	void Start ()
	{
	}
	
	public void BuyNoAds (string noadsID)
	{
	}
	
	public void CancelNoAds ()
	{
	}
	
	public void RestoreNoADS ()
	{
	}
	
	public void HideNoAdsButton ()
	{
	}
	
	public void ShowNoAdsButton ()
	{
	}
	
	public void OnDestroy ()
	{
	}
	public static void CheckNoAds ()
	{
	} 
	/// <summary>
	/// Parameterless static overload; by signature it is separate from the instance
	/// BuyNoAds(string).
	/// </summary>
	public static void BuyNoAds ()
	{
	}
	public static void DisableNoAds ()
	{
	}
}
