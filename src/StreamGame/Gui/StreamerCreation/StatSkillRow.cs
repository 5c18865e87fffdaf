/*
 * Shows one stat or skill during level-up: its name, its total with a marker for modification, a
 * red color when a perk over-modifies it, and plus and minus buttons that appear only when
 * allowed. The injected argument's runtime type decides whether the value object comes from the
 * helper's stats or skills. Each value event redraws one part of the row, and button clicks go
 * back to the helper, which changes the value and raises those events.
 */
using StreamGame.Base;
using StreamGame.Gui.Util;
using StreamGame.Modifiers;
using StreamGame.Util;
using TMPro;
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.UI;
using Zenject;
using LocalizedText = StreamGame.Localization.LocalizedText;

namespace StreamGame.Gui.StreamerCreation
{
    public class StatSkillRow : MonoBehaviour
    {
        public Button IncreaseButton;
        public Button DecreaseButton;
        public LocalizedText NameText;
        public TMP_Text ValueText;

        private StreamerLevelUpHelper _levelUpHelper;
        private ILevelUpableValue _value;

        /// <summary>
        /// Kept as object because the same prefab serves both the Stat and Skill enums; every
        /// handler checks its type.
        /// </summary>
        private object _skillOrStat;

        [PostInject]
        void OnCreate(StreamerLevelUpHelper levelUpHelper, object skillOrStat)
        {
            this._skillOrStat = skillOrStat;
            this._levelUpHelper = levelUpHelper;

            // HintSource is optional; without one, no hint id is set.
            HintSource hintSource = this.GetComponent<HintSource>();

            if (this._skillOrStat is Skill)
            {
                this._value = this._levelUpHelper.GetSkill((Skill) this._skillOrStat);
                // The text id is "skill_" plus the enum name, and the hint id follows the same
                // pattern with "gui_skill_" and "_hint".
                this.NameText.SetTextId("skill_" + this._skillOrStat);

                if (hintSource != null)
                {
                    hintSource.HintId = "gui_skill_" + this._skillOrStat + "_hint";
                }
            }
            else if (skillOrStat is Stat)
            {
                this._value = this._levelUpHelper.GetStat((Stat) this._skillOrStat);
                this.NameText.SetTextId("stat_" + this._skillOrStat);
                if (hintSource != null)
                {
                    hintSource.HintId = "gui_stat_" + this._skillOrStat + "_hint";
                }
            }
            else
            {
                // Any other type leaves _value null, so the calls on it below would fail.
                Assert.Fail("Cannot create skill or stat selection for unknown skill or stat of type '" + this._skillOrStat.GetType() + "'");
            }

            // Every part is drawn once before subscribing, so the row starts out showing the
            // current state.
            this.OnTotalChanged();
            this.OnCanIncreaseChanged();
            this.OnCanDecreaseChanged();
            this.OnOvermodifyByPerkChanged();
            this._value.TotalChanged += this.OnTotalChanged;
            this._value.CanDecreaseChanged += this.OnCanDecreaseChanged;
            this._value.CanIncreaseChanged += this.OnCanIncreaseChanged;
            this._value.OvermodifiedByPerkChanged += this.OnOvermodifyByPerkChanged;
            this.IncreaseButton.onClick.AddListener(this.OnIncreaseButtonClick);
            this.DecreaseButton.onClick.AddListener(this.OnDecreaseButtonClick);
        }

        void OnDestroy()
        {
            this._value.TotalChanged -= this.OnTotalChanged;
            this._value.CanDecreaseChanged -= this.OnCanDecreaseChanged;
            this._value.CanIncreaseChanged -= this.OnCanIncreaseChanged;
            this._value.OvermodifiedByPerkChanged -= this.OnOvermodifyByPerkChanged;
            this.IncreaseButton.onClick.RemoveListener(this.OnIncreaseButtonClick);
            this.DecreaseButton.onClick.RemoveListener(this.OnDecreaseButtonClick);
        }

        private void OnTotalChanged()
        {
            string prefix = string.Empty;
            // For example, a total of 7 that is increased shows "7(+)", and an unmodified one
            // shows "7".
            if (this._value.ModificationType == ModificationType.Decreased)
            {
                prefix = "(-)";
            }
            else if (this._value.ModificationType == ModificationType.Increased)
            {
                prefix = "(+)";
            }
            this.ValueText.text = this._value.Total + prefix;
        }

        private void OnOvermodifyByPerkChanged()
        {
            // Red marks a value pushed past its limit by a perk; otherwise it is white.
            this.ValueText.color = this._value.OvermodifiedByPerk ? Color.red : Color.white;
        }

        private void OnCanIncreaseChanged()
        {
            // The button is hidden rather than disabled when no increase is allowed.
            this.IncreaseButton.gameObject.SetActive(this._value.CanIncrease);
        }

        private void OnCanDecreaseChanged()
        {
            this.DecreaseButton.gameObject.SetActive(this._value.CanDecrease);
        }

        private void OnDecreaseButtonClick()
        {
            // The same type test as in OnCreate picks the helper call for stats or skills.
            if (this._skillOrStat is Stat)
            {
                this._levelUpHelper.DecreaseStatLevel((Stat) this._skillOrStat);
            }
            else if (this._skillOrStat is Skill)
            {
                this._levelUpHelper.DecreaseSkillLevel((Skill) this._skillOrStat);
            }
        }

        private void OnIncreaseButtonClick()
        {
            if (this._skillOrStat is Stat)
            {
                this._levelUpHelper.IncreaseStatLevel((Stat) this._skillOrStat);
            }
            else if (this._skillOrStat is Skill)
            {
                this._levelUpHelper.IncreaseSkillLevel((Skill) this._skillOrStat);
            }
        }
    }
}
