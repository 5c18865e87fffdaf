/*
 * Base class for item slot widgets. A slot holds one item instance, shows its icon and rarity
 * flag, and enables its tooltip only while filled. During a drag, the icon is dimmed and a copy
 * follows the pointer on the tooltip canvas; the copy is removed on drag end, on losing
 * interactability, or on destroy. Subclasses extend OnItemInstanceSet and the drag handlers and
 * call the base versions.
 */
using System.Linq;
using StreamGame.Gui.Util;
using StreamGame.Gui.Util.Tooltips;
using StreamGame.Items;
using StreamGame.Util;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace StreamGame.Gui.Inventory
{
    public abstract class ItemSlot : SimpleInteractable
    {
        private IItemInstance _itemInstance;
        private GameObject _itemIconClone;
        private TooltipTrigger _tooltipTrigger;
        
        public Image ItemIcon;
        public Image Flag;
        public float DraggedItemIconAlpha = 0.5f;
        public Vector2 IconSize = new Vector2(100, 100);
        /// <summary>
        /// A static cache shared by all slots. It is loaded once, on the first Awake, with one
        /// sprite per ItemRarity in EnumHelper order, and is indexed by the rarity's int value.
        /// </summary>
        private static Sprite[] _flagsPerRarity;

        private void Awake()
        {
            if (_flagsPerRarity == null)
                _flagsPerRarity = EnumHelper<ItemRarity>.All
                    .Select(rarity => Resources.Load<Sprite>("Items/Flags/" + rarity + "_small")).ToArray();
            // The tooltip stays off until an item is assigned, so empty slots never spawn an
            // InventoryTooltip.
            _tooltipTrigger = GetComponent<TooltipTrigger>();
            if (_tooltipTrigger != null)
                _tooltipTrigger.enabled = false;
        }

        protected virtual void OnDestroy()
        {
            // The clone is parented to the tooltip canvas rather than to this slot, so it has to
            // be destroyed here if the slot dies mid-drag.
            if (_itemIconClone != null)
                Destroy(_itemIconClone);
        }

        public IItemInstance ItemInstance
        {
            get => _itemInstance;
            set
            {
                // Assigning the same reference is a no-op, so the sprite load and resize in
                // OnItemInstanceSet run only on a real change.
                if (_itemInstance == value)
                    return;
                _itemInstance = value;
                OnItemInstanceSet();
            }
        }

        protected override void HandleBeginDrag(PointerEventData eventData)
        {
            if (ItemInstance == null)
                return;

            // With the default value of 0.5, the original icon shows at half opacity while its
            // clone is dragged.
            ItemIcon.color = ItemIcon.color.WithA(DraggedItemIconAlpha);

            // Item icon clone has to follow the mouse cursor and tooltips have to be turned off
            // To make that, tooltip canvas is used, and therefore the clone is necessary.
            _itemIconClone = new GameObject("ItemIconClone");
            Image cloneImage = _itemIconClone.AddComponent<Image>();
            cloneImage.sprite = ItemIcon.sprite;
            cloneImage.preserveAspect = true;
            RectTransform cloneRectTransform = (RectTransform) _itemIconClone.transform;
            RectTransform itemRectTransform = (RectTransform) ItemIcon.transform;
            cloneRectTransform.sizeDelta = itemRectTransform.sizeDelta;
            // The clone copies the icon's sizeDelta and keeps it under the new parent because
            // worldPositionStays is false.
            cloneRectTransform.SetParent(TooltipCanvas.Instance.transform, false);
            CanvasGroup canvasGroup = _itemIconClone.AddComponent<CanvasGroup>();
            canvasGroup.ignoreParentGroups = true; // Required to not raycast this component.
            canvasGroup.blocksRaycasts = false;
        }

        protected override void HandleDrag(PointerEventData eventData)
        {
            if (_itemIconClone == null)
                return;
            _itemIconClone.transform.position = eventData.position;
        }

        protected override void HandleEndDrag(PointerEventData eventData)
        {
            if (_itemIconClone == null)
                return;
            // Restores full opacity. The null check above makes repeated end-drag calls harmless.
            ItemIcon.color = ItemIcon.color.WithA(1);
            Destroy(_itemIconClone);
            _itemIconClone = null;
        }

        protected override void OnInteractableChanged()
        {
            // Passes null for the event data, so any override of HandleEndDrag must tolerate a
            // null argument.
            if (!Interactable)
                HandleEndDrag(null);
        }

        protected virtual void OnItemInstanceSet()
        {
            if (_tooltipTrigger != null)
                _tooltipTrigger.enabled = ItemInstance != null;

            if (ItemInstance == null)
            {
                ItemIcon.enabled = false;
                Flag.enabled = false;
                return;
            }
            ItemIcon.enabled = true;
            ItemIcon.preserveAspect = true;

            // The sprite is loaded from Resources at "Items/" plus the item's icon name. A missing
            // asset gives null, which skips the native-size step below.
            Sprite iconSprite = Resources.Load<Sprite>("Items/" + ItemInstance.Item.Icon);
            ItemIcon.sprite = iconSprite;
            
            RectTransform rt = (RectTransform) ItemIcon.transform;
            // The size is reset first and shrinks to native only when the texture is smaller on
            // both axes. For example, a 64x64 texture with a 100x100 IconSize shows at 64x64,
            // while a 128x64 texture stays at 100x100 with its aspect preserved.
            rt.sizeDelta = IconSize;
            if (iconSprite != null && iconSprite.texture.width < IconSize.x && iconSprite.texture.height < IconSize.y)
                ItemIcon.SetNativeSize();

            Flag.enabled = true;
            Flag.sprite = _flagsPerRarity[(int) ItemInstance.Item.Rarity];
        }
    }
}
