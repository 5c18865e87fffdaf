/*
 * Runs a wave-based minigame inside a GUI window. Units scroll down a field, and the player hits
 * them with one of three weapons while rage and frustration build up. Initialize loads the level
 * and puts the window into moderator selection. StartGame and WaveCountdown then switch the state
 * to Playing, and from then on Update drives each frame: deferred unit removal, movement, ray
 * damage, game-over checks and wave spawning. Field pointer callbacks start the weapons, while the
 * State and WeaponType setters keep cursors, toggles and the ray in step. EndGame or a surrender
 * closes the window and reports the result with the final rage and frustration.
 */
namespace StreamGame.Minigame
{
    using DG.Tweening;
    using GameEvents;
    using GameRules;
    using Gui;
    using Gui.Util.ProgressBars;
    using Localization;
    using StreamGame.Audio;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using UnityEngine;
    using UnityEngine.UI;
    using Util;
    using Zenject;

    public class MinigameWindow : GuiWindow
    {
        public GameObject UnitPrefab;
        public GameObject DamageTextPrefab;
        public GameObject PlayGameRayPrefab;
        public GameObject BanhammerCursorPrefab;
        public GameObject TalkChatCursorPrefab;
        public GameObject BanhammerCirclePrefab;
        public Toggle BanhammerToggle;
        public Toggle TalkChatToggle;
        public Toggle PlayGameToggle;
        public Button StartGameButton;
        public ProgressBar RageProgressBar;
        public ProgressBar FrustrationProgressBar;
        public ProgressBar WaveProgressBar;
        public LocalizedText GameOverText;
        public LocalizedText WaveText;
        public LocalizedText WaveCountdownText;
        public Text CountdownText;
        public RectTransform UnitsContainer;
        public RectTransform WeaponsContainer;
        public RectTransform TextsContainer;
        public RectTransform MinigameField;
        public MinigameModeratorSlot[] ModeratorSlots;
        public MinigameAnimationSettings AnimationSettings;
        public GameObject WeaponToggles;
        public MinigameModeratorSelector ModeratorSelector;
        public MinigameAudioClips AudioClips;
        public Button TutorialButton;
        public Image Tutorial;
        public Button CloseTutorialButton;
        /// <summary>
        /// Ray sprites are loaded once and shared by every window instance, sorted by asset name so
        /// the frames come in name order.
        /// </summary>
        private static Sprite[] _playGameRayCache = null;

        private IInstantiator _instantiator;
        private GameEventManager _gameEventManager;
        private MinigameState _state;
        /// <summary>
        /// Callbacks that wait on a countdown. Update ticks them in every state while the window is
        /// interactable, not only while Playing.
        /// </summary>
        private List<DelayedAction> _delayedActions;
        /// <summary>
        /// Live units on the field. It is a set, so it must not change while a foreach over it
        /// runs; removals go through _unitsToDestroy instead.
        /// </summary>
        private HashSet<MinigameUnitInstance> _units;
        /// <summary>
        /// Units killed or passed during a frame, removed from _units at the start of the next
        /// Playing frame.
        /// </summary>
        private List<MinigameUnitInstance> _unitsToDestroy;
        private int _rage;
        private int _frustration;
        private float _gameSpeedModifier;
        private MinigameLevel _level;
        private MinigameLevelWave _wave;
        /// <summary>
        /// Distance scrolled so far in the current wave. A spawn entry is released once its Y is at
        /// or below this value.
        /// </summary>
        private float _waveProgress;
        /// <summary>
        /// Index of the next spawn entry of the current wave. It equals SpawnInfo.Count once the
        /// whole wave has spawned.
        /// </summary>
        private int _waveUnitIndex;
        private int _waveNumber;

        private RectTransform _talkChatCursor;
        private RectTransform _banhammerCursor;
        private bool _pointerInsideField;
        /// <summary>
        /// Set on a field press and cleared when Update polls the left button as released, because
        /// the field only reports presses.
        /// </summary>
        private bool _pointerDown;

        private MinigameWeaponType _weaponType;
        private float _weaponCooldown;
        private bool _playGameWeaponShooting;
        private float _playGameRayHeatingDuration;
        private int _playGameHeatLevel;
        private RectTransform _playGameRay;
        /// <summary>
        /// Seconds until the PlayGame ray may deal its next damage tick. It keeps counting down
        /// even while the ray is off.
        /// </summary>
        private float _playGameDamageDelay;
        private int _playGameSoundLoopIndex;
        private AudioPlayer.OverridenMusic _minigameMusic;

