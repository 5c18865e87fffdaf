/*
 * Shows the streamer's active buffs as a grid of icons, filled right to left and top to bottom.
 * Buffs present at injection are placed at once. Buffs added later are queued by the BuffAdded
 * handler and created in the next Update, where each one flies from BuffsSpawn to its slot. A
 * counter of icons still in flight holds back rearranging until every flight has landed, so moving
 * the grid cannot pull an icon away in mid-animation. Buffs with no icon are skipped unless
 * DebugBuffs is on, and a buff Id already listed or queued is not added again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using StreamGame.Buffs;
using StreamGame.GameRules;
using UnityEngine;
using UnityEngine.UI;
using Zenject;
using IInstantiator = Zenject.IInstantiator;

namespace StreamGame.Gui.StreamerRoom
{
    public class BuffList : MonoBehaviour
    {
        private StreamerBuffs _buffs;
        private IInstantiator _instantiator;

        /// <summary>
        /// Buffs accepted by OnBuffAdded but not yet turned into items; emptied at the end of each
        /// Update that finds any.
        /// </summary>
        private List<IBuffInstance> _toAdd;
        private List<BuffListItem> _items;

        /// <summary>
        /// Number of add animations still running; TryArrange does nothing while it is above zero.
        /// </summary>
        private int _flyingCount;
        /// <summary>
        /// Taken from the prefab's sizeDelta, so every item in the grid is spaced as if it had that
        /// size.
        /// </summary>
        private Vector2 _itemSize;

        public GameObject BuffListItemPrefab;

        public RectTransform BuffsSpawn;
        
        public int Columns;
        public float Spacing;

        [PostInject]
        private void OnCreate(IInstantiator instantiator, StreamerBuffs buffs)
        {
            _buffs = buffs;
            _instantiator = instantiator;
            _toAdd = new List<IBuffInstance>();
            _items = new List<BuffListItem>();

            RectTransform rt = (RectTransform) BuffListItemPrefab.transform;
            _itemSize = rt.sizeDelta;

            foreach (IBuffInstance buff in _buffs.ActiveBuffs)
            {
                if (!Rules.Get.DebugBuffs && String.IsNullOrEmpty(buff.Buff.Icon)) continue;
                CreateItem(buff);
            }

            TryArrange();

            _buffs.BuffAdded += OnBuffAdded;
            _buffs.BuffRemoved += OnBuffRemoved;
        }

        private void OnDestroy()
        {
            _buffs.BuffAdded -= OnBuffAdded;
            _buffs.BuffRemoved -= OnBuffRemoved;
        }

        private void OnBuffRemoved(IBuffInstance instance)
        {
            if (!Rules.Get.DebugBuffs && String.IsNullOrEmpty(instance.Buff.Icon)) return;

            // Matching is by Buff.Id, not by instance, the same key OnBuffAdded uses to reject
            // duplicates.
            int toAddIndex = _toAdd.FindIndex(i => i.Buff.Id == instance.Buff.Id);
            if (toAddIndex >= 0) // Buff hasn't been drawn yet
            {
                _toAdd.RemoveAt(toAddIndex);
                return;
            }

            int itemIndex = _items.FindIndex(i => i.BuffInstance.Buff.Id == instance.Buff.Id);
            if (itemIndex >= 0) // Buff has been drawn already
            {
                BuffListItem buffListItem = _items[itemIndex];
                // Finishes the tweens whose target is this item (DOAdd sets that target), so none
                // keeps animating an object about to be destroyed.
                DOTween.Complete(buffListItem);
                Destroy(buffListItem.gameObject);
                _items.RemoveAt(itemIndex);
                TryArrange();
            }
        }

        private void OnBuffAdded(IBuffInstance instance)
        {
            if (!Rules.Get.DebugBuffs && String.IsNullOrEmpty(instance.Buff.Icon)) return;

            // Prevent multiple stacks on the same list
            if (_items.Any(i => i.BuffInstance.Buff.Id == instance.Buff.Id) ||
                _toAdd.Any(i => i.Buff.Id == instance.Buff.Id)) return;

            _toAdd.Add(instance);
        }

        private void Update()
        {
            if (_toAdd.Count == 0) return;
            
            foreach (IBuffInstance buffInstance in _toAdd)
            {
                BuffListItem listItem = CreateItem(buffInstance);
                _flyingCount++;

                // CreateItem has just appended the new item, so Count - 1 is its index and its
                // grid slot.
                listItem.DOAdd(BuffsSpawn.transform.position, GetItemPosition(_items.Count - 1)).OnComplete(() =>
                {
                    _flyingCount--;
                    TryArrange();
                });
            }
            
            _toAdd.Clear();
        }

        private BuffListItem CreateItem(IBuffInstance instance)
        {
            // The buff instance and this list are passed as extra injection arguments for the
            // prefab's PostInject methods.
            GameObject itemGo = _instantiator.InstantiatePrefab(true, BuffListItemPrefab, new object[] {instance, this});
            itemGo.transform.SetParent(transform, false);
            BuffListItem item = itemGo.GetComponent<BuffListItem>();
            _items.Add(item);
            return item;
        }

        private void TryArrange()
        {
            // While icons are flying, the other items stay where they are; the last OnComplete to
            // run brings the counter to zero and lays out all items.
            if (_flyingCount > 0) return; // Pause rearrange

            for (int i = 0; i < _items.Count; i++)
            {
                RectTransform rt = (RectTransform) _items[i].transform;
                rt.anchoredPosition = GetItemPosition(i);
            }
        }

        private Vector2 GetItemPosition(int index)
        {
            int row = index / Columns;
            // Columns are counted from the right. With Columns = 4, index 0 gives column 4 and x =
            // 3 * offset.x, index 3 gives x = 0, and index 4 starts row 1 back on the right.
            // Columns must not be zero.
            int column = Columns - index % Columns;
            Vector2 offset = new Vector2(_itemSize.x + Spacing, _itemSize.y + Spacing);
            return new Vector2((column - 1) * offset.x, -1f * row * offset.y);
        }
    }
}
