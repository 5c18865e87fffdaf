/*
 * Runs the three-step character creation flow: appearance, then stats and skills, then name.
 * OnCreate runs after injection. It finds the child selectors, spawns the appearance preview,
 * points every hint source at the shared hint text and wires the buttons, and OnDestroy removes
 * the same listeners. Next and Previous move _currentStep one step forward or back and switch
 * which selector is shown or interactable. Update maps Enter to Next, and Escape to Previous or
 * Exit. The last Next writes the typed name to the injected streamer and asks the game controller
 * to start a new game.
 */
using StreamGame.Audio;
using StreamGame.Base;
using StreamGame.Gui.MainMenu;
using StreamGame.Localization;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace StreamGame.Gui.StreamerCreation
{
    public class StreamerCreationScreen : GuiWindow
    {
        /// <summary>
        /// Steps follow declaration order, and the Next and Previous handlers only ever move one
        /// step at a time, so no step is skipped.
        /// </summary>
        private enum StreamerCreationStep
        {
            Appearance,
            SkillsStats,
            Name
        }
        
        private StreamerLevelUpHelper _levelUpHelper;
        private GameController _gameController;
        private AppearanceSelector _appearanceSelector;
        private StatSkillPerkSelector _statSkillPerkSelector;
        
        /// <summary>
        /// Set to Appearance in OnCreate. The Previous button is visible on every step except
        /// Appearance, and Update relies on that to choose between going back and exiting.
        /// </summary>
        private StreamerCreationStep _currentStep;
        private Streamer _streamer;
        private TMP_InputField _nameInputField;
        
        public Button ExitButton;
        public Button NextButton;
        public Button PreviousButton;
        public Util.Highlighter AppearanceHighlighter;
        public Util.Highlighter StatsSkillsHighlighter;
        public GameObject NameSelector;
        public LocalizedText HintText;
        public RectTransform StreamerAppearanceContainer;
        public GameObject StreamerAppearancePrefab;
        
        [PostInject]
        private void OnCreate(StreamerLevelUpHelper levelUpHelper, Streamer streamer, GameController gameController, IInstantiator instantiator)
        {
            // Lookups pass includeInactive true, so the selectors are found even while their
            // objects are hidden.
            _statSkillPerkSelector = GetComponentInChildren<StatSkillPerkSelector>(true);
            _appearanceSelector = GetComponentInChildren<AppearanceSelector>(true);
            _nameInputField = NameSelector.GetComponentInChildren<TMP_InputField>(true);
            
            _currentStep = StreamerCreationStep.Appearance;
            _levelUpHelper = levelUpHelper;
            _streamer = streamer;
            _gameController = gameController;
            
            Camera.main.backgroundColor = Color.black;
            // The preview is created through the injector so its own injected members are filled
            // before it is parented into the container.
            var obj = instantiator.InstantiatePrefab(true, StreamerAppearancePrefab);
            obj.transform.SetParent(StreamerAppearanceContainer, false);

            // Every hint source under this screen, active or not, writes into the one HintText, so
            // hints from both selectors appear in the same place.
            foreach (var source in GetComponentsInChildren<Util.HintSource>(true))
            {
                source.DestinationHintText = HintText;
            }
            HintText.SetTextId("gui_character_creation_male_hint");

            // This initial state matches the Appearance step: the first highlighter is on and
            // Previous is hidden.
            AppearanceHighlighter.Highlighted = true;
            StatsSkillsHighlighter.Highlighted = false;
            PreviousButton.gameObject.SetActive(false);

            // Each listener added here is removed one by one in OnDestroy, so any new listener
            // needs a matching removal there.
            _nameInputField.onValueChanged.AddListener(OnNameInputFieldValueChange);
            ExitButton.onClick.AddListener(OnExitButtonClick);
            NextButton.onClick.AddListener(OnNextButtonClick);
            PreviousButton.onClick.AddListener(OnPreviousButtonClick);
        }

        private void OnDestroy()
        {
            _nameInputField.onValueChanged.RemoveListener(OnNameInputFieldValueChange);
            ExitButton.onClick.RemoveListener(OnExitButtonClick);
            NextButton.onClick.RemoveListener(OnNextButtonClick);
            PreviousButton.onClick.RemoveListener(OnPreviousButtonClick);
        }

        public override GuiWindowCanvasScaleMode ScaleMode
        {
            get { return GuiWindowCanvasScaleMode.MainMenu; }
        }

        private void Update()
        {
            if (!Interactable)
            {
                return;
            }
            // Enter acts as Next on every step, even while NextButton is disabled. On the Name
            // step with empty text, the Next handler returns without effect, so Enter cannot
            // finish with a blank name.
            if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
            {
                OnNextButtonClick();
            }
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                // Escape steps back from SkillsStats and Name, and leaves the flow from
                // Appearance, where Previous is hidden.
                if (PreviousButton.gameObject.activeSelf)
                {
                    OnPreviousButtonClick();
                }
                else
                {
                    OnExitButtonClick();
                }
            }
        }

        private void OnExitButtonClick()
        {
            // Leaving abandons creation: FinishGame runs on the controller, this window closes,
            // and the main menu opens in its place.
            _gameController.FinishGame();
            Close();
            Windows.Open<MainMenuScreen>();
        }

        private void OnNextButtonClick()
        {
            switch (_currentStep)
            {
                case StreamerCreationStep.Appearance:
                    AppearanceHighlighter.Highlighted = false;
                    StatsSkillsHighlighter.Highlighted = true;

                    _appearanceSelector.gameObject.SetActive(false);
                    _statSkillPerkSelector.gameObject.SetActive(true);
                    PreviousButton.gameObject.SetActive(true);
                    
                    // This runs on every entry to the stats step, including after going back from
                    // it to Appearance and forward again.
                    _levelUpHelper.DiscardLevelUp(true);

                    _currentStep = StreamerCreationStep.SkillsStats;
                    break;
                case StreamerCreationStep.SkillsStats:
                    // On the Name step the field is cleared and focused, and the stats selector is
                    // frozen through its CanvasGroup. Next is disabled until
                    // OnNameInputFieldValueChange sees a non-empty name, and it is relabelled as
                    // finish.
                    NameSelector.SetActive(true);
                    _nameInputField.text = string.Empty;
                    _nameInputField.Select();

                    _statSkillPerkSelector.GetComponent<CanvasGroup>().interactable = false;
                    NextButton.interactable = false;
                    NextButton.GetComponentInChildren<LocalizedText>().SetTextId("gui_character_creation_finish");

                    _currentStep = StreamerCreationStep.Name;
                    break;
                case StreamerCreationStep.Name:
                    // This guard is needed because Enter reaches this case whatever
                    // NextButton.interactable says.
                    if (_nameInputField.text.Length == 0)
                    {
                        return;
                    }
                    
                    // The name is stored on the streamer before StartNewGame is called.
                    _streamer.Name = _nameInputField.text;
                    _gameController.StartNewGame();
                    break;
            }
        }

        private void OnPreviousButtonClick()
        {
            switch (_currentStep)
            {
                // Going back from Name undoes what the SkillsStats-to-Name move set, including the
                // "next" label. The typed text is left alone; it is cleared on the next entry
                // instead.
                case StreamerCreationStep.Name:
                    NameSelector.gameObject.SetActive(false);
                    _statSkillPerkSelector.GetComponent<CanvasGroup>().interactable = true;
                    NextButton.interactable = true;
                    NextButton.GetComponentInChildren<LocalizedText>().SetTextId("gui_character_creation_next");
                    
                    _currentStep = StreamerCreationStep.SkillsStats;
                    break;
                // Going back to Appearance leaves the level-up helper untouched; the discard
                // happens on the next forward move.
                case StreamerCreationStep.SkillsStats:
                    AppearanceHighlighter.Highlighted = true;
                    StatsSkillsHighlighter.Highlighted = false;

                    _statSkillPerkSelector.gameObject.SetActive(false);
                    _appearanceSelector.gameObject.SetActive(true);
                    PreviousButton.gameObject.SetActive(false);
                    
                    _currentStep = StreamerCreationStep.Appearance;
                    break;
                // Nothing to do here: Previous is hidden on this step, and Update only calls this
                // handler when Previous is visible.
                case StreamerCreationStep.Appearance:
                    break;
            }
        }

        private void OnNameInputFieldValueChange(string value)
        {
            // For example, typing "A" enables Next and deleting it disables it again. Only the
            // length is checked, so a name of spaces counts as filled.
            NextButton.interactable = value.Length > 0;
        }
    }
}