        /// <summary>
        /// Zenject calls this after injection. It wires the toggles and buttons, shows the tutorial
        /// the first time, applies the current language and registers the minigame music.
        /// </summary>
        [PostInject]
        private void OnCreate(IInstantiator instantiator, GameEventManager gameEventManager, Globals globals)
        {
            _instantiator = instantiator;
            _gameEventManager = gameEventManager;

            if (_playGameRayCache == null)
            {
                _playGameRayCache = Resources.LoadAll<Sprite>("Animations\\Minigame\\Ray")
                                             .OrderBy(x => x.name)
                                             .ToArray();
            }

            // The toggles fire with false when they are switched off. Only the true edge changes
            // the weapon, so switching off the previous toggle is ignored.
            Action<bool, MinigameWeaponType> setWeaponIfTrue = (value, weaponType) =>
            {
                if (value)
                {
                    WeaponType = weaponType;
                }
            };

            BanhammerToggle.onValueChanged.AddListener(value => setWeaponIfTrue(value, MinigameWeaponType.Banhammer));
            PlayGameToggle.onValueChanged.AddListener(value => setWeaponIfTrue(value, MinigameWeaponType.PlayGame));
            TalkChatToggle.onValueChanged.AddListener(value => setWeaponIfTrue(value, MinigameWeaponType.TalkChat));
            StartGameButton.onClick.AddListener(StartGame);
            TutorialButton.onClick.AddListener(() => Tutorial.gameObject.SetActive(true));
            CloseTutorialButton.onClick.AddListener(() => Tutorial.gameObject.SetActive(false));
            // The flag in globals makes the tutorial open by itself only on the first window ever
            // created; later windows open it only through the tutorial button.
            if (!globals.IsSet("__minigame_tutorial_shown"))
            {
                Tutorial.gameObject.SetActive(true);
                globals.Set("__minigame_tutorial_shown", true);
            }
            LocalizationManager.Get.CurrentLanguageChanged += OnCurrentLanguageChanged;
            // Called once directly, so the sprite matches the current language before any change
            // event arrives.
            OnCurrentLanguageChanged();

            _minigameMusic = AudioPlayer.Get.AddOverridenMusic("Minigame");
            // The value is -1 until the ray starts a real sound loop, and OnDestroy passes it to
            // StopSoundLoop either way.
            _playGameSoundLoopIndex = -1;
        }

        /// <summary>
        /// Undoes what OnCreate registered. The language event is a subscription on a long-lived
        /// manager, so leaving it would keep calling into a destroyed window. The system cursor is
        /// shown again because the banhammer may have hidden it.
        /// </summary>
        private void OnDestroy()
        {
            foreach (var toggle in GetComponentsInChildren<Toggle>()) toggle.onValueChanged.RemoveAllListeners();
            StartGameButton.onClick.RemoveAllListeners();
            TutorialButton.onClick.RemoveAllListeners();
            CloseTutorialButton.onClick.RemoveAllListeners();
            Cursor.visible = true;
            AudioPlayer.Get.RemoveOverridenMusic(_minigameMusic);
            AudioPlayer.Get.StopSoundLoop(_playGameSoundLoopIndex);
            LocalizationManager.Get.CurrentLanguageChanged -= OnCurrentLanguageChanged;
        }

        /// <summary>
        /// Loads the tutorial image from the resource path "MinigameTutorial/" followed by the
        /// current language value.
        /// </summary>
        private void OnCurrentLanguageChanged()
        {
            var language = LocalizationManager.Get.CurrentLanguage;
            Tutorial.sprite = Resources.Load<Sprite>("MinigameTutorial/" + language);
        }

        /// <summary>
        /// Fraction added to weapon damage in DamageUnit. With 0.25, a hit of 10 becomes 10 +
        /// (int)2.5 = 12.
        /// </summary>
        public float WeaponDamageModifier { get; set; }

        public float ModeratorAttackSpeedModifier { get; set; }

        /// <summary>
        /// Each state change refreshes the custom cursors. Any state other than Playing also stops
        /// an active PlayGame ray and its sound loop.
        /// </summary>
        public MinigameState State
        {
            get { return _state; }
            set
            {
                _state = value;
                UpdateWeaponCursor();
                if (value != MinigameState.Playing)
                {
                    StopPlayGameShooting();
                }
            }
        }

        /// <summary>
        /// Scroll speed of the current wave after the game speed modifier. With wave speed 100 and
        /// modifier 0.3, units move 70 per second.
        /// </summary>
        public float CurrentWaveSpeed => _wave.Speed * (1.0f - GameSpeedModifier);

        public float GameSpeedModifier
        {
            get { return _gameSpeedModifier; }
            // The cap at 0.99 keeps CurrentWaveSpeed above zero for any modifier, so units never
            // stop or reverse.
            set { _gameSpeedModifier = Mathf.Min(value, 0.99f); }
        }

        /// <summary>
        /// The setter only mirrors the value into the bar without clamping; CheckGameOver compares
        /// it against MinigameRageMax.
        /// </summary>
        public int Rage
        {
            get { return _rage; }
            set
            {
                _rage = value;
                RageProgressBar.Value = value;
            }
        }

