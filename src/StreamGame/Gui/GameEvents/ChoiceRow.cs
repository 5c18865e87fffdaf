/*
 * One selectable answer of a game event step. It shows numbered localized text, with an optional
 * condition note that is red when the row is disabled. A left click or its number key sends its
 * choice index to the GameEventManager. Disabled rows still show but ignore input and do not
 * highlight automatically.
 */
using StreamGame.GameEvents;
using StreamGame.Gui.Util;
using StreamGame.Localization;
using UnityEngine.EventSystems;
using UnityEngine;
using Zenject;

namespace StreamGame.Gui.GameEvents
{
    public class ChoiceRow : SimpleInteractable
    {
        [Zenject.PostInject]
        private void OnCreate(int index, int key, bool disabled, GameEventChoice choice,
                              GameEventManager gameEventManager, CurrentStepInfo currentStepInfo)
        {
            _gameEventManager = gameEventManager;
            _index = index;
            _key = key;
            _disabled = disabled;
            if(disabled)
                gameObject.GetComponent<Highlighter>().Autohighlight = false;
            // Text keys follow event_<event id>_step_<step id>_choice_<index>, with _condition
            // appended for the condition note.
            var stepKey = "event_" + currentStepInfo.GameEvent.Id + "_step_" + currentStepInfo.GameEventStep.Id;
            var choiceKey = stepKey + "_choice_" + index;
            var text = key + ". {0:id}";
            if(choice.HasConditionText)
            {
                if (_disabled)
                    text += "<color=red>";
                text += " ({1:id})";
                if (_disabled)
                    text += "</color>";
                ChoiceText.SetRawTextFormat(text, choiceKey, choiceKey + "_condition");
            }
            else
                ChoiceText.SetRawTextFormat(key + ". {0:id}", choiceKey);
        }

        protected override void HandlePointerClick(PointerEventData eventData)
        {
            if(eventData.button != PointerEventData.InputButton.Left)
                return;
            MakeChoice();
        }

        protected virtual void Update()
        {
            // Keys above 9 have no single digit key, so such rows respond to clicks only.
            if(_key > 9)
                return;

            if(!Input.GetKeyDown(_key.ToString()))
                return;
            MakeChoice();
        }

        protected virtual void MakeChoice()
        {
            // Disabled rows ignore both clicks and key presses here.
            if(_disabled)
                return;
            _gameEventManager.MakeChoice(_index);
        }

        private GameEventManager _gameEventManager;
        private bool _disabled;
        private int _index;
        private int _key;

        public LocalizedText ChoiceText;
    }
}
