/*
 * Hosts the window for the current game event step. It listens to the GameEventManager and swaps
 * in a new step window when a step starts. It destroys that window when the step completes and
 * closes when the whole event completes. Subscriptions are removed in OnDestroy.
 */
using System.Linq;
using StreamGame.GameEvents;
using UnityEngine;
using Zenject;

namespace StreamGame.Gui.GameEvents
{
    public class GameEventWindow : GuiWindow
    {
        [Zenject.PostInject]
        private void OnCreate(IInstantiator instantiator, GameEventManager gameEventManager)
        {
            _instantiator = instantiator;
            _gameEventManager = gameEventManager;
            _gameEventManager.GameEventStepStarted += OnGameEventStepStarted;
            _gameEventManager.GameEventStepComplete += DisposeCurrentStep;
            _gameEventManager.GameEventComplete += Close;
        }

        private void OnDestroy()
        {
            _gameEventManager.GameEventStepStarted -= OnGameEventStepStarted;
            _gameEventManager.GameEventStepComplete -= DisposeCurrentStep;
            _gameEventManager.GameEventComplete -= Close;
        }

        private void OnGameEventStepStarted(CurrentStepInfo currentStepInfo)
        {
            DisposeCurrentStep();
            // The step's own type overrides the event's; the prefab is the first whose StepWindow
            // has that type, so each StepType in use needs a prefab in StepWindowPrefabs.
            var stepType = currentStepInfo.GameEventStep.Type ?? currentStepInfo.GameEvent.Type;
            var stepPrefab = StepWindowPrefabs.Select(x => x.GetComponent<StepWindow>()).FirstOrDefault(x => x.StepType == stepType);
            _currentStepWindow = _instantiator.InstantiatePrefab(true, stepPrefab.gameObject, currentStepInfo);
            _currentStepWindow.transform.SetParent(transform, false);
        }

        private void DisposeCurrentStep()
        {
            if(_currentStepWindow == null)
                return;

            // Deactivated first because Destroy only takes effect at the end of the frame, so the
            // old step disappears at once.
            _currentStepWindow.SetActive(false);
            Destroy(_currentStepWindow);
            _currentStepWindow = null;
        }

        private GameEventManager _gameEventManager;
        private IInstantiator _instantiator;
        private GameObject _currentStepWindow;

        public GameObject[] StepWindowPrefabs;
    }
}
