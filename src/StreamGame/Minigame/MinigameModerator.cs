using System.Collections.Generic;

namespace StreamGame.Minigame
{
    /// <summary>
    /// Represents minigame moderator - player "weapon"
    /// </summary>
    public class MinigameModerator
    {
        private MinigameModerator()
        {
            // Default empty list so a moderator without priorities attacks nothing.
            AttackPriorities = new List<string>().AsReadOnly();
        }
    
        /// <summary>
        /// Unique id of minigame moderator
        /// </summary>
        public string Id { get; private set; }

        /// <summary>
        /// Icon of moderator
        /// </summary>
        public string Image { get; private set; }

        /// <summary>
        /// Delay between each attack. Less time - more attack per second
        /// </summary>
        public float AttackDelay { get; private set; }

        /// <summary>
        /// Attack damage
        /// </summary>
        public int Damage { get; private set; }

        /// <summary>
        /// Time that projectile travels since attack delay elapsed and unit receive damage
        /// </summary>
        public float ProjectileTravelTime { get; private set; }

        /// <summary>
        /// Attack projectile image
        /// </summary>
        public string ProjectileImage { get; private set; }

        /// <summary>
        /// Ability information
        /// </summary>
        public MinigameModeratorAbility Ability { get; private set; }

        /// <summary>
        /// Attack priorities - unit psychotypes in the order in which they are attacked
        /// Units of earlier psychotypes are attacked first
        /// </summary>
        public IList<string> AttackPriorities { get; private set; }
    }
}
