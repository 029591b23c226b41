/*
 * A button that fires the traps under parentTraps. Start reads the effects setting and collects
 * one Trap per child. ActivateTraps then presses the button and lowers the music pitch, and
 * CheckReadyTraps activates the traps 0.05 s later. A non-repeatable button empties its list after
 * the first run, so later presses fire nothing, while a repeatable one keeps its reusable traps.
 * The audio, slow-motion and shake helpers share the AudioManager and camera holder singletons and
 * guard their audio tweens with one-shot flags.
 */
using System.Collections.Generic;
using DG.Tweening;
using MoreMountains.NiceVibrations;
using Rooftop.Data;
using UnityEngine;

public class TrapActivator : MonoBehaviour, IDamageable
{
	public void Awake()
	{
		// Saved so that DisableButton can return the button to this rest spot.
		this.startPos = base.transform.localPosition;
	}

	public void Start()
	{
		this.GetSettings();
		this.GetTraps();
	}

	public void GetSettings()
	{
		// If several roots carry the Settings tag, the last one wins; if none does, effects stay
		// off.
		foreach (GameObject rootObject in base.gameObject.scene.GetRootGameObjects())
		{
			if (rootObject.tag == "Settings")
			{
				this.enableEffect = rootObject.GetComponent<Settings>().effects;
			}
		}
	}

	public void GetTraps()
	{
		this.traps = new List<Trap>();
		this.repeatTraps = new List<Trap>();
		foreach (Transform child in this.parentTraps)
		{
			this.traps.Add(child.GetComponent<Trap>());
		}
	}

	public void ActivateTraps()
	{
		if (!this.canRepeat)
		{
			this.button.material = this.endMaterial;
		}
		this.UsePitch(0.85f, 0f);
		base.transform.DOLocalMove(this.pressedPos, this.pressedTime, false);
		base.Invoke("CheckReadyTraps", 0.05f);
	}

	public void StartSlowmotion(float endValue, float duration, bool pingPong, float delay = 0f)
	{
		this.FadeSoundOut(duration / 3f, 0f);
		// Tweens the global time scale to endValue and, through the two yoyo loops, back to where
		// it started; SetUpdate(true) runs the tween on unscaled time so the scale it changes does
		// not slow it.
		DOTween.To(() => Time.timeScale, delegate(float value)
		{
			Time.timeScale = value;
		}, endValue, duration).SetDelay(delay).SetLoops(2, LoopType.Yoyo).SetUpdate(true);
	}

	public void StartShake(float strenght, float time, int vibro = 10, float delay = 0f)
	{
		// Stops any running camera tween and resets the camera pose first, so a new shake starts
		// from the rest position.
		DOTween.Kill(CameraHolderWithCollider.instance.transform, false);
		CameraHolderWithCollider.instance.transform.localPosition = CameraHolderWithCollider.instance.localPosition;
		CameraHolderWithCollider.instance.transform.localRotation = CameraHolderWithCollider.instance.localRotation;
		if (this.enableEffect)
		{
			CameraHolderWithCollider.instance.transform.DOShakePosition(time, strenght, vibro, 90f, false, true).SetDelay(delay).OnComplete(delegate()
			{
				CameraHolderWithCollider.instance.transform.localPosition = CameraHolderWithCollider.instance.localPosition;
			});
		}
	}

	public void CheckReadyTraps()
	{
		this.repeatTraps.Clear();
		// Every trap is activated here, and the reusable ones are noted for the next press.
		foreach (Trap trap in this.traps)
		{
			if (!trap.onlyOneUse)
			{
				this.repeatTraps.Add(trap);
			}
			trap.ActivateTrap();
		}
		if (!this.canRepeat)
		{
			this.traps.Clear();
			return;
		}
		// For a repeatable button only the reusable traps stay.
		this.traps.Clear();
		foreach (Trap repeatTrap in this.repeatTraps)
		{
			this.traps.Add(repeatTrap);
		}
	}

	public void EnableButton()
	{
		if (this.endMaterial)
		{
			this.button.material = this.endMaterial;
		}
		base.transform.localPosition = this.pressedPos;
	}

	public void DisableButton()
	{
		base.transform.localPosition = this.startPos;
	}

	public void PlayTrapClip(string clip)
	{
		// The clip plays at most once per activator.
		if (this.isPlayClip)
		{
			return;
		}
		this.FadeSoundOut(5f, 0f);
		this.isPlayClip = true;
		AudioManager.instance.PlaySFX(clip, 1f);
		HapticController.Haptic(HapticTypes.HeavyImpact, false, null);
	}

	public void FadeSoundOut(float duration, float delay)
	{
		// The fade and pitch tweens each run only the first time they are called, because their
		// flags are never reset here.
		if (this.enabledSoundFade)
		{
			return;
		}
		// Fades the music source to silence, then hands back to AudioManager to restore the base
		// volume.
		DOTween.To(() => AudioManager.instance.staticSource.GetComponent<AudioSource>().volume, delegate(float value)
		{
			AudioManager.instance.staticSource.GetComponent<AudioSource>().volume = value;
		}, 0f, duration).SetDelay(delay).OnComplete(delegate()
		{
			AudioManager.instance.FadeIntoBaseMusicVolume();
		});
		this.enabledSoundFade = true;
	}

	public void UsePitch(float value, float delay)
	{
		if (this.enabledPich)
		{
			return;
		}
		DOTween.To(() => AudioManager.instance.staticSource.pitch, delegate(float v)
		{
			AudioManager.instance.staticSource.pitch = v;
		}, value, 0.5f).SetDelay(delay).SetLoops(2, LoopType.Yoyo);
		this.enabledPich = true;
	}

	public void OnDrawGizmos()
	{
		Gizmos.DrawLine(base.transform.position, base.transform.position + Vector3.down);
	}

	public void TakeHit(Transform targetHit, Shell shell)
	{
	}

	public void TakeHitBuster(Transform targetHit, GameObject shellObj, IShell shell)
	{
	}

	public MeshRenderer button;

	public Transform parentTraps;

	public bool canRepeat;

	[HideInInspector]
	public Material startMaterial;

	public Material endMaterial;

	public float changeColorTime;

	[HideInInspector]
	public Vector3 startPos;

	public Vector3 pressedPos;

	public float pressedTime;

	[HideInInspector]
	public List<Trap> traps;

	[HideInInspector]
	public List<Trap> repeatTraps;

	private bool isPressed;

	private bool enabledPich;

	private bool enabledSoundFade;

	private bool isPlayClip;

	private bool enableEffect;
}
