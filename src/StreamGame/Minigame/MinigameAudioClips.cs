/*
 * Holds one audio clip for each minigame sound: three attacks, a weapon change, a hit, a
 * countdown, victory and defeat.
 */
using UnityEngine;

namespace StreamGame.Minigame
{
    /// <summary>
    /// Lets Unity save this plain class and show it in the Inspector when it is a field of a
    /// component.
    /// </summary>
    [System.Serializable]
    public class MinigameAudioClips
    {
        public AudioClip BanhammerAttack;
        public AudioClip TalkChatAttack;
        public AudioClip PlayGameAttack;
        public AudioClip ChangeWeapon;
        public AudioClip Hit;
        public AudioClip Countdown;
        public AudioClip Victory;
        public AudioClip Defeat;
    }
}
