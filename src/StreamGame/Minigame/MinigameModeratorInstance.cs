/*
 * A moderator placed in a slot that attacks units while the window is Playing. Zenject's
 * PostInject supplies the data model, window and slot; it loads the icons and maps each psychotype
 * to its rank in the attack priorities. Each Update ticks down the ability cooldown and the attack
 * delay. When the delay runs out it keeps or picks a target, restarts the delay scaled by the
 * window's attack speed modifier, and tweens a projectile that applies damage through the window
 * when it lands. The slot triggers UseAbility on click, which restarts the cooldown.
 */
using DG.Tweening;
using StreamGame.Gui.Util;
using System;
using System.Collections.Generic;
using StreamGame.Base;
using StreamGame.GameRules;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Zenject;
using Rules = StreamGame.GameRules.Rules;
using Object = UnityEngine.Object;

namespace StreamGame.Minigame
{
    /// <summary>
    /// Represents minigame moderator - "weapon" of player
    /// </summary>
    public class MinigameModeratorInstance : MonoBehaviour
    {
        private MinigameWindow _minigameWindow;
        /// <summary>
        /// Seconds until the next shot; it starts at zero, so the first shot fires as soon as a
        /// target exists.
        /// </summary>
        private float _attackDelay;
        /// <summary>
        /// Kept across shots until Unity reports the unit as destroyed (null), and only then chosen
        /// again.
        /// </summary>
        private MinigameUnitInstance _target;
        /// <summary>
        /// Psychotype to index in AttackPriorities, compared ignoring case; a lower index is
        /// attacked first.
        /// </summary>
        private Dictionary<string, int> _attackPriorities;
        private float _abilityCooldown;

        #region Serialized variables

        public GameObject ProjectilePrefab;

        public Image ModeratorIcon;

        public Image ModeratorAbilityIcon;

        public Image AbilityCooldownMask;

        #endregion

        #region Zenject initialization

        [PostInject]
        void OnCreate(MinigameModerator moderator, MinigameWindow minigameWindow, MinigameModeratorSlot slot)
        {
            MinigameModerator = moderator;
            _minigameWindow = minigameWindow;
            Slot = slot;

            ModeratorIcon.sprite = Resources.Load<Sprite>("MinigameModerators/" + MinigameModerator.Image);

            if(moderator.Ability == null)
            {
                ModeratorAbilityIcon.gameObject.SetActive(false);
            }
            else
            {
                ModeratorAbilityIcon.sprite = Resources.Load<Sprite>("MinigameModerators/" + moderator.Ability.Image);
            }

            _attackPriorities = new Dictionary<string, int>(StringComparer.InvariantCultureIgnoreCase);
            // When AttackPriorities is null the lifted comparison is false and the loop is
            // skipped; a psychotype listed twice makes Add throw.
            for (int i = 0; i < MinigameModerator.AttackPriorities?.Count; i++)
            {
                var unitPsychotype = MinigameModerator.AttackPriorities[i];
                _attackPriorities.Add(unitPsychotype, i);
            }
        }

        #endregion

        #region Unity events

