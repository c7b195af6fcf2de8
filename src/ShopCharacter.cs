/*
 * Shop carousel that, each frame, scales a child character up towards 1 when it is within
 * thresholdToCenter pixels of the screen's horizontal centre, and down towards minScale otherwise.
 * The centred index is stored as FocusedCharacter. A sound plays when a different character comes
 * within thresholdToPlaySound of the centre.
 */
using UnityEngine;

public class ShopCharacter : MonoBehaviour {
    public Transform[] characters;
    public float minScale;
    public float speedScale;
    public float thresholdToCenter;
    public float thresholdToPlaySound;

    [Header("Audio move characters")]
    public AudioClip centerCharAudio;
    [Range(0, 1)]
    public float centerCharAudioVolume;
    private AudioSource characterMovingSound;
    private int lastFocusedChar;

    void Awake() {
        GetAllCharacters();
        lastFocusedChar = 0;
    }

    private void GetAllCharacters() {
        // The array is resized to the child count and refilled in child order, so any inspector
        // entries are replaced.
        System.Array.Resize(ref characters, this.transform.childCount);

        int i = 0;

        foreach(Transform child in transform) {
            characters[i] = child;
            i++;
        }
    }

    private void FocusCharacter() {
        for (int i = 0; i < characters.Length; i++)
        {
            Vector3 wordlToScreenPos = Camera.main.WorldToScreenPoint(characters[i].position);

            if (Screen.width / 2 - wordlToScreenPos.x < thresholdToCenter && Screen.width / 2 - wordlToScreenPos.x > -thresholdToCenter)
            {
                // Lerp by deltaTime * speedScale closes that fraction of the gap each frame; if
                // several characters are within the threshold, the highest index is stored last.
                characters[i].localScale = Vector3.Lerp(characters[i].localScale, Vector3.one, Time.deltaTime * speedScale);
                GameDataSingleton.GetInstance.FocusedCharacter = i;

            }
            else
            {
                characters[i].localScale = Vector3.Lerp(characters[i].localScale, new Vector3(minScale, minScale, minScale), Time.deltaTime * speedScale);
            }
        }
    }

    private void PlayMovingSound() {
        for (int i = 0; i < characters.Length; i++) {
            Vector3 wordlToScreenPos = Camera.main.WorldToScreenPoint(characters[i].position);

            // lastFocusedChar starts at 0, so character 0 sitting at the centre at start plays no
            // sound; a new sound starts only while characterMovingSound is null.
            if (Screen.width / 2 - wordlToScreenPos.x < thresholdToPlaySound && Screen.width / 2 - wordlToScreenPos.x > -thresholdToPlaySound && characterMovingSound == null && i != lastFocusedChar) {
                lastFocusedChar = i;
                characterMovingSound = GameDataSingleton.GetInstance.audioManager.Play(centerCharAudio, Vector3.zero, centerCharAudioVolume, false);
            }
        }
    }

    void Update() {
        PlayMovingSound();
        FocusCharacter();
    }
}