        /// <summary>
        /// Mirrored into the frustration bar without clamping; CheckGameOver ends the game when it
        /// reaches MinigameFrustrationMax.
        /// </summary>
        public int Frustration
        {
            get { return _frustration; }
            set
            {
                _frustration = value;
                FrustrationProgressBar.Value = value;
            }
        }

        public IEnumerable<MinigameUnitInstance> Units
        {
            get { return _units; }
        }

        /// <summary>
        /// This must run before the first Update or pointer callback, because it creates the lists
        /// and cursors those use. The cursors are built before State is set, since the State setter
        /// calls UpdateWeaponCursor on them.
        /// </summary>
        public void Initialize(string levelId, bool disableModerators)
        {
            _banhammerCursor = (RectTransform) Instantiate(BanhammerCursorPrefab).transform;
            _banhammerCursor.SetParent(MinigameField, false);
            _talkChatCursor = (RectTransform) Instantiate(TalkChatCursorPrefab).transform;
            _talkChatCursor.SetParent(MinigameField, false);

            // Going to ModeratorSelection first also means the default weapon chosen below plays
            // no change sound.
            State = MinigameState.ModeratorSelection;

            _delayedActions = new List<DelayedAction>();
            _level = Rules.Get.GetLevel(levelId);
            _wave = _level.Waves[0];
            WaveNumber = 0;
            _units = new HashSet<MinigameUnitInstance>();
            _unitsToDestroy = new List<MinigameUnitInstance>();
            WeaponType = MinigameWeaponType.PlayGame;
            WeaponToggles.gameObject.SetActive(false);
            ModeratorSelector.CurrentSlot = ModeratorSlots[0];
            RageProgressBar.ValueMax = Rules.Get.MinigameRageMax;
            FrustrationProgressBar.ValueMax = Rules.Get.MinigameFrustrationMax;
            // The bar's maximum is the index of the last wave, so it fills when WaveNumber reaches
            // that wave.
            WaveProgressBar.ValueMax = _level.Waves.Count - 1;

            if (disableModerators) ModeratorSelector.gameObject.SetActive(false);
        }

        /// <summary>
        /// The equality guard stops recursion: setting a toggle's isOn raises onValueChanged, which
        /// sets WeaponType to the same value again and returns at once. Any real change also stops
        /// the ray and refreshes the cursor.
        /// </summary>
        private MinigameWeaponType WeaponType
        {
            get { return _weaponType; }
            set
            {
                if (_weaponType == value) return;
                _weaponType = value;
                switch (_weaponType)
                {
                    case MinigameWeaponType.Banhammer:
                        BanhammerToggle.isOn = true;
                        break;
                    case MinigameWeaponType.TalkChat:
                        TalkChatToggle.isOn = true;
                        break;
                    case MinigameWeaponType.PlayGame:
                        PlayGameToggle.isOn = true;
                        break;
                }

                if (State != MinigameState.ModeratorSelection)
                {
                    AudioPlayer.Get.PlaySound(AudioClips.ChangeWeapon);
                }
                StopPlayGameShooting();
                UpdateWeaponCursor();
            }
        }

        /// <summary>
        /// Also refreshes the wave label, shown as one-based out of the total, and the wave bar.
        /// </summary>
        private int WaveNumber
        {
            get { return _waveNumber; }
            set
            {
                _waveNumber = value;
                WaveText.SetTextId("gui_minigame_window_wave", _waveNumber + 1, _level.Waves.Count);
                WaveProgressBar.Value = _waveNumber;
            }
        }

