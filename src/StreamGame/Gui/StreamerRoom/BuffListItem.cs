/*
 * One icon in the buff list. On injection it stores its buff and loads the sprite named by the
 * buff's Icon from Resources, falling back to a shared default sprite that is loaded once. DOAdd
 * plays its entrance animation.
 */
using DG.Tweening;
using StreamGame.Buffs;
using StreamGame.Util;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace StreamGame.Gui.StreamerRoom
{
    public class BuffListItem : MonoBehaviour
    {
        private static Sprite _defaultIcon;

        public IBuffInstance BuffInstance { get; private set; }

        public Image Icon;

        [PostInject]
        private void OnCreate(IBuffInstance buffInstance)
        {
            if (!_defaultIcon) _defaultIcon = Resources.Load<Sprite>("Buffs/Default");

            BuffInstance = buffInstance;

            Sprite sprite = Resources.Load<Sprite>("Buffs/" + buffInstance.Buff.Icon) ?? _defaultIcon;
            Icon.sprite = sprite;
        }

        /// <summary>
        /// Fades the icon in over 0.5 s at startPos (world space), then moves it to endAnchoredPos
        /// over 1 s. The sequence targets this item, so BuffList can complete it by item.
        /// </summary>
        public Tween DOAdd(Vector2 startPos, Vector2 endAnchoredPos)
        {
            Icon.color = Icon.color.WithA(0f);
            RectTransform trans = (RectTransform) transform;
            trans.position = startPos;

            Sequence sequence = DOTween.Sequence();
            sequence.Append(Icon.DOFade(1f, 0.5f));
            sequence.Append(trans.DOAnchorPos(endAnchoredPos, 1f));
            sequence.SetTarget(this);

            return sequence;
        }
    }
}
