using System.Collections.Generic;
using DG.Tweening;
using MoreMountains.NiceVibrations;
using Rooftop.Data;
using UnityEngine;

// Token: 0x02000036 RID: 54
public class TrapActivator : MonoBehaviour, IDamageable
{
	// Token: 0x06000207 RID: 519 RVA: 0x00068A50 File Offset: 0x00066C50
	public void Awake()
	{
		// Recorded so DisableButton can return the button to its rest position.
		this.startPos = base.transform.localPosition;
	}

	public void Start()
	{
		this.GetSettings();
		this.GetTraps();
	}

	// Token: 0x06000208 RID: 520 RVA: 0x00068A84 File Offset: 0x00066C84
	public void GetSettings()
	{
		GameObject[] rootGameObjects = base.gameObject.scene.GetRootGameObjects();
		foreach (GameObject gameObject in rootGameObjects)
		{
			// Every root object tagged "Settings" is read, so the last one found decides whether
			// effects run.
			if (gameObject.tag == "Settings")
			{
				this.enableEffect = gameObject.GetComponent<Settings>().effects;
			}
		}
	}

	// Token: 0x06000209 RID: 521 RVA: 0x00068ADC File Offset: 0x00066CDC
	public void GetTraps()
	{
		// Both lists are replaced rather than cleared, so calling this again resets the repeat
		// list too.
		this.traps = new List<Trap>();
		this.repeatTraps = new List<Trap>();
		foreach (Transform transform in this.parentTraps)
		{
			this.traps.Add(transform.GetComponent<Trap>());
		}
	}

	// Token: 0x0600020A RID: 522 RVA: 0x00068B54 File Offset: 0x00066D54
	public void ActivateTraps()
	{
		if (!this.canRepeat)
		{
			// A one-use button switches to endMaterial as soon as it is pressed.
			this.button.material = this.endMaterial;
		}
		this.UsePitch(0.85f, 0f);
		base.transform.DOLocalMove(this.pressedPos, this.pressedTime, false);
		// Traps fire 0.05 s after the press so the button tween can start first.
		base.Invoke("CheckReadyTraps", 0.05f);
	}

	// Token: 0x0600020B RID: 523 RVA: 0x00068BB8 File Offset: 0x00066DB8
	public void StartSlowmotion(float endValue, float duration, bool pingPong, float delay = 0f)
	{
		this.FadeSoundOut(duration / 3f, 0f);
		// A yoyo with 2 loops goes to endValue and comes back; for example endValue 0.2 over 1 s
		// returns to the starting scale after about 2 s. It tweens the global timeScale, so every
		// scaled tween and Update slows with it.
		DOTween.To(() => Time.timeScale, delegate(float value)
		{
			Time.timeScale = value;
		}, endValue, duration).SetDelay(delay).SetLoops(2, LoopType.Yoyo).SetUpdate(true);
	}

	// Token: 0x0600020C RID: 524 RVA: 0x00068C14 File Offset: 0x00066E14
	public void StartShake(float strenght, float time, int vibro = 10, float delay = 0f)
	{
		// Stops any running camera tween and restores the rest pose before shaking, so shakes
		// cannot stack or drift.
		DOTween.Kill(CameraHolderWithCollider.instance.transform, false);
		CameraHolderWithCollider.instance.transform.localPosition = CameraHolderWithCollider.instance.localPosition;
		CameraHolderWithCollider.instance.transform.localRotation = CameraHolderWithCollider.instance.localRotation;
		if (this.enableEffect)
		{
			// When effects are off the camera is still reset, but it does not shake.
			CameraHolderWithCollider.instance.transform.DOShakePosition(time, strenght, vibro, 90f, false, true).SetDelay(delay).OnComplete(delegate()
			{
				CameraHolderWithCollider.instance.transform.localPosition = CameraHolderWithCollider.instance.localPosition;
			});
		}
	}