        /// <summary>
        /// Adds the weapon modifier for weapon hits and spawns a floating number. A damaged unit is
        /// only queued for removal, because callers are still inside foreach loops over _units.
        /// Negative damage is drawn green and raises Health.
        /// </summary>
        public void DamageUnit(MinigameUnitInstance unit, int damage, bool withWeapon = false)
        {
            if (damage == 0) return;

            if (withWeapon)
            {
                damage += (int) (damage * WeaponDamageModifier);
            }

            AudioPlayer.Get.PlaySound(AudioClips.Hit);

            var damageTextGo = Instantiate(DamageTextPrefab);
            var damageText = damageTextGo.GetComponent<Text>();
            damageText.text = ((damage > 0) ? "-" : "+") + damage;
            if (damage < 0) damageText.color = Color.green;
            var damageAbs = Mathf.Abs(damage);
            // Font size depends on the absolute value. For example, 150 gets the high size, 42 the
            // medium size and 7 the low size.
            if (damageAbs >= 100) { damageText.fontSize = AnimationSettings.HighDamageFontSize; }
            else if (damageAbs >= 10) { damageText.fontSize = AnimationSettings.MediumDamageFontSize; }
            else { damageText.fontSize = AnimationSettings.LowDamageFontSize; }
            var damageTextRt = (RectTransform) damageText.transform;
            damageTextRt.SetParent(TextsContainer, false);
            // Hit tests here treat anchoredPosition as the unit rect's corner, so adding half of
            // sizeDelta places the text at the unit's middle.
            damageTextRt.anchoredPosition = unit.RectTransform.anchoredPosition + unit.RectTransform.sizeDelta / 2;
            // The drift is random: x in [-dev.x/2, dev.x/2) so it spreads both ways, and y in [0,
            // dev.y) so it only rises.
            var anim_deltaPos = new Vector2
            (
                UnityEngine.Random.Range(0.0f, AnimationSettings.DamageTextPosDeviation.x) - AnimationSettings.DamageTextPosDeviation.x / 2.0f,
                UnityEngine.Random.Range(0.0f, AnimationSettings.DamageTextPosDeviation.y)
            );
            // The text object destroys itself when its move tween completes.
            damageTextRt.DOAnchorPos(damageTextRt.anchoredPosition + anim_deltaPos, AnimationSettings.DamageTextDuration).SetEase(Ease.OutSine).OnComplete(() => Destroy(damageTextGo));

            unit.Health -= damage;
            // This can add a unit that is already queued, for example one hit twice in one frame.
            if (unit.Health <= 0)
            {
                _unitsToDestroy.Add(unit);
            }
        }

        /// <summary>
        /// Damages every unit that overlaps a strip across the full field width at the slot's
        /// height. Damage is applied at once; the yellow flash is only visual.
        /// </summary>
        public void HorizontalBlast(MinigameModeratorSlot slot, int damage)
        {
            var blastGo = new GameObject("HorizontalBlast");
            var blastRt = blastGo.AddComponent<RectTransform>();
            // With the anchor at the top-left and the pivot at the left middle, anchoredPosition.y
            // is the strip's centre line.
            blastRt.anchorMax = blastRt.anchorMin = new Vector2(0, 1);
            blastRt.pivot = new Vector2(0, 0.5f);
            blastRt.sizeDelta = new Vector2(UnitsContainer.sizeDelta.x, Rules.Get.MinigameHorizontalBlastHeight);
            blastRt.SetParent(WeaponsContainer, false);
            // The strip is moved in world space to the slot's y, and the hit rect below is then
            // taken from the resulting anchored position.
            blastRt.position = new Vector2(blastRt.position.x, slot.transform.position.y);

            // The rect runs from half the height below the centre line to half above it.
            var rect = new Rect(new Vector2(0, blastRt.anchoredPosition.y - blastRt.sizeDelta.y / 2), blastRt.sizeDelta);
            foreach (var unit in _units)
            {
                var unitRect = new Rect(unit.RectTransform.anchoredPosition, unit.RectTransform.sizeDelta);
                if (rect.Overlaps(unitRect))
                {
                    DamageUnit(unit, damage, true);
                }
            }

            var blastImg = blastGo.AddComponent<Image>();
            blastImg.color = Color.yellow.WithA(0);
            // The image fades from transparent to 0.7 alpha over 0.3 s and is destroyed when the
            // fade ends.
            blastImg.DOFade(0.7f, 0.3f).SetEase(Ease.OutBounce).OnComplete(() => Destroy(blastGo));
        }

        /// <summary>
        /// The action runs from Update once the delay, in scaled seconds, has passed.
        /// </summary>
        public void DoDelayedAction(Action action, float delay)
        {
            _delayedActions.Add(new DelayedAction(action, delay));
        }

        public void OnMinigameFieldPointerEnter()
        {
            _pointerInsideField = true;
            UpdateWeaponCursor();
        }

        public void OnMinigameFieldPointerExit()
        {
            _pointerInsideField = false;
            UpdateWeaponCursor();
        }

        /// <summary>
        /// The weapon fires only in the Playing state, but _pointerDown is still set first, so a
        /// release is seen in any state.
        /// </summary>
        public void OnMinigameFieldPointerDown()
        {
            _pointerDown = true;
            if (State != MinigameState.Playing) return;

            var weaponPosition = ScreenToFieldPos(Input.mousePosition);
            switch (WeaponType)
            {
                case MinigameWeaponType.Banhammer:
                    BanhammerWeaponDown(weaponPosition);
                    break;
                case MinigameWeaponType.PlayGame:
                    StartPlayGameShooting(weaponPosition);
                    break;
                case MinigameWeaponType.TalkChat:
                    TalkChatWeapon(weaponPosition);
                    break;
            }
        }

        /// <summary>
        /// Ends the two weapons that act while held: it stops the ray and swings the banhammer
        /// back.
        /// </summary>
        private void OnPointerUp()
        {
            _pointerDown = false;
            StopPlayGameShooting();
            BanhammerWeaponUp();
        }

