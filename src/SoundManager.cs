using UnityEngine;

public class SoundManager {
    public static readonly SoundManager Instance = new SoundManager();

    public bool MuteMusic;
    public bool MuteSfx;

    public AudioClip GetClip(string path) {
        return Resources.Load<AudioClip>(path);
    }
}
