/*
 * Unity component that starts the app, owns the current Game and handles saving and loading.
 * OnCreate runs once after injection to set up subsystems and load rules. Update drives the game
 * timer each frame, and the timer's last frame of each day triggers autosaves. Saves are JSON
 * files in the persistent data folder, written through a .tmp file with a .bak copy of the
 * previous save.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using StreamGame.Audio;
using StreamGame.Gui;
using StreamGame.Gui.MainMenu;
using StreamGame.Gui.StreamerCreation;
using StreamGame.Gui.StreamerRoom;
using StreamGame.GameRules;
using StreamGame.Localization;
using StreamGame.Serialization;
using StreamGame.Serialization.Json;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Assertions;
using Zenject;

namespace StreamGame
{
	public class GameController : MonoBehaviour
	{
		private Game _currentGame;

		/// <summary>
		/// The setter moves the autosave and game-over subscriptions from the old game to the new
		/// one, so a discarded game no longer calls back here.
		/// </summary>
		public Game CurrentGame
		{
			get { return _currentGame; }
			set
			{
				if (_currentGame != null)
				{
					_currentGame.GameTimer.LastFrameOfDay -= DoAutosave;
					_currentGame.Over -= OnGameOver;
				}

				_currentGame = value;

				if (_currentGame != null)
				{
					_currentGame.GameTimer.LastFrameOfDay += DoAutosave;
					_currentGame.Over += OnGameOver;
				}
			}
		}

		public GuiWindowStack Windows;

		/// <summary>
		/// Called by Zenject after injection; any exception is logged and the rest of the startup,
		/// including the disclaimer screen, is skipped.
		/// </summary>
		[PostInject]
		private void OnCreate()
		{
			try
			{
				// Runs only on the first launch: it switches to fullscreen at the display's
				// current resolution and records that this was done.
				if (!PlayerPrefs.HasKey("first_run"))
				{
					PlayerPrefs.SetInt("first_run", 1);
					Screen.SetResolution(Screen.currentResolution.width, Screen.currentResolution.height, true);
					PlayerPrefs.Save();
				}

				QualitySettings.vSyncCount = 1;

				DOTween.Init();

				Assert.raiseExceptions = true;
				LocalizationManager.Initialize();
				AudioPlayer.Initialize(gameObject);
				GameOptions.Load();

				// The rules context is set only on the separate settings instance below, not on
				// these global defaults.
				JsonConvert.DefaultSettings = JsonSerializerSettingsCreator.CreateSettings;

				var settings = JsonSerializerSettingsCreator.CreateSettings();
				// The factory gets a lambda rather than the game itself, since no game exists yet
				// and the current one changes later.
				var factory = new ScriptFactory(() => CurrentGame);
				settings.Context = new StreamingContext(StreamingContextStates.Other,
					new RulesSerializationContext(factory));

				var rulesAsset = Resources.Load<TextAsset>("_generated_rules");
				if (rulesAsset == null)
				{
					throw new Exception("Failed to load rules.");
				}

				// Rules must load before the playlist below, which reads Rules.Get.
				Rules.Initialize(rulesAsset, settings);

				Achievements.AchievementsManager.Initialize();
				AudioPlayer.Get.SetPlaylist(Rules.Get.Playlist);

				Windows.Open<DisclaimerScreen>(false);

			}
			catch (Exception e)
			{
				Debug.LogError(e);
			}
		}

		public void NewGame()
		{
			if (CurrentGame != null)
			{
				FinishGame();
			}

			// A new game starts from the empty state, and Start runs later from StartNewGame after
			// the streamer creation screen.
			CurrentGame = new Game();

			Windows.CloseAll();
			Windows.Open<StreamerCreationScreen>(false);
		}

		public void StartNewGame()
		{
			CurrentGame.Start();
			StartCoroutine(Windows.TransitionToWindow<StreamerRoomScreen>());
		}

		public void FinishGame()
		{
			CurrentGame = null;
			GC.Collect();
		}

		public IList<SavedGameFile> GetSavedGames()
		{
			try
			{
				// Each .sav is loaded with a .bak fallback and unreadable ones are dropped.
				// Autosaves come first because null compares lowest for the nullable type, and
				// newer files come first within each group.
				return Directory.GetFiles(Application.persistentDataPath, "*.sav")
					.Select(path => LoadSavedGameFile(Path.GetFileNameWithoutExtension(path)))
					.Where(savedFile => savedFile != null)
					.OrderByDescending(savedFile => savedFile.AutosaveType)
					.ThenByDescending(savedFile => savedFile.CreationTime)
					.ToList();
			}
			catch (Exception e)
			{
				Debug.LogWarning("Failed to get list of saved games: " + e);
				return new List<SavedGameFile>();
			}
		}

		public SavedGameFile GetDailyAutosave()
		{
			return LoadSavedGameFile("autosave_daily");
		}

		public bool LoadGame(SavedGameFile file)
		{
			try
			{
				if (CurrentGame != null)
				{
					FinishGame();
				}

				// Loaded games skip Start, and Game's constructor applies the saved equipment and
				// buff modifiers instead.
				var state = file.Content.GetState();
				CurrentGame = new Game(state);

				StartCoroutine(Windows.TransitionToWindow<StreamerRoomScreen>());
				
				return true;
			}
			catch (Exception e)
			{
				Debug.LogWarning("Failed to load game: " + e);
				return false;
			}
		}

		public bool DeleteGame(SavedGameFile file)
		{
			try
			{
				File.Delete(file.FullFileName);

				// Also removes the .tmp and .bak files that SaveGameInternal leaves under the same
				// name.
				var fileNameWithoutExtension = Path.GetFileNameWithoutExtension(file.FileName);
				var path = Path.Combine(Application.persistentDataPath, fileNameWithoutExtension);
				if (File.Exists(path + ".tmp"))
				{
					File.Delete(path + ".tmp");
				}

				if (File.Exists(path + ".bak"))
				{
					File.Delete(path + ".bak");
				}

				return true;
			}
			catch (Exception e)
			{
				Debug.LogWarning("Failed to delete game: " + e);
				return false;
			}
		}

		public SavedGameFile SaveGame(string saveName)
		{
			var content = new SavedGameFileContent(CurrentGame, saveName);
			// Invalid file name characters become underscores, so a save named a/b is stored as
			// save_a_b, with a (1), (2) suffix if that name is taken.
			var fileNameWithoutExtension = "save_" + string.Join("_", saveName.Split(Path.GetInvalidFileNameChars()));
			return SaveGameInternal(content, GetIncrementedSaveFilename(fileNameWithoutExtension), null);
		}

		public SavedGameFile SaveGame(SavedGameFile toOverwrite)
		{
			var content = new SavedGameFileContent(CurrentGame, toOverwrite.Content.SaveName);
			var fileName = Path.GetFileNameWithoutExtension(toOverwrite.FileName);
			return SaveGameInternal(content, fileName, toOverwrite.AutosaveType);
		}

		private void DoAutosave()
		{
			if (!Rules.Get.AutosaveEnabled)
			{
				return;
			}

			var content = new SavedGameFileContent(CurrentGame, string.Empty);
			DoAutosaveInternal(content, AutosaveType.Daily);

			// The same content goes to the daily slot every day, to the weekly slot on Sundays and
			// to the monthly slot on the first of the month.
			if (CurrentGame.GameTimer.Date.DayOfWeek == DayOfWeek.Sunday)
			{
				DoAutosaveInternal(content, AutosaveType.Weekly);
			}

			if (CurrentGame.GameTimer.Date.Day == 1)
			{
				DoAutosaveInternal(content, AutosaveType.Monthly);
			}
		}

		private void DoAutosaveInternal(SavedGameFileContent content, AutosaveType autosaveType)
		{
			// Yields autosave_daily, autosave_weekly or autosave_monthly, the names
			// LoadSavedGameFile maps back to an autosave type.
			var fileNameWithoutExtension = "autosave_" + autosaveType.ToString().ToLower();
			SaveGameInternal(content, fileNameWithoutExtension, autosaveType);
		}

		private string GetIncrementedSaveFilename(string fileNameWithoutExtension)
		{
			var newFileNameWithoutExtension = fileNameWithoutExtension;
			var increment = 0;

			// With save_x.sav and save_x(1).sav present, the result is save_x(2).
			while (File.Exists(Path.Combine(Application.persistentDataPath, newFileNameWithoutExtension + ".sav")))
			{
				increment++;
				newFileNameWithoutExtension = fileNameWithoutExtension + "(" + increment + ")";
			}

			return newFileNameWithoutExtension;
		}

		private SavedGameFile SaveGameInternal(SavedGameFileContent content, string fileNameWithoutExtension, AutosaveType? autosaveType)
		{
			try
			{
				var path = Path.Combine(Application.persistentDataPath, fileNameWithoutExtension);
				var serialized = JsonConvert.SerializeObject(content);
				var newPath = path + ".tmp";
				var finalPath = path + ".sav";

				// The new data goes to .tmp first, the old .sav then becomes .bak, and only then
				// does .tmp take the .sav name, so a previous save stays on disk until the new one
				// is fully written.
				if (File.Exists(newPath))
				{
					File.Delete(newPath);
				}

				File.WriteAllText(newPath, serialized);

				if (File.Exists(path + ".bak"))
				{
					File.Delete(path + ".bak");
				}

				if (File.Exists(finalPath))
				{
					File.Move(finalPath, path + ".bak");
				}

				File.Move(newPath, finalPath);

				return new SavedGameFile(content, new FileInfo(finalPath), autosaveType);
			}
			catch (Exception e)
			{
				// Failure returns null rather than throwing, so callers must check the result.
				Debug.LogWarning("Failed to save game: " + e);
				return null;
			}
		}

		private SavedGameFile LoadSavedGameFile(string fileNameWithoutExtension)
		{
			var path = Path.Combine(Application.persistentDataPath, fileNameWithoutExtension);
			AutosaveType? autosaveType = null;
			if (fileNameWithoutExtension == "autosave_daily")
			{
				autosaveType = AutosaveType.Daily;
			}
			if (fileNameWithoutExtension == "autosave_weekly")
			{
				autosaveType = AutosaveType.Weekly;
			}
			if (fileNameWithoutExtension == "autosave_monthly")
			{
				autosaveType = AutosaveType.Monthly;
			}

			// If the .sav is missing, unreadable or fails its checksum, the .bak from the previous
			// save is tried.
			return LoadSavedGameFileInternal(path + ".sav", autosaveType) ?? LoadSavedGameFileInternal(path + ".bak", autosaveType);
		}

		private SavedGameFile LoadSavedGameFileInternal(string fullPath, AutosaveType? autosaveType)
		{
			try
			{
				var content = File.ReadAllText(fullPath);
				var child = JsonConvert.DeserializeObject<SavedGameFileContent>(content);
				return child.IsChecksumValid() ? new SavedGameFile(child, new FileInfo(fullPath), autosaveType) : null;
			}
			catch (Exception e)
			{
				Debug.LogWarning("Failed to load saved game file: " + e);
				return null;
			}
		}

		private void Update()
		{
			if (CurrentGame != null)
			{
				CurrentGame.GameTimer.Update(Time.deltaTime);
			}
		}

		private void OnGameOver(string reasonId, GameOverReasonType reasonType)
		{
			Windows.CloseAll();
			var window = Windows.Open<GameOverScreen>(false);
			window.SetReason(reasonId, reasonType);
		}
	}
}
