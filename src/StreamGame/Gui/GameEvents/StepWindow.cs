/*
 * Builds one game event step's content: a header chosen by the step's header type, localized body
 * text with format parameters, an optional image and sound, and a ChoiceRow for each choice not
 * hidden by its check result. Each row gets the choice's original index and a running number that
 * counts only visible choices.
 */
using StreamGame.Audio;
using StreamGame.GameEvents;
using StreamGame.Localization;
using UnityEngine.UI;
using UnityEngine;
using Zenject;

namespace StreamGame.Gui.GameEvents
{
    public class StepWindow : MonoBehaviour
    {
        [Zenject.PostInject]
        protected virtual void OnCreate(IInstantiator instantiator, CurrentStepInfo currentStepInfo)
        {
            _step = currentStepInfo.GameEventStep;
            var key = "event_" + currentStepInfo.GameEvent.Id + "_step_" + _step.Id;
            // FromStep uses the step's own header key, FromEvent the event's; any other type hides
            // the header object.
            switch(currentStepInfo.GameEventStep.HeaderType)
            {
            case HeaderType.FromStep:
                HeaderText.SetTextId(key + "_header");
                break;
            case HeaderType.FromEvent:
                HeaderText.SetTextId("event_" + currentStepInfo.GameEvent.Id + "_header");
                break;
            default:
                Header.SetActive(false);
                break;
            }
            StepText.SetTextId(key, currentStepInfo.FormatParams);
            // The image shows only when the step names one and this prefab has an image slot; it
            // is loaded from Resources and sized to the sprite.
            if(currentStepInfo.GameEventStep.Image != null && StepImage != null)
            {
                StepImage.gameObject.SetActive(true);
                StepImage.sprite = Resources.Load<Sprite>("StepImages/" + currentStepInfo.GameEventStep.Image);
                StepImage.SetNativeSize();
            }

            var choicesInd = 0;
            for(int i = 0; i < _step.Choices.Count; i++)
            {
                // CheckChoiceResults is read with the same index as Choices, so it needs an entry
                // for each choice.
                if(currentStepInfo.CheckChoiceResults[i] == CheckChoiceResult.Hide)
                    continue;
                // Incremented before use so numbering starts at 1; e.g. with choice 1 hidden,
                // choices 0 and 2 are numbered 1 and 2.
                ++choicesInd;
                var isDisabled = currentStepInfo.CheckChoiceResults[i] == CheckChoiceResult.Disable;
                // Arguments match ChoiceRow.OnCreate in order: index, key, disabled, choice and
                // step info.
                var choiceRowObj = instantiator.InstantiatePrefab(true, ChoiceRowsPrefab,
                                                                  i, choicesInd, isDisabled, _step.Choices[i], currentStepInfo);
                choiceRowObj.transform.SetParent(ChoiceRowsContainer, false);
            }
            if(!string.IsNullOrEmpty(currentStepInfo.GameEventStep.Sound))
                AudioPlayer.Get.PlaySound(currentStepInfo.GameEventStep.Sound);
        }

        public GameObject ChoiceRowsPrefab;
        public RectTransform ChoiceRowsContainer;
        public GameObject Header;
        public LocalizedText HeaderText;
        public LocalizedText StepText;
        public Image StepImage;
        /// <summary>
        /// GameEventWindow compares this with a step's type to choose the prefab.
        /// </summary>
        public StepType StepType;

        private GameEventStep _step;
    }
}
