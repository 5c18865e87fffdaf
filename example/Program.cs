using System;
using System.Globalization;
using System.Linq;
using StreamGame.Base;
using StreamGame.GameEvents;
using StreamGame.GameRules;
using StreamGame.Gui;
using StreamGame.Gui.Followers;
using StreamGame.Gui.GameEvents;
using StreamGame.Gui.Genres;
using StreamGame.Gui.Inventory;
using StreamGame.Gui.MainMenu;
using StreamGame.Gui.Options;
using StreamGame.Gui.Shop;
using StreamGame.Gui.StreamerCreation;
using StreamGame.Gui.StreamerInfo;
using StreamGame.Gui.StreamerRoom;
using StreamGame.Gui.StreamerRoom.Room;
using StreamGame.Gui.StreamerRoom.StreamerActions;
using StreamGame.Gui.StreamOffline;
using StreamGame.Gui.StreamSchedule;
using StreamGame.Gui.StreamStats;
using StreamGame.Gui.Technologies;
using StreamGame.Gui.Util.Tooltips;
using StreamGame.Items;
using StreamGame.Minigame;
using UnityEngine;
using UnityEngine.UI;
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
			BuildScene();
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

		/// <summary>A blank object under the parent, holding a component of the type; a UI object unless told not.</summary>
		private static Component BlankObject(Type type, string name, Transform parent, bool ui = true)
		{
			var blank = new GameObject(name);
			EngineLoop.MarkBlank(blank);
			if (ui)
			{
				blank.AddComponent<RectTransform>();
			}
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
				return (T) BlankObject(typeof(T), name, parent.transform);
			}

			Component BlankPrefab(Type type)
			{
				return BlankObject(type, type.Name, prefabs.transform);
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
			// The settings' three sets of toggles, and the minigame's weapon toggles under the box it hides until the fight: each set is a group.
			var weapons = new[] { minigame.BanhammerToggle, minigame.TalkChatToggle, minigame.PlayGameToggle };
			foreach (var weapon in weapons)
			{
				weapon.transform.SetParent(minigame.WeaponToggles.transform, false);
			}
			foreach (var toggles in new[] {
				new[] { settingsPage.IgnoreReactionToggle, settingsPage.StandardReactionToggle, settingsPage.EmotionalReactionToggle },
				new[] { settingsPage.TrollViewersCommunicationToggle, settingsPage.NeutralViewersCommunicationToggle, settingsPage.SeriousViewersCommunicationToggle },
				new[] { settingsPage.DisabledAddsToggle, settingsPage.RareAddsToggle, settingsPage.CommonAddsToggle }, weapons })
			{
				var group = BlankChild<ToggleGroup>(toggles[0].transform.parent, "ToggleGroup");
				foreach (var toggle in toggles)
				{
					toggle.group = group;
				}
			}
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
			var roomScreen = windows.OfType<StreamerRoomScreen>().Single();
			roomScreen.StreamOfflinePrefabs = typeof(IStreamOffline).Assembly.GetTypes()
				.Where(type => typeof(IStreamOffline).IsAssignableFrom(type) && !type.IsInterface)
				.Select(type => BlankPrefab(type).gameObject).ToArray();
			// The streamer's figure: one that follows the streamer, and a portrait that its holder fills in.
			var appearance = BlankPrefab(typeof(StreamerAppearance)).gameObject;
			appearance.AddComponent<StreamerAppearanceUpdater>();
			var portrait = (StreamerAppearance) BlankPrefab(typeof(StreamerAppearance));
			portrait.Portrait = true;
			var saveSlot = (SavedGameSlot) BlankPrefab(typeof(SavedGameSlot));
			saveSlot.StreamerAppearancePrefab = portrait.gameObject;
			windows.OfType<SaveLoadWindow>().Single().SavedGameSlotPrefab = saveSlot.gameObject;
			windows.OfType<GameOverScreen>().Single().StreamerAppearancePrefab = appearance;
			// The followers window's tabs: follower rows and the chart's colour per psychotype; the top's rows.
			var followersWindow = windows.OfType<FollowersWindow>().Single();
			var followersTab = (FollowersTab) BlankPrefab(typeof(FollowersTab));
			followersTab.FollowerRowPrefab = BlankPrefab(typeof(FollowersRow)).gameObject;
			followersTab.FollowersChart.Colors = new Color[Enum.GetValues<Psychotype>().Length];
			followersWindow.FollowersTabPrefab = followersTab.gameObject;
			var topTab = (StreamerTopTab) BlankPrefab(typeof(StreamerTopTab));
			var topRow = (StreamerTopRow) BlankPrefab(typeof(StreamerTopRow));
			topRow.StreamerAppearancePrefab = portrait.gameObject;
			topTab.StreamerTopRowPrefab = topRow.gameObject;
			followersWindow.StreamerTopTabPrefab = topTab.gameObject;
			// The genres window's row; the minigame's field, and a ray colour per heat level (the rules' six).
			genresWindow.GenreRowPrefab = BlankPrefab(typeof(GenreRow)).gameObject;
			minigame.MinigameField.gameObject.AddComponent<MinigameField>();
			minigame.AnimationSettings.PlayGameRayColors = new Color[6];
			// The week's stats' day slot: its background and marks hidden until the day's action and result.
			var statsSlot = (StatsScheduleSlot) BlankPrefab(typeof(StatsScheduleSlot));
			statsSlot.Bg.enabled = false;
			statsSlot.SuccessImage.SetActive(false);
			statsSlot.FailureImage.SetActive(false);
			windows.OfType<StreamStatsWindow>().Single().StatsScheduleSlotPrefab = statsSlot.gameObject;
			// The room's HUD: a speed toggle for each speed, its panels and bars, the buff list with its item.
			foreach (var speed in Enum.GetValues<GameSpeed>())
			{
				BlankChild<GameSpeedToggle>(roomScreen, "GameSpeed" + speed).GameSpeed = speed;
			}
			foreach (var hud in new[] { typeof(TopRightPanel), typeof(RageMeter), typeof(ExperienceProgressBar), typeof(AddTechnologyPointsButton), typeof(StreamerActionIndicator) })
			{
				BlankObject(hud, hud.Name, roomScreen.transform);
			}
			var buffList = BlankChild<BuffList>(roomScreen, "BuffList");
			buffList.Columns = 4;
			buffList.BuffListItemPrefab = BlankPrefab(typeof(BuffListItem)).gameObject;
			// The room: curtains, ventilator, a feature for each feature, an item for each slot, streamer, window, monitor.
			roomScreen.RoomPrefab = new GameObject("Room");
			EngineLoop.MarkBlank(roomScreen.RoomPrefab);
			roomScreen.RoomPrefab.transform.SetParent(prefabs.transform, false);
			Component RoomObject(Type type, string name) => BlankObject(type, name, roomScreen.RoomPrefab.transform, false);
			((Curtains) RoomObject(typeof(Curtains), "Curtains")).FadeDuration = 0.5f;
			foreach (var type in new[] { typeof(Ventilator), typeof(RoomStreamer), typeof(RoomWindow), typeof(MonitorScreen) })
			{
				RoomObject(type, type.Name);
			}
			foreach (var feature in Enum.GetValues<StreamerRoomFeature>())
			{
				((RoomFeature) RoomObject(typeof(RoomFeature), feature.ToString())).Feature = feature;
			}
			foreach (var slot in Enum.GetValues<EquipmentSlotType>())
			{
				((RoomItem) RoomObject(typeof(RoomItem), slot.ToString())).Slot = slot;
			}
			// The inventory's figure, its equipment slots, one of each type, its sell slot and bag area; the scene's tooltip canvas.
			var inventory = windows.OfType<InventoryWindow>().Single();
			inventory.StreamerAppearancePrefab = appearance;
			foreach (var slotType in Enum.GetValues<EquipmentSlotType>())
			{
				// Its default-item mark and item images hidden until an item is set.
				var equipmentSlot = BlankChild<EquipmentSlot>(inventory, "EquipmentSlot" + slotType);
				equipmentSlot.Slot = slotType;
				equipmentSlot.DefaultItemIcon.enabled = equipmentSlot.ItemIcon.enabled = equipmentSlot.Flag.enabled = false;
			}
			BlankChild<SellSlot>(inventory, "SellSlot");
			BlankChild<InventoryScrollView>(inventory, "InventoryScrollView");
			BlankObject(typeof(TooltipCanvas), "TooltipCanvas", null);
			// The creation screen's figure, rows, points left and colour pickers; the info window's tabs.
			var creation = windows.OfType<StreamerCreationScreen>().Single();
			creation.StreamerAppearancePrefab = appearance;
			var statSkillRow = BlankPrefab(typeof(StatSkillRow)).gameObject;
			var selector = BlankChild<StatSkillPerkSelector>(creation, "StatSkillPerkSelector");
			selector.gameObject.SetActive(false);
			selector.StatSkillRowPrefab = statSkillRow;
			selector.StreamerCreationPerkRowPrefab = BlankPrefab(typeof(StreamerCreationPerkRow)).gameObject;
			// The perks' group lets the chosen perk be switched off again.
			BlankChild<ToggleGroup>(selector, "PerksToggleGroup").allowSwitchOff = true;
			foreach (var pointsType in Enum.GetValues<PointsType>())
			{
				BlankChild<PointsRow>(selector, "PointsRow" + pointsType).PointsType = pointsType;
			}
			var colorToggle = BlankPrefab(typeof(Toggle)).gameObject;
			colorToggle.AddComponent<Image>();
			var appearanceSelector = BlankChild<AppearanceSelector>(creation, "AppearanceSelector");
			foreach (var colorType in Enum.GetValues<AppearanceColorType>())
			{
				var picker = BlankChild<AppearanceColorPicker>(appearanceSelector, "ColorPicker" + colorType);
				picker.ColorType = colorType;
				picker.ColorToggleTemplate = colorToggle;
			}
			var infoWindow = windows.OfType<StreamerInfoWindow>().Single();
			var infoTab = (StreamerInfoTab) BlankPrefab(typeof(StreamerInfoTab));
			var perkSelector = (PerkSelector) BlankPrefab(typeof(PerkSelector));
			perkSelector.PerkSelectorRowPrefab = BlankPrefab(typeof(PerkRow)).gameObject;
			var addedPerkRow = (PerkRow) BlankPrefab(typeof(PerkRow));
			addedPerkRow.SelectPerkToggle = null;
			infoTab.StreamerInfoWindowPerkRowPrefab = addedPerkRow.gameObject;
			perkSelector.gameObject.AddComponent<CanvasGroup>().ignoreParentGroups = true;
			infoTab.PerkSelectorPrefab = perkSelector.gameObject;
			infoTab.StatSkillRowPrefab = statSkillRow;
			infoWindow.StreamerInfoTabPrefab = infoTab.gameObject;
			var actionsTab = (StreamerActionsTab) BlankPrefab(typeof(StreamerActionsTab));
			actionsTab.StreamerActionsTabItemPrefab = BlankPrefab(typeof(StreamerActionsTabItem)).gameObject;
			infoWindow.StreamerActionsTabPrefab = actionsTab.gameObject;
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