        private void Update()
        {
            if(_minigameWindow.State == MinigameState.Playing)
            {
                // Cooldown and attack delay tick only while Playing, so both freeze in any other
                // state.
                if(MinigameModerator.Ability != null && AbilityCooldown > 0)
                {
                    AbilityCooldown -= Time.deltaTime;
                }

                if(_attackDelay > 0)
                {
                    _attackDelay -= Time.deltaTime;
                } 
                else
                {
                    if(_target == null)
                    {
                        _target = GetTarget();
                    }

                    // With no eligible unit the delay stays at or below zero, so targeting is
                    // retried every frame.
                    if(_target == null)
                    {
                        return;
                    }

                    // With AttackDelay 2 and modifier 0.25 the delay is 2 × 0.75 = 1.5 s; the
                    // rules minimum also covers a modifier of 1 or more, which would make the
                    // product zero or negative.
                    _attackDelay = Mathf.Max(Rules.Get.MinigameModeratorMinAttackDelay, MinigameModerator.AttackDelay * (1 - _minigameWindow.ModeratorAttackSpeedModifier));
                    var projectile = Instantiate(ProjectilePrefab);
                    var projectileRectTransform = (RectTransform)projectile.transform;
                    projectileRectTransform.SetParent(_minigameWindow.WeaponsContainer, false);
                    // Parented without keeping world position, then moved onto the moderator so
                    // the flight starts from it.
                    projectileRectTransform.position = transform.position;

                    // Local copy captured by the callback, so the damage lands on the unit aimed
                    // at even if _target changes during flight.
                    var target = _target;
                    // Aims at anchoredPosition plus half the size, then lowers y by wave speed ×
                    // travel time (100 × 0.5 = 50) to meet a unit that falls at that speed.
                    var targetPos = _target.RectTransform.anchoredPosition + _target.RectTransform.sizeDelta / 2;
                    targetPos.y -= _minigameWindow.CurrentWaveSpeed * MinigameModerator.ProjectileTravelTime;

                    projectileRectTransform.DOAnchorPos(targetPos, MinigameModerator.ProjectileTravelTime).OnComplete(() =>
                    {
                        Destroy(projectile);

                        // The Unity null check skips damage when the unit was destroyed while the
                        // projectile was flying.
                        if (target != null)
                        {
                            _minigameWindow.DamageUnit(target, MinigameModerator.Damage);
                        }
                    });
                }
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Slot where moderator is located
        /// </summary>
        public MinigameModeratorSlot Slot { get; private set; }

        /// <summary>
        /// Data model minigame moderator
        /// </summary>
        public MinigameModerator MinigameModerator { get; private set; }

        #endregion

        #region Logic

        /// <summary>
        /// Some actions needs to be done on game start
        /// For example initial state to use ability
        /// When wave comes ability use delayed to a few seconds
        /// </summary>
        public void OnGameStart()
        {
            if(MinigameModerator.Ability != null)
            {
                // The cooldown starts full, so an ability cannot be used right at the start of the
                // game.
                AbilityCooldown = MinigameModerator.Ability.Cooldown;
            }
        }

        /// <summary>
        /// Using ability - called on click on moderator
        /// </summary>
        public void UseAbility()
        {
            if(MinigameModerator.Ability == null || _abilityCooldown > 0)
            {
                return;
            }

            MinigameModerator.Ability.Use(_minigameWindow, this);
            // Writes the field directly, so the mask is not refreshed here; the next Playing
            // Update writes through the property and updates it.
            _abilityCooldown = MinigameModerator.Ability.Cooldown;
        }

        private float AbilityCooldown
        {
            get { return _abilityCooldown; }
            set
            {
                _abilityCooldown = value;
                // Fill falls from 1 to 0 as the cooldown runs out; it reads Ability.Cooldown, so
                // callers check that Ability is not null first.
                AbilityCooldownMask.fillAmount =_abilityCooldown / MinigameModerator.Ability.Cooldown;
            }
        }

        /// <summary>
        /// Getting target for attack
        /// It takes unit in which psychotype moderator is more "angry"
        /// </summary>
        /// <returns>Target unit for attack</returns>
        private MinigameUnitInstance GetTarget()
        {
            MinigameUnitInstance result = null;
            // Units whose psychotype is not in the map, or whose rank is negative, are never
            // chosen.
            int minPriority = int.MaxValue;
            foreach (var minigameUnit in _minigameWindow.Units)
            {
                int priority;
                if (!_attackPriorities.TryGetValue(minigameUnit.MinigameUnit.Psychotype, out priority) || priority < 0)
                {
                    continue;
                }

                if(minPriority > priority)
                {
                    result = minigameUnit;
                    minPriority = priority;
                }

                // Rank 0 cannot be beaten, so the scan stops; on equal ranks the first unit in
                // Units order is kept.
                if (minPriority == 0)
                {
                    break;
                }
            }

            return result;
        }

        #endregion
    }
}
