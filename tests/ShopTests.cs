/*
 * Drives a started game through its shop and inventory windows as a player would, clicking buy
 * buttons and dragging items between bag, equipment and sell slots, then checks cash, slots and
 * bag counts after each step. Helpers at the end start the game once the main menu is up, fire an
 * event's first choice directly, and find windows and slots by component search. Item modifiers
 * are set by reflection on the item objects Rules.Get returns, so the stat tests compare totals
 * read before and after each equip.
 */
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using StreamGame.Base;
using StreamGame.GameRules;
using StreamGame.Gui;
using StreamGame.Gui.Inventory;
using StreamGame.Gui.Shop;
using StreamGame.Gui.Util.Tabs;
using StreamGame.Items;
using StreamGame.Modifiers;
using StreamGame.Util;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace StreamGame.Tests
{
	public class ShopTests
	{
		[Fact]
		public void ShopSellsAtDiscountAndItemsAreEquippedUnequippedAndSold()
		{
			using var game = new TestGame();
			var started = StartGame(game);
			var inventory = started.Inventory;
			var streamer = started.Streamer;

			// Before any event the shop holds only what a new game starts with: keyboard_2 for
			// sale, keyboard_1 equipped and no webcam at all.
			Assert.Equal(new[] { "keyboard_2" }, ShopIds(inventory, EquipmentSlotType.Keyboard));
			Assert.Equal(new[] { "webcam_1" }, ShopIds(inventory, EquipmentSlotType.Webcam));
			Assert.Equal("keyboard_1", inventory.GetItemInSlot(EquipmentSlotType.Keyboard).Item.Id);
			Assert.Null(inventory.GetItemInSlot(EquipmentSlotType.Webcam));
			RunEventChoice("shop_newitems_2012");
			Assert.Equal(new[] { "keyboard_2", "keyboard_3" }, ShopIds(inventory, EquipmentSlotType.Keyboard));
			Assert.Equal(new[] { "mouse_2", "mouse_3" }, ShopIds(inventory, EquipmentSlotType.Mouse));

			// Black Friday takes 30% off: keyboard_3 costs 105 instead of 150.
			streamer.AddCash(1000);
			RunEventChoice("discount_black_friday_2012");
			Assert.Equal(105, streamer.GetPriceWithDiscount(Rules.Get.GetItem("keyboard_3").Price));
			// Bought with the buy buttons of the shop the room's button opens.
			game.RoomPanel.ShopButton.onClick.Invoke();
			var shop = (ShopWindow) game.TopWindow;
			var items = shop.GetComponentsInChildren<ShopItem>(true);
			// The true argument counts inactive children too, so every shop entry of every slot
			// must have a ShopItem, not just those on the open tab.
			Assert.Equal(EnumHelper<EquipmentSlotType>.All.Sum(slot => inventory.GetShopitemsBySlot(slot).Count()), items.Length);
			items.Single(item => item.Item.Id == "keyboard_3").BuyButton.onClick.Invoke();
			items.Single(item => item.Item.Id == "webcam_1").BuyButton.onClick.Invoke();
			shop.CloseButton.onClick.Invoke();
			// 1000 - 105 - 35 = 860: keyboard_3 at its discounted price, webcam_1 at full price.
			Assert.Equal(1000f - 105 - 35, streamer.Cash);
			Assert.Equal(2, inventory.InventoryCount);

			// Equipped, unequipped and sold by dragging between the slots of the inventory window.
			var window = OpenInventory(game);
			// Bag looks the slots up again on each call, so it sees the bag as it is after the
			// previous drag.
			InventorySlot Bag(int index) => window.InventorySlotsContainer.GetComponentsInChildren<InventorySlot>()[index];
			TestGame.Drag(Bag(0), Slot(window, EquipmentSlotType.Keyboard));
			// Both drags take index 0: once keyboard_3 has left the bag, webcam_1 is first.
			TestGame.Drag(Bag(0), Slot(window, EquipmentSlotType.Webcam));
			Assert.Equal("keyboard_3", inventory.GetItemInSlot(EquipmentSlotType.Keyboard).Item.Id);
			Assert.Equal("webcam_1", inventory.GetItemInSlot(EquipmentSlotType.Webcam).Item.Id);
			Assert.Equal(0, inventory.InventoryCount);

			// Unequipping puts the item back in the bag and the default item back in the slot.
			TestGame.Drag(Slot(window, EquipmentSlotType.Keyboard), window.GetComponentInChildren<InventoryScrollView>());
			Assert.Equal("keyboard_1", inventory.GetItemInSlot(EquipmentSlotType.Keyboard).Item.Id);
			Assert.Equal("keyboard_3", inventory.GetItemAt(0).Item.Id);

			// Sold for the sell price, from the bag or straight off the slot, once the box is answered.
			foreach (var from in new ItemSlot[] { Bag(0), Slot(window, EquipmentSlotType.Webcam) })
			{
				TestGame.Drag(from, window.GetComponentInChildren<SellSlot>());
				((MessageBox) game.TopWindow).ButtonsContainer.GetComponentInChildren<Button>().onClick.Invoke();
			}
			// 860 + 75 + 25 = 960: keyboard_3 sells for 75 and webcam_1 for 25.
			Assert.Equal(1000f - 105 - 35 + 75 + 25, streamer.Cash);
			Assert.Equal(0, inventory.InventoryCount);
			// The webcam slot has no default item, so selling webcam_1 leaves it empty.
			Assert.Null(inventory.GetItemInSlot(EquipmentSlotType.Webcam));
			Assert.False(inventory.HasItem("keyboard_3"));
		}

		[Fact]
		public void EquippedItemModifiersApplyWhileEquippedAndComeOffAfter()
		{
			using var game = new TestGame();
			var started = StartGame(game);
			// The rules give no item a modifier, since nothing in the code tells one; this game's
			// webcam_1 gets one, read as the rules read theirs.
			var modifiers = JsonConvert.DeserializeObject<IList<IModifier>>("[{\"type\": \"stat\", \"stat\": \"Appearance\", \"value\": 2}]");
			// The property is set through reflection on the object Rules.Get hands out, so later
			// lookups of webcam_1 see the modifier too.
			typeof(Item).GetProperty(nameof(Item.Modifiers)).SetValue(Rules.Get.GetItem("webcam_1"), modifiers);
			var appearance = started.Streamer.GetStat(Stat.Appearance);
			var before = appearance.Total;

			started.Streamer.AddCash(100);
			started.Streamer.BuyItem(Rules.Get.GetItem("webcam_1"));
			var window = OpenInventory(game);
			// The bag holds only the webcam just bought, so the first InventorySlot is its slot.
			TestGame.Drag(window.GetComponentInChildren<InventorySlot>(), Slot(window, EquipmentSlotType.Webcam));
			Assert.Equal(before + 2, appearance.Total);

			TestGame.Drag(Slot(window, EquipmentSlotType.Webcam), window.GetComponentInChildren<InventoryScrollView>());
			Assert.Equal(before, appearance.Total);

			// A default item's modifier comes off when another item takes its slot, and is on
			// while the default is back.
			var defaultModifiers = JsonConvert.DeserializeObject<IList<IModifier>>("[{\"type\": \"stat\", \"stat\": \"Voice\", \"value\": 1}]");
			typeof(Item).GetProperty(nameof(Item.Modifiers)).SetValue(Rules.Get.GetItem("keyboard_1"), defaultModifiers);
			var voice = started.Streamer.GetStat(Stat.Voice);
			// voiceBefore lacks keyboard_1's +1, since the modifier was set after keyboard_1 was
			// already equipped; equipping keyboard_2 therefore leaves Voice unchanged, and
			// unequipping it brings keyboard_1 back with the +1.
			var voiceBefore = voice.Total;
			started.Streamer.BuyItem(Rules.Get.GetItem("keyboard_2"));
			// Found by item id because webcam_1 is back in the bag as well.
			InventorySlot Keyboard() => window.GetComponentsInChildren<InventorySlot>().Single(slot => slot.ItemInstance.Item.Id == "keyboard_2");
			TestGame.Drag(Keyboard(), Slot(window, EquipmentSlotType.Keyboard));
			Assert.Equal(voiceBefore, voice.Total);
			TestGame.Drag(Slot(window, EquipmentSlotType.Keyboard), window.GetComponentInChildren<InventoryScrollView>());
			Assert.Equal(voiceBefore + 1, voice.Total);
			TestGame.Drag(Keyboard(), Slot(window, EquipmentSlotType.Keyboard));
			Assert.Equal(voiceBefore, voice.Total);
		}

		[Fact]
		public void TabHeaderOpensItsTabUnlessAGroupAboveWasNotInteractableAtItsStart()
		{
			using var game = new TestGame();
			StartGame(game);
			// Lists each ShopTab's activeSelf in hierarchy order, inactive tabs included, so index
			// 0 and 1 are the first two tabs.
			bool[] OpenTabs(ShopWindow shop) => shop.GetComponentsInChildren<ShopTab>(true).Select(tab => tab.gameObject.activeSelf).ToArray();
			TabHeader Header(ShopWindow shop, int index) => shop.GetComponentsInChildren<TabHeader>(true).Single(header => header.Index == index);

			game.RoomPanel.ShopButton.onClick.Invoke();
			var shop = (ShopWindow) game.TopWindow;
			// The short run lets the window's tab headers start before the press.
			game.Run(0.1f);
			TestGame.PointerDown(Header(shop, 1));
			Assert.Equal(new[] { false, true }, OpenTabs(shop).Take(2));
			shop.CloseButton.onClick.Invoke();

			game.RoomPanel.ShopButton.onClick.Invoke();
			shop = (ShopWindow) game.TopWindow;
			// Made non-interactable before the run, so the header sees it at its start and ignores
			// the press; the first tab stays open.
			shop.GetComponent<CanvasGroup>().interactable = false;
			game.Run(0.1f);
			TestGame.PointerDown(Header(shop, 1));
			Assert.Equal(new[] { true, false }, OpenTabs(shop).Take(2));
		}

		[Fact]
		public void InventoryIgnoresUnknownAndMissingItemsAndKeepsDefaults()
		{
			using var game = new TestGame();
			var inventory = StartGame(game).Inventory;
			var added = new List<string>();
			inventory.ItemAddedToShop += item => added.Add(item.Id);

			// keyboard_99 is unknown to the rules and only logs a warning; keyboard_2 is already
			// in the shop and raises no event; only keyboard_4 is added.
			inventory.AddItemToShop("keyboard_99");
			inventory.AddItemToShop("keyboard_2");
			inventory.AddItemToShop("keyboard_4");
			Assert.Equal(new[] { "keyboard_4" }, added);
			Assert.Contains(game.Warnings, warning => warning.Contains("keyboard_99"));

			// Nothing to unequip, nothing in the bag to equip, a default item not removable by id.
			inventory.UnequipItem(EquipmentSlotType.Microphone);
			// pc_3 is not in the bag, so there is nothing to equip.
			inventory.EquipItem("pc_3", false);
			// pc_1 is the equipped default, which removal by id leaves in place.
			inventory.RemoveItem("pc_1");
			Assert.Null(inventory.GetItemInSlot(EquipmentSlotType.Microphone));
			Assert.Equal("pc_1", inventory.GetItemInSlot(EquipmentSlotType.PC).Item.Id);
			Assert.True(inventory.GetItemInSlot(EquipmentSlotType.PC).IsDefault);
			Assert.Equal(0, inventory.InventoryCount);
		}

		/// <summary>
		/// Makes the first choice of the event's first step, as the event window's button does.
		/// </summary>
		private static void RunEventChoice(string eventId)
		{
			// Calls the script directly, so the event needs no window or scheduled start.
			Rules.Get.GetGameEvent(eventId).Script.OnChoiceMade("step_1", 0);
		}

		private static string[] ShopIds(StreamerInventory inventory, EquipmentSlotType slot)
		{
			return inventory.GetShopitemsBySlot(slot).Select(item => item.Id).ToArray();
		}

		/// <summary>The inventory window, opened with the room's button.</summary>
		private static InventoryWindow OpenInventory(TestGame game)
		{
			game.RoomPanel.InventoryButton.onClick.Invoke();
			return (InventoryWindow) game.TopWindow;
		}

		private static EquipmentSlot Slot(InventoryWindow window, EquipmentSlotType type)
		{
			// Single throws unless the window shows exactly one slot of that type.
			return window.GetComponentsInChildren<EquipmentSlot>().Single(slot => slot.Slot == type);
		}

		private static Game StartGame(TestGame game)
		{
			// Seven seconds passes the point where the main menu has opened, before a new game is
			// started.
			game.Run(7);
			return game.StartNewGame();
		}
	}
}