        /// <summary>
        /// One heat level is added per second of continuous firing, capped at the last ray colour.
        /// With 4 colours, 2.5 s gives level 2 and anything from 3 s on gives level 3. The colour
        /// is written only when the level changes.
        /// </summary>
        private float PlayGameRayHeatingDuration
        {
            get { return _playGameRayHeatingDuration; }
            set
            {
                _playGameRayHeatingDuration = value;
                var heat = (int) Mathf.Min(AnimationSettings.PlayGameRayColors.Length - 1, value);
                if (_playGameHeatLevel != heat)
                {
                    _playGameHeatLevel = heat;
                    var img = _playGameRay.GetComponent<Image>();
                    img.color = AnimationSettings.PlayGameRayColors[_playGameHeatLevel];
                }
            }
        }
        
        /// <summary>
        /// Pauses the game by setting timeScale to 0 while the surrender prompt is open and
        /// restores the earlier value on close. Yes closes the window and reports a surrender with
        /// the current rage and frustration. After game over the key is ignored.
        /// </summary>
        public override void OnEscapePressed()
        {
            if (State == MinigameState.GameOver)
            {
                return;
            }

            var origTs = Time.timeScale;
            Time.timeScale = 0;

            var messageBox = Windows.Open<MessageBox>(true);
            messageBox.SetHeaderTextId("gui_minigame_window_mbox_surrender");
            messageBox.AddButton("gui_button_yes", true, () =>
            {
                Close();
                _gameEventManager.OnMinigameFinished(new MinigameFinishInfo(MinigameResult.DefeatSurrender, _rage, _frustration));
            });
            messageBox.AddButton("gui_button_no", true);
            messageBox.OnClose = () => Time.timeScale = origTs;
        }

        private void Update()
        {
            if (!Interactable)
            {
                return;
            }

            // Only presses reach the window through the field, so a release is found by polling
            // the mouse button.
            if (_pointerDown && !Input.GetMouseButton(0))
            {
                OnPointerUp();
            }

            // The loop runs backwards so RemoveAt never shifts an entry that has not been visited
            // yet. An entry is removed before it runs, so its action may queue new ones; those
            // land past i and wait for the next frame.
            for (var i = _delayedActions.Count - 1; i >= 0; --i)
            {
                var action = _delayedActions[i];
                action.Delay -= Time.deltaTime;
                if (action.Delay <= 0)
                {
                    _delayedActions.RemoveAt(i);
                    action.Action();
                }
            }
            
            // Number keys 1, 2 and 3 pick PlayGame, Banhammer and TalkChat, but not during
            // moderator selection.
            if (State != MinigameState.ModeratorSelection)
            {
                if (Input.GetKeyDown(KeyCode.Alpha1))
                {
                    WeaponType = MinigameWeaponType.PlayGame;
                }
                else if (Input.GetKeyDown(KeyCode.Alpha2))
                {
                    WeaponType = MinigameWeaponType.Banhammer;
                }
                else if (Input.GetKeyDown(KeyCode.Alpha3))
                {
                    WeaponType = MinigameWeaponType.TalkChat;
                }
            }

            // Custom cursors follow the mouse in every state; UpdateWeaponCursor decides whether
            // they are visible.
            RectTransform cursor = null;
            if (WeaponType == MinigameWeaponType.Banhammer)
            {
                cursor = _banhammerCursor;
            }
            if (WeaponType == MinigameWeaponType.TalkChat)
            {
                cursor = _talkChatCursor;
            }

            if (cursor != null)
            {
                cursor.anchoredPosition = ScreenToFieldPos(Input.mousePosition);
            }
            
            if (State != MinigameState.Playing) return;

            // Units queued last frame are removed here, outside any loop over _units, and the list
            // is then replaced with an empty one.
            foreach (var unit in _unitsToDestroy)
            {
                _units.Remove(unit);
                Destroy(unit.gameObject);
            }
            _unitsToDestroy = new List<MinigameUnitInstance>();

            if (_weaponCooldown > 0)
            {
                _weaponCooldown -= Time.deltaTime;
            }

            var unitDy = CurrentWaveSpeed * Time.deltaTime;

            // Units move down by the same distance. One counts as passed once its y falls below
            // minus the field height minus its own height. With a 600 field and a 50 unit, that is
            // below -650.
            foreach (var unit in _units)
            {
                var pos = unit.RectTransform.anchoredPosition;
                pos.y -= unitDy;
                unit.RectTransform.anchoredPosition = pos;
                if (-pos.y > UnitsContainer.sizeDelta.y + unit.RectTransform.sizeDelta.y)
                {
                    HandlePassedUnit(unit);
                }
            }

            // CheckGameOver runs before ProgressWave, so a finished last wave ends the game
            // instead of starting a countdown.
            UpdatePlayGameShooting();
            CheckGameOver();
            ProgressWave(unitDy);
        }

