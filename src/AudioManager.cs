using UnityEngine;

/// <summary>
/// Plays the UI clips from Resources/Audio while audio is on. Made once and kept across scene loads.
/// </summary>
public class AudioManager : MonoBehaviour
{
    public static AudioManager Instance;
    private AudioSource _source;

    void Awake()
    {
        Instance = this;
        _source = gameObject.AddComponent<AudioSource>();
        DontDestroyOnLoad(gameObject);
    }

    public void PlayMainButtonClip()
    {
        Play("Button");
    }

    public void PlayBuyClip()
    {
        Play("Buy");
    }

    public void PlayNotBuyClip()
    {
        Play("NotBuy");
    }

    private void Play(string clip)
    {
        if (SaveManager.audioEnable == 1)
            _source.PlayOneShot(Resources.Load<AudioClip>("Audio/" + clip));
    }

    public void ChangeAudioState()
    {
        SaveManager.audioEnable = SaveManager.audioEnable == 1 ? 0 : 1;
        SaveManager.SaveData();
    }
}
