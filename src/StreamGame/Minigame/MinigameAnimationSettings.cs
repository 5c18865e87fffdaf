using UnityEngine;

namespace StreamGame.Minigame
{
    /// <summary>
    /// Holds minigames animation settings
    /// </summary>
    [System.Serializable]
    public class MinigameAnimationSettings
    {
        /// <summary>
        /// Banhammer swing duration
        /// </summary>
        public float BanhammerSwingDuration;

        /// <summary>
        /// Moderator damage emitter fly height
        /// </summary>
        public float DamageTextYOffset;

        /// <summary>
        /// Moderator damage emitter random spawn point
        /// </summary>
        public Vector2 DamageTextPosDeviation;

        /// <summary>
        /// Moderator damage emitter emission duration
        /// </summary>
        public float DamageTextDuration;

        /// <summary>
        /// Weapon "playgame" rays color
        /// </summary>
        public Color[] PlayGameRayColors;

        /// <summary>
        /// Banhammer swing max angle
        /// </summary>
        public Vector3 BanhammerRotation;

        /// <summary>
        /// Banhammer fade duration
        /// </summary>
        public float BanhammerFadeDuration;

        /// <summary>
        /// Countdown time alpha initial value
        /// </summary>
        public float CountdownTextInitialAlpha;

        /// <summary>
        /// Countdown time size initial value
        /// </summary>
        public Vector3 CountdownTextInitialScale;

        /// <summary>
        /// Banhammer position offset
        /// </summary>
        public Vector2 BanhammerOffset;

        /// <summary>
        /// Low damage moderator attack font size
        /// </summary>
        public int LowDamageFontSize;

        /// <summary>
        /// Medium damage moderator attack font size
        /// </summary>
        public int MediumDamageFontSize;

        /// <summary>
        /// Large damage moderator attack font size
        /// </summary>
        public int HighDamageFontSize;
    }
}