	// Token: 0x0600020D RID: 525 RVA: 0x00068CC8 File Offset: 0x00066EC8
	public void CheckReadyTraps()
	{
		this.repeatTraps.Clear();
		foreach (Trap trap in this.traps)
		{
			// Traps without onlyOneUse are kept in repeatTraps before the list is cleared.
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
		foreach (Trap trap2 in this.repeatTraps)
		{
			this.traps.Add(trap2);
		}
	}

	// Token: 0x0600020E RID: 526 RVA: 0x00068D9C File Offset: 0x00066F9C
	public void EnableButton()
	{
		if (this.endMaterial)
		{
			this.button.material = this.endMaterial;
		}
		base.transform.localPosition = this.pressedPos;
	}

	// Token: 0x0600020F RID: 527 RVA: 0x00068DCC File Offset: 0x00066FCC
	public void DisableButton()
	{
		base.transform.localPosition = this.startPos;
	}

	// Token: 0x06000210 RID: 528 RVA: 0x00068DE0 File Offset: 0x00066FE0
	public void PlayTrapClip(string clip)
	{
		// The trap clip, fade and haptic run only once for each activator.
		if (this.isPlayClip)
		{
			return;
		}
		this.FadeSoundOut(5f, 0f);
		this.isPlayClip = true;
		AudioManager.instance.PlaySFX(clip, 1f);
		HapticController.Haptic(HapticTypes.HeavyImpact, false, null);
	}

	// Token: 0x06000211 RID: 529 RVA: 0x00068E20 File Offset: 0x00067020
	public void FadeSoundOut(float duration, float delay)
	{
		// The music fade runs once per activator. When it finishes, the music goes back to its
		// base volume.
		if (this.enabledSoundFade)
		{
			return;
		}
		DOTween.To(() => AudioManager.instance.staticSource.GetComponent<AudioSource>().volume, delegate(float value)
		{
			AudioManager.instance.staticSource.GetComponent<AudioSource>().volume = value;
		}, 0f, duration).SetDelay(delay).OnComplete(delegate()
		{
			AudioManager.instance.FadeIntoBaseMusicVolume();
		});
		this.enabledSoundFade = true;
	}

	// Token: 0x06000212 RID: 530 RVA: 0x00068E88 File Offset: 0x00067088
	public void UsePitch(float value, float delay)
	{
		// The pitch dip runs once per activator. Its yoyo goes down to the given value over 0.5 s
		// and back over another 0.5 s.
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

	// Token: 0x06000213 RID: 531 RVA: 0x00068EEC File Offset: 0x000670EC
	public void OnDrawGizmos()
	{
		Gizmos.DrawLine(base.transform.position, base.transform.position + Vector3.down);
	}

	// Token: 0x06000214 RID: 532 RVA: 0x00068F2C File Offset: 0x0006712C
	public void TakeHit(Transform targetHit, Shell shell)
	{
	}

	// Token: 0x06000215 RID: 533 RVA: 0x00068F38 File Offset: 0x00067138
	public void TakeHitBuster(Transform targetHit, GameObject shellObj, IShell IShell)
	{
	}

	// Token: 0x0400082B RID: 2091
	public MeshRenderer button;

	// Token: 0x0400082C RID: 2092
	public Transform parentTraps;

	// Token: 0x0400082D RID: 2093
	public bool canRepeat;

	// Token: 0x0400082E RID: 2094
	[HideInInspector]
	public Material startMaterial;

	// Token: 0x0400082F RID: 2095
	public Material endMaterial;

	// Token: 0x04000830 RID: 2096
	public float changeColorTime;

	// Token: 0x04000831 RID: 2097
	[HideInInspector]
	public Vector3 startPos;

	// Token: 0x04000832 RID: 2098
	public Vector3 pressedPos;

	// Token: 0x04000833 RID: 2099
	public float pressedTime;

	// Token: 0x04000834 RID: 2100
	[HideInInspector]
	public List<Trap> traps;

	// Token: 0x04000835 RID: 2101
	[HideInInspector]
	public List<Trap> repeatTraps;

	// Token: 0x04000836 RID: 2102
	private bool isPressed;

	// Token: 0x04000837 RID: 2103
	private bool enabledPich;

	// Token: 0x04000838 RID: 2104
	private bool enabledSoundFade;

	// Token: 0x04000839 RID: 2105
	private bool isPlayClip;

	// Token: 0x0400083A RID: 2106
	private bool enableEffect;
}
