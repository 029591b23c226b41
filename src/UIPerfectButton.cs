/*
 * Runs an attention-grabbing button animation: playing sets the normal sprite, fades a flash image
 * up and then down to flashFade, fades a flare image in and out, and starts an endless pulsing
 * scale. Stopping shows the disabled sprite, kills the transform's tweens and puts back the scale
 * captured in Awake. Restart runs stop and then play.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class UIPerfectButton : MonoBehaviour {
    public float blinkDuration;
    public float flashStartTime;
    public float flashDuration;
    public float flashFade;
    public float scaleStartTime;
    public float scaleDuration;
    public float scale;
    public float delay;
    public Image flare;
    public Image flash;
    public Sprite normalButton;
    public Sprite disabledButton;
    public Button button;
    public bool playOnAwake = true;
    public bool isPlaying = false;
    public bool readyToShow;
    
	Vector3 lastScale = Vector3.one;
	private Sequence sequence;
    
	public void Awake () {
        if(flash == null) Debug.Log("Flash is not found", gameObject);
        if(flare == null) Debug.Log("Flare is not found", gameObject);
        if(button == null) Debug.Log("Button is not found" , gameObject);
        // The scale found at Awake is the base that the pulse multiplies and that stop restores;
        // with a base of 1 and scale 1.1, the button pulses between 1 and 1.1.
        lastScale = transform.localScale;
        
        if(playOnAwake)
            PlayAnimation();
	}
    
    public void PlayAnimation(bool changeInteractable = true)
    {
        isPlaying = true;
        button.image.sprite = normalButton;
        // When changeInteractable is false, the button's current interactable state is left as it
        // is.
        if(changeInteractable)button.interactable = true;
        // Resets to the base scale before the pulse starts, so playing again after a partial pulse
        // begins from the same size.
        transform.localScale = lastScale;
        Color flashColor = flash.color;
        Color flareColor = flare.color;
        
        flash.color = new Color(flashColor.r, flashColor.g, flashColor.b, 0);
        flare.color = new Color(flareColor.r, flareColor.g, flareColor.b, 0);
        
        // Both flash tweens write t; the second waits flashStartTime, which is the length of the
        // first.
        float t = 0;
        DOTween.To(() => t, (x) => t = x, 1, flashStartTime).OnUpdate(() => {
            flash.color = new Color(flashColor.r, flashColor.g, flashColor.b, Mathf.Lerp(0, 1, t));
        });
        DOTween.To(() => t, (x) => t = x, 1, flashDuration).SetDelay(flashStartTime).OnUpdate(() => {
            flash.color = new Color(flashColor.r, flashColor.g, flashColor.b, Mathf.Lerp(1, flashFade, t));
        });
        
        // The flare uses its own t1 in the same way, timed by scaleStartTime and scaleDuration.
        float t1 = 0;
        DOTween.To(() => t1, (x) => t1 = x, 1, scaleStartTime).OnUpdate(() => {
            flare.color = new Color(flareColor.r, flareColor.g, flareColor.b, Mathf.Lerp(0, 1, t1));
        });
        DOTween.To(() => t1, (x) => t1 = x, 1, scaleDuration).SetDelay(scaleStartTime).OnUpdate(() => {
            flare.color = new Color(flareColor.r, flareColor.g, flareColor.b, Mathf.Lerp(1, 0, t1));
        });
        
        
        // SetUpdate(true) runs the pulse on unscaled time, so it keeps going when Time.timeScale
        // is 0; -1 loops with Yoyo grow and shrink forever.
        transform.DOScale(scale * lastScale, scaleDuration).SetUpdate(true).SetLoops(-1, LoopType.Yoyo).SetDelay(delay).SetEase(Ease.InOutSine);
    }
    
    public void StopAnimation(bool changeInteractable = true)
    {
        isPlaying = false;
        button.image.sprite = disabledButton;
        if(changeInteractable)button.interactable = false;
        // DOKill stops the tweens that target the transform, which here is the scale pulse.
        transform.DOKill();
        transform.localScale = lastScale;
    }
    
    public void Restart(){
        StopAnimation();
        PlayAnimation();
    }
}
