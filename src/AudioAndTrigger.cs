/*
 * Serializable record pairing a trigger name with an audio clip and a delay.
 */
using UnityEngine;

[System.Serializable]
public class AudioAndTrigger {
    public string trigger;
    public AudioClip audio;
    public float delay;
}
