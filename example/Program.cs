using System;
using System.Globalization;
using System.Linq;
using StreamGame.GameEvents;
using StreamGame.GameRules;
using StreamGame.Gui;
using StreamGame.Gui.GameEvents;
using StreamGame.Gui.Genres;
using StreamGame.Gui.Shop;
using StreamGame.Gui.StreamerRoom;
using StreamGame.Gui.StreamOffline;
using StreamGame.Gui.StreamSchedule;
using StreamGame.Gui.Technologies;
using StreamGame.Minigame;
using UnityEngine;
using Zenject;

namespace StreamGame.Example
{
	/// <summary>
	/// The start: does Unity's part on the stand-in in stubs/. It builds the scene's root
	/// objects, runs the installer and the injection, then runs frames at 60 a simulated second.
	/// </summary>
	public static class Program
	{
		public const float FrameLength = 1f / 60;

		public static int Main(string[] args)
		{
			var seconds = args.Length > 0 ? float.Parse(args[0], CultureInfo.InvariantCulture) : 10f;
			var controller = BuildScene();
			if (Rules.Get != null)
			{
				Console.WriteLine("Rules loaded: {0} events, {1} buffs, {2} items", Rules.Get.Events.Count(), Rules.Get.Buffs.Count(), Rules.Get.Items.Count());
			}

			for (var frame = 0; frame < seconds * 60 && !EngineLoop.QuitRequested; frame++)
			{
				EngineLoop.RunFrame(FrameLength);
			}

			return 0;
		}

		/// <summary>A blank UI object under the parent, holding a component of the type.</summary>
		private static Component BlankUiObject(Type type, string name, Transform parent)
		{
			var blank = new GameObject(name);
			EngineLoop.MarkBlank(blank);
			blank.AddComponent<RectTransform>();
			blank.transform.SetParent(parent, false);
			return blank.AddComponent(type);
		}

		/// <summary>
		/// The scene's root: GuiWindowStack (blank UI prefabs for the windows, with the lists of
		/// slots and prefabs the scene gives them), then GameController and GameInstaller; the
		/// composition root runs the installer and injects them in that order, so the stack is
		/// ready when the controller opens the first window.
		/// </summary>
		public static GameController BuildScene()
		{
			var prefabs = new GameObject("Prefabs");
			prefabs.SetActive(false);
			var windowTypes = typeof(GuiWindow).Assembly.GetTypes()
				.Where(type => typeof(GuiWindow).IsAssignableFrom(type) && !type.IsAbstract);

			T BlankChild<T>(Component parent, string name) where T : Component
			{
				return (T) BlankUiObject(typeof(T), name, parent.transform);
			}

			Component BlankPrefab(Type type)
			{
				return BlankUiObject(type, type.Name, prefabs.transform);
			}

			var root = new GameObject("Scene");
			var stack = root.AddComponent<GuiWindowStack>();
			var windows = windowTypes.Select(BlankPrefab).ToArray();
			stack.WindowPrefabs = windows.Select(window => window.gameObject).ToArray();
			// The event window's list of step windows: a blank one for each step type, with its choice row.
			windows.OfType<GameEventWindow>().Single().StepWindowPrefabs = Enum.GetValues<StepType>().Select(stepType =>
			{
				var step = (StepWindow) BlankPrefab(typeof(StepWindow));
				step.StepType = stepType;
				step.ChoiceRowsPrefab = BlankPrefab(typeof(ChoiceRow)).gameObject;
				return step.gameObject;
			}).ToArray();
			// The minigame's moderator slots: one at each position.
			var minigame = windows.OfType<MinigameWindow>().Single();
			minigame.ModeratorSlots = Enum.GetValues<ModeratorSlotPosition>().Select(position =>
			{
				var slot = BlankChild<MinigameModeratorSlot>(minigame, "ModeratorSlot" + position);
				slot.Position = position;
				return slot;
			}).ToArray();
			// The technology window's five slots, and its item.
			var technologies = windows.OfType<TechnologiesWindow>().Single();
			technologies.TechnologySlots = Enumerable.Range(0, 5)
				.Select(index => BlankChild<TechnologySlot>(technologies, "TechnologySlot" + index)).ToArray();
			technologies.TechnologyItemPrefab = BlankPrefab(typeof(TechnologyItem)).gameObject;
			// The schedule window's first page, the stream settings, and its calendar's day slot,
			// which shows up to three genre icons.
			var schedule = windows.OfType<StreamScheduleWindow>().Single();
			var settingsPage = schedule.StreamSettings.AddComponent<ScheduleStreamSettings>();
			var daySlot = (ScheduleSlot) BlankPrefab(typeof(ScheduleSlot));
			daySlot.MaxIcons = 3;
			schedule.Calendar.ScheduleSlotPrefab = daySlot.gameObject;
			// The genres window's resolution toggle; the settings' weight sliders run to 100.
			var genresWindow = windows.OfType<GenresWindow>().Single();
			genresWindow.ResolutionTogglePrefab = BlankPrefab(typeof(ResolutionToggle)).gameObject;
			foreach (var slider in new[] { settingsPage.GameAttentionSlider, settingsPage.ReadChatAttentionSlider, settingsPage.CommentaryAttentionSlider,
				genresWindow.GameVisualSlider, genresWindow.ChatVisualSlider, genresWindow.WebcamVisualSlider })
			{
				slider.maxValue = 100f;
			}
			// The shop's tab, with its item.
			var shopTab = (ShopTab) BlankPrefab(typeof(ShopTab));
			shopTab.ShopItemPrefab = BlankPrefab(typeof(ShopItem)).gameObject;
			windows.OfType<ShopWindow>().Single().ShopTabPrefab = shopTab.gameObject;
			// The room's offline screens: a blank one of each kind.
			windows.OfType<StreamerRoomScreen>().Single().StreamOfflinePrefabs = typeof(IStreamOffline).Assembly.GetTypes()
				.Where(type => typeof(IStreamOffline).IsAssignableFrom(type) && !type.IsInterface)
				.Select(type => BlankPrefab(type).gameObject).ToArray();
			stack.Opened += window => Console.WriteLine("Window opened: " + window.GetType().Name);

			var controller = root.AddComponent<GameController>();
			// The stand-in fills the unset reference with a blank stack; the scene's is this one.
			UnityEngine.Object.Destroy(controller.Windows.gameObject);
			controller.Windows = stack;
			root.AddComponent<GameInstaller>();
			root.AddComponent<SceneCompositionRoot>().Run();
			return controller;
		}
	}
}