        /// <summary>
        /// Starts with both custom cursors hidden and the system cursor shown, which is the result
        /// for every state except Playing. While Playing inside the field, the banhammer replaces
        /// the system cursor. The TalkChat cursor is shown next to it, and PlayGame uses no custom
        /// cursor.
        /// </summary>
        private void UpdateWeaponCursor()
        {
            _banhammerCursor.gameObject.SetActive(false);
            _talkChatCursor.gameObject.SetActive(false);
            Cursor.visible = true;

            if (State != MinigameState.Playing) return;

            if (_pointerInsideField && WeaponType == MinigameWeaponType.Banhammer)
            {
                _banhammerCursor.gameObject.SetActive(true);
                Cursor.visible = false;
            }

            if (_pointerInsideField && WeaponType == MinigameWeaponType.TalkChat)
            {
                _talkChatCursor.gameObject.SetActive(true);
            }
        }

        /// <summary>
        /// A passed troll adds its PassPenalty to rage; a unit of any other psychotype adds it to
        /// frustration. The unit is queued for removal like a killed one.
        /// </summary>
        private void HandlePassedUnit(MinigameUnitInstance unit)
        {
            if (unit.MinigameUnit.Psychotype.Equals("troll", StringComparison.OrdinalIgnoreCase))
            {
                Rage += unit.MinigameUnit.PassPenalty;
            }
            else
            {
                Frustration += unit.MinigameUnit.PassPenalty;
            }
            _unitsToDestroy.Add(unit);
        }

        /// <summary>
        /// Entries are released in list order while their Y is within the scrolled distance. An
        /// entry with a larger Y ahead of a smaller one therefore holds the smaller one back. The
        /// next wave starts only when the current one has fully spawned, the field is empty and a
        /// later wave exists.
        /// </summary>
        private void ProgressWave(float dy)
        {
            _waveProgress += dy;
            while (_waveUnitIndex < _wave.SpawnInfo.Count && _wave.SpawnInfo[_waveUnitIndex].Y <= _waveProgress)
            {
                SpawnUnit(_wave.SpawnInfo[_waveUnitIndex]);
                _waveUnitIndex++;
            }

            if (_units.Count == 0 && _waveUnitIndex >= _wave.SpawnInfo.Count && WaveNumber < _level.Waves.Count - 1)
            {
                WaveNumber++;
                _wave = _level.Waves[WaveNumber];
                _waveUnitIndex = 0;
                _waveProgress = 0;
                // The countdown sets State to Countdown, which pauses movement and spawning until
                // it returns to Playing.
                StartCoroutine(WaveCountdown());
            }
        }

        /// <summary>
        /// Checks run in order: rage, then frustration, then victory. Victory needs the last wave,
        /// an empty field and every entry of that wave spawned.
        /// </summary>
        private void CheckGameOver()
        {
            if (Rage >= Rules.Get.MinigameRageMax)
            {
                StartCoroutine(EndGame(MinigameResult.DefeatRage));
            }
            else if (Frustration >= Rules.Get.MinigameFrustrationMax)
            {
                StartCoroutine(EndGame(MinigameResult.DefeatFrustration));
            }
            else if (WaveNumber >= _level.Waves.Count - 1 && _units.Count == 0 && _waveUnitIndex >= _wave.SpawnInfo.Count)
            {
                StartCoroutine(EndGame(MinigameResult.Victory));
            }
        }

        /// <summary>
        /// Setting GameOver first stops further Playing updates, so no second EndGame starts. The
        /// window closes and reports after three scaled seconds.
        /// </summary>
        private IEnumerator EndGame(MinigameResult result)
        {
            State = MinigameState.GameOver;
            GameOverText.gameObject.SetActive(true);
            AudioPlayer.Get.PlaySound(result == MinigameResult.Victory ? AudioClips.Victory : AudioClips.Defeat);
            GameOverText.SetTextId(result == MinigameResult.Victory ? "gui_minigame_window_victory" : "gui_minigame_window_defeat");
            yield return new WaitForSeconds(3);
            Close();
            _gameEventManager.OnMinigameFinished(new MinigameFinishInfo(result, _rage, _frustration));
        }

