// The engine's part for the game's first scene: builds its objects, runs frames, taps "agree" on the
// consent panel and prints each scene that loads.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

Host.DataPath = Path.Combine(Path.GetTempPath(), "game-example");
Host.Reset("Loading");
SceneManager.sceneLoaded += (scene, mode) => Console.WriteLine("Scene loaded: " + scene.name);

// One object kept across scenes (SoundManager keeps it): the sound manager's three sources are its
// children 0, 1, 2; the audio handler, the ad manager and Loading (which runs the ad manager's retries) sit on it.
GameObject managers = new GameObject("Managers");
managers.SetActive(false);
AudioSource[] sources = new AudioSource[3];
for (int i = 0; i < 3; i++)
{
    GameObject child = new GameObject(new[] { "Music", "Sound", "SoundLoop" }[i]);
    child.transform.SetParent(managers.transform);
    sources[i] = child.AddComponent<AudioSource>();
}
SoundManager sound = managers.AddComponent<SoundManager>();
sound.soundsOn = true;
sound.clips = new Dictionary<string, AudioClip>();
sound.sfxs = new List<AudioClip>();
sound.realTimeSFXs = new List<AudioClip>();
AudioHandler audio = managers.AddComponent<AudioHandler>();
audio.musicSource = sources[0];
audio.soundSource = sources[1];
audio.soundLoopSource = sources[2];
audio.music = new Dictionary<string, AudioClip>();
audio.clips = new Dictionary<string, AudioClip>();
managers.AddComponent<ADManager>().enableAds = true;
Loading loading = managers.AddComponent<Loading>();
loading.timeOut = 2f;

new GameObject("EnemyStats").AddComponent<EnemyStats>();

// The loading screen: the slider under its frame, the consent panel (hidden) with its "agree" button.
GameObject canvas = new GameObject("Canvas", typeof(RectTransform), typeof(Canvas));
GameObject frame = new GameObject("LoadingFrame", typeof(RectTransform));
frame.transform.SetParent(canvas.transform);
GameObject slider = new GameObject("LoadingSlider", typeof(RectTransform));
slider.transform.SetParent(frame.transform);
loading.loadingSlider = slider.AddComponent<Slider>();
GameObject panel = new GameObject("GDPR", typeof(RectTransform));
panel.transform.SetParent(canvas.transform);
panel.transform.localScale = Vector3.zero;
CanvasGroup gdpr = panel.AddComponent<CanvasGroup>();
gdpr.alpha = 0f;
gdpr.blocksRaycasts = false;
loading.gdpr = gdpr;
GameObject agree = new GameObject("agree", typeof(RectTransform));
agree.transform.SetParent(panel.transform);
agree.AddComponent<Button>().onClick.AddListener(loading.AgreeGDPR);

managers.SetActive(true);

bool tapped = false;
for (int frameCount = 0; Host.LoadedScenes.Count == 0 && frameCount < 1000; frameCount++)
{
    Host.Step();
    if (!tapped && gdpr.alpha >= 1f)
    {
        Console.WriteLine("Consent panel shown; tapping agree");
        agree.SendMessage("OnPointerClick", new PointerEventData(null));
        tapped = true;
    }
}
