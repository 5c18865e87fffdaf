/*
 * Shop entry that shows one injected Item with its price after the streamer's discount, and
 * enables Buy only while the streamer can afford it. It listens to the streamer's cash and
 * discount events and to language changes, and unsubscribes from each on destroy. Buying calls the
 * streamer, then shows a floating price text that rises and fades before it is destroyed, and
 * plays a sound.
 */
using StreamGame.Audio;
using StreamGame.Base;
using StreamGame.Gui.Util;
using StreamGame.Items;
using StreamGame.Localization;
using StreamGame.Util;
using System;
using System.Linq;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace StreamGame.Gui.Shop
{
	public class ShopItem : MonoBehaviour
	{
		/// <summary>
		/// This is shared by all instances and loaded only once. It is indexed by (int)rarity, so
		/// each rarity's integer value must equal its position in EnumHelper&lt;ItemRarity&gt;.All.
		/// </summary>
		private static Sprite[] _flagsByRarity;

		public Item Item { get; private set; }
		private Streamer _streamer;

		public Button BuyButton;
		public TMP_Text PriceText;
		public LocalizedText NameText;
		public LocalizedText DescriptionText;
		public TMP_Text ModifiersText;
		public Image RarityFlag;
		public Image Icon;
		public GameObject PurchaseTextTemplate;

		public AudioClip ItemPurchasedClip;

		private void Awake()
		{
			if (_flagsByRarity == null)
			{
				_flagsByRarity = EnumHelper<ItemRarity>.All
					.Select((rarity) => Resources.Load<Sprite>("Items/Flags/" + rarity)).ToArray();
			}
		}

		[PostInject]
		private void OnCreate(Item item, Streamer streamer)
		{
			_streamer = streamer;

			Item = item;

			// Item and _streamer must be set before this call, because it reads both to fill the
			// price and the Buy state.
			OnDiscountChanged();

			NameText.SetTextId(Item.Name);
			NameText.TextColor = GuiHelper.GetRarityColor(item.Rarity);
			DescriptionText.SetTextId(Item.Description);
			ModifiersText.text = GuiHelper.GetModifiersText(Item.Modifiers);
			RarityFlag.sprite = _flagsByRarity[(int)Item.Rarity];

			if (item.Icon != null)
			{
				// The sprite is loaded only when the item names an icon, and applied only when the
				// Icon image is assigned.
				Sprite icon = Resources.Load<Sprite>("Items/" + Item.Icon);

				if (Icon != null)
				{
					Icon.sprite = icon;
					Icon.SetNativeSize();
				}
			}

			_streamer.CashChanged += OnCashChanged;
			_streamer.Discount.TotalChanged += OnDiscountChanged;

			BuyButton.onClick.AddListener(OnBuyButtonClick);

			LocalizationManager.Get.CurrentLanguageChanged += OnCurrentLanguageChanged;
		}

		private void OnDestroy()
		{
			_streamer.CashChanged -= OnCashChanged;
			_streamer.Discount.TotalChanged -= OnDiscountChanged;

			BuyButton.onClick.RemoveListener(OnBuyButtonClick);

			LocalizationManager.Get.CurrentLanguageChanged -= OnCurrentLanguageChanged;
		}

		/// <summary>
		/// The price depends on the discount, so any change to the discount also rechecks whether
		/// Buy is affordable.
		/// </summary>
		private void OnDiscountChanged()
		{
			PriceText.text = "$" + _streamer.GetPriceWithDiscount(Item.Price);
			OnCashChanged();
		}

		private void OnCashChanged()
		{
			// An exact match is affordable; for example, a discounted price of 90 with cash of 90
			// enables Buy.
			BuyButton.interactable = _streamer.GetPriceWithDiscount(Item.Price) <= _streamer.Cash;
		}

		private void OnBuyButtonClick()
		{
			_streamer.BuyItem(Item);

			GameObject purchaseTextGo = Instantiate(PurchaseTextTemplate);
			purchaseTextGo.transform.SetParent(transform, false);
			purchaseTextGo.SetActive(true);
			TMP_Text purchaseText = purchaseTextGo.GetComponent<TMP_Text>();
			// The shown amount is computed again with the current discount after the purchase
			// call.
			purchaseText.text = "$-" + _streamer.GetPriceWithDiscount(Item.Price);

			// The text stays opaque for 0.5 s and then fades over 0.5 s. Meanwhile the move below
			// raises it 50 units over 1 s, so both finish together and the object is then
			// destroyed.
			purchaseText.DOFade(0f, 0.5f)
				.SetDelay(0.5f)
				.SetEase(Ease.InSine);

			RectTransform rt = (RectTransform)purchaseTextGo.transform;
			rt.DOAnchorPos(new Vector2(rt.anchoredPosition.x, rt.anchoredPosition.y + 50f), 1f, false).OnComplete(() =>
			{
				Destroy(purchaseTextGo);
			});

			AudioPlayer.Get.PlaySound(ItemPurchasedClip);
		}

		private void OnCurrentLanguageChanged()
		{
			// Unlike the LocalizedText fields, ModifiersText is plain text built by GuiHelper, so
			// it is rebuilt when the language changes.
			ModifiersText.text = GuiHelper.GetModifiersText(Item.Modifiers);
		}
	}
}