        /// <summary>
        /// Shows 3, 2, 1 and "Go!", one per second, each fading in from the set alpha and scaling
        /// down to 1. Play resumes after four seconds.
        /// </summary>
        private IEnumerator WaveCountdown()
        {
            State = MinigameState.Countdown;
            CountdownText.gameObject.SetActive(true);
            WaveCountdownText.gameObject.SetActive(true);
            WaveCountdownText.SetTextId("gui_minigame_window_wave", WaveNumber + 1, _level.Waves.Count);
            var rt = (RectTransform) CountdownText.transform;
            for (var i = 3; i >= 0; --i)
            {
                CountdownText.text = (i == 0) ? "Go!" : i.ToString();
                CountdownText.color = CountdownText.color.WithA(AnimationSettings.CountdownTextInitialAlpha);
                CountdownText.DOFade(1.0f, 0.8f);
                rt.localScale = AnimationSettings.CountdownTextInitialScale;
                rt.DOScale(new Vector3(1, 1, 1), 0.5f).SetEase(Ease.InCirc);
                AudioPlayer.Get.PlaySound(AudioClips.Countdown);
                yield return new WaitForSeconds(1);
            }
            CountdownText.gameObject.SetActive(false);
            WaveCountdownText.gameObject.SetActive(false);
            State = MinigameState.Playing;
        }

        /// <summary>
        /// Hooked to the start button. It ends moderator selection, gives every slot its start
        /// call, shows the weapon toggles and counts down into wave 0.
        /// </summary>
        private void StartGame()
        {
            foreach (var moderatorSlot in ModeratorSlots)
            {
                moderatorSlot.OnGameStart();
            }
            ModeratorSelector.CurrentSlot = null;
            ModeratorSelector.gameObject.SetActive(false);
            StartGameButton.gameObject.SetActive(false);
            TutorialButton.gameObject.SetActive(false);
            WeaponToggles.gameObject.SetActive(true);
            StartCoroutine(WaveCountdown());
        }

        /// <summary>
        /// The unit is created through Zenject with its rules data passed as an extra argument. It
        /// is placed at Y minus the scrolled distance, so overshoot is kept: with Y 100 and
        /// progress 105, it starts at y -5, where it would be had it spawned exactly on time.
        /// </summary>
        private void SpawnUnit(MinigameSpawnInfo spawnInfo)
        {
            var unit = Rules.Get.GetMinigameUnit(spawnInfo.UnitId);
            var unitGo = _instantiator.InstantiatePrefab(true, UnitPrefab, unit);
            var unitInst = unitGo.GetComponent<MinigameUnitInstance>();
            unitInst.RectTransform.SetParent(UnitsContainer, false);
            var h = spawnInfo.Y - _waveProgress;
            var pos = new Vector2(spawnInfo.X, h);
            unitInst.RectTransform.anchoredPosition = pos;
            _units.Add(unitInst);
        }

        /// <summary>
        /// Converts a screen point to local coordinates of UnitsContainer using the main camera.
        /// Weapon positions and hit tests use this space.
        /// </summary>
        private Vector2 ScreenToFieldPos(Vector2 screenPos)
        {
            Vector2 fieldPos;
            RectTransformUtility.ScreenPointToLocalPointInRectangle(UnitsContainer, screenPos, Camera.main, out fieldPos);
            return fieldPos;
        }

        /// <summary>
        /// The hit happens when the swing tween completes, at the position captured on press, not
        /// where the mouse is at that moment.
        /// </summary>
        private void BanhammerWeaponDown(Vector2 pos)
        {
            _banhammerCursor.DORotate(AnimationSettings.BanhammerRotation, AnimationSettings.BanhammerSwingDuration).OnComplete(() =>
            {
                BanhammerWeaponHit(pos);
                AudioPlayer.Get.PlaySound(AudioClips.BanhammerAttack);
            });
        }

        private void BanhammerWeaponUp()
        {
            _banhammerCursor.DORotate(new Vector3(0, 0, 0), AnimationSettings.BanhammerSwingDuration);
        }

        /// <summary>
        /// The state is checked again because the swing can end after the game has left Playing. A
        /// unit is hit if its centre lies within range plus its larger side of the offset point;
        /// with range 50 and a 40x60 unit, that is 110. Each non-troll hit also adds frustration.
        /// </summary>
        private void BanhammerWeaponHit(Vector2 pos)
        {
            if (State != MinigameState.Playing) return;

            pos += AnimationSettings.BanhammerOffset;
            var circle = Instantiate(BanhammerCirclePrefab);
            var rt = (RectTransform) circle.transform;
            rt.SetParent(WeaponsContainer, false);
            rt.anchoredPosition = pos;
            var img = circle.GetComponent<Image>();
            img.DOFade(0, AnimationSettings.BanhammerFadeDuration).OnComplete(() => Destroy(circle));

            foreach (var unit in _units)
            {
                var unitSize = unit.RectTransform.sizeDelta;
                var unitPos = unit.RectTransform.anchoredPosition + unitSize / 2;
                var distance = Rules.Get.MinigameBanhammerRange + Mathf.Max(unitSize.x, unitSize.y);
                if ((unitPos - pos).sqrMagnitude > distance * distance) continue;
                var dmgTableRow = Rules.Get.GetMinigameDamageTableRow(unit.MinigameUnit.Psychotype);
                DamageUnit(unit, dmgTableRow.Banhammer, true);
                if (!unit.MinigameUnit.Psychotype.Equals("troll", StringComparison.OrdinalIgnoreCase))
                {
                    Frustration += Rules.Get.MinigameBanhammerFrustration;
                }
            }
        }

