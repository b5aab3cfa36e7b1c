/*
 * Exposes a static ForceToSpeaker entry point on a MonoBehaviour class.
 */
using UnityEngine;

public class iPhoneSpeaker : MonoBehaviour {
        public static void ForceToSpeaker() {
	}
}