        /// <summary>
        /// Hits every unit whose rect contains the press point, edges included, with no range or
        /// animation. Each troll hit adds rage.
        /// </summary>
        private void TalkChatWeapon(Vector2 pos)
        {
            foreach (var unit in _units)
            {
                var unitPos = unit.RectTransform.anchoredPosition;
                var unitSize = unit.RectTransform.sizeDelta;
                if (pos.x < unitPos.x || pos.x > unitPos.x + unitSize.x) continue;
                if (pos.y < unitPos.y || pos.y > unitPos.y + unitSize.y) continue;
                var dmgTableRow = Rules.Get.GetMinigameDamageTableRow(unit.MinigameUnit.Psychotype);
                DamageUnit(unit, dmgTableRow.TalkChat, true);
                if (unit.MinigameUnit.Psychotype.Equals("troll", StringComparison.OrdinalIgnoreCase))
                {
                    Rage += Rules.Get.MinigameTalkToTrollsRage;
                }
            }
        }
        
        /// <summary>
        /// The ray object must exist before PlayGameRayHeatingDuration is reset, because that
        /// setter may recolour its image.
        /// </summary>
        private void StartPlayGameShooting(Vector2 pos)
        {
            if (_playGameWeaponShooting) return;
            var ray = Instantiate(PlayGameRayPrefab);
            _playGameRay = (RectTransform) ray.transform;
            _playGameRay.SetParent(WeaponsContainer, false);
            _playGameRay.anchoredPosition = pos;
            PlayGameRayHeatingDuration = 0;
            _playGameSoundLoopIndex = AudioPlayer.Get.PlaySoundLooped(AudioClips.PlayGameAttack);
            _playGameWeaponShooting = true;
        }

        /// <summary>
        /// The guard makes repeated calls harmless; the State setter, the WeaponType setter and a
        /// pointer release can all call this.
        /// </summary>
        private void StopPlayGameShooting()
        {
            if (!_playGameWeaponShooting) return;
            Destroy(_playGameRay.gameObject);
            _playGameRay = null;
            _playGameWeaponShooting = false;
            AudioPlayer.Get.StopSoundLoop(_playGameSoundLoopIndex);
        }

        /// <summary>
        /// The ray follows the mouse and heats up every frame, but deals damage only once per
        /// MinigamePlayGameDamageDelay. Its hit area is MinigamePlayGameWidth wide, centred on the
        /// ray, and extends upward by MinigamePlayGameHeight from it.
        /// </summary>
        private void UpdatePlayGameShooting()
        {
            if (_playGameDamageDelay > 0)
            {
                _playGameDamageDelay -= Time.deltaTime;
            }

            if (!_playGameWeaponShooting) return;
            _playGameRay.anchoredPosition = ScreenToFieldPos(Input.mousePosition);
            PlayGameRayHeatingDuration += Time.deltaTime;

            if (_playGameDamageDelay > 0) return;
            _playGameDamageDelay = Rules.Get.MinigamePlayGameDamageDelay;
            var rect = new Rect(new Vector2(_playGameRay.anchoredPosition.x - Rules.Get.MinigamePlayGameWidth / 2, _playGameRay.anchoredPosition.y),
                new Vector2(Rules.Get.MinigamePlayGameWidth, Rules.Get.MinigamePlayGameHeight));

            // The heat level indexes MinigamePlayGamePercents, so that list needs an entry for
            // every ray colour level. For example, a PlayGame value of 20 at a factor of 1.5 deals
            // (int)30, before the weapon modifier.
            var heatDmg = Rules.Get.MinigamePlayGamePercents[_playGameHeatLevel];
            foreach (var unit in _units)
            {
                var unitRect = new Rect(unit.RectTransform.anchoredPosition, unit.RectTransform.sizeDelta);
                if (rect.Overlaps(unitRect))
                {
                    var dmgTableRow = Rules.Get.GetMinigameDamageTableRow(unit.MinigameUnit.Psychotype);
                    DamageUnit(unit, (int)(dmgTableRow.PlayGame * heatDmg), true);
                }
            }
        }

        /// <summary>
        /// Pairs a callback with its remaining delay, which Update lowers each frame until it runs.
        /// </summary>
        private class DelayedAction
        {
            public DelayedAction(Action action, float delay)
            {
                Action = action;
                Delay = delay;
            }

            public Action Action { get; private set; }
            public float Delay { get; set; }
        }
    }
}
