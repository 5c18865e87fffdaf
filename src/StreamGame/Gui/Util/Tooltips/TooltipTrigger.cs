/*
 * Shows a tooltip prefab after the pointer has rested on the element for TooltipDelay seconds.
 * Entering starts a coroutine that creates the tooltip. Exiting, disabling, destroying or losing
 * interactability stops that coroutine and destroys any tooltip. The tooltip is created through
 * Zenject and placed under the tooltip canvas. Update keeps it at the mouse position and inside
 * the screen every frame.
 */
using System.Collections;
using JetBrains.Annotations;
using StreamGame.Localization;
using UnityEngine;
using UnityEngine.EventSystems;
using Zenject;

namespace StreamGame.Gui.Util.Tooltips
{
    public class TooltipTrigger : SimpleInteractable
    {
        private GameObject _tooltip;
        private IInstantiator _instantiator;
        private IEnumerator _delayedCreateTooltip;

        public GameObject TooltipPrefab;
        public string TooltipTextId;
        public float TooltipDelay = 0.125f;

        /// <summary>
        /// Zenject calls this after injection to supply the instantiator used to build tooltips.
        /// </summary>
        [PostInject, UsedImplicitly]
        private void OnCreate(IInstantiator instantiator)
        {
            _instantiator = instantiator;
        }

        private void OnDestroy()
        {
            DestroyTooltip();
        }

        protected override void HandlePointerEnter(PointerEventData eventData)
        {
            // A pending coroutine or a live tooltip blocks a second one. The coroutine handle is
            // cleared only by DestroyTooltip.
            if (_tooltip != null || _delayedCreateTooltip != null)
            {
                return;
            }

            _delayedCreateTooltip = DelayedCreateTooltip();
            StartCoroutine(_delayedCreateTooltip);
        }

        protected override void HandlePointerExit(PointerEventData eventData)
        {
            DestroyTooltip();
        }

        protected override void OnInteractableChanged()
        {
            if (!Interactable)
            {
                DestroyTooltip();
            }
        }

        private IEnumerator DelayedCreateTooltip()
        {
            yield return new WaitForSeconds(TooltipDelay);
            CreateTooltip();
        }

        private void OnDisable()
        {
            DestroyTooltip();
        }

        private void CreateTooltip()
        {
            if (_tooltip != null)
            {
                return;
            }

            // This trigger is passed as an extra argument to the instantiator, available for
            // injection into the tooltip.
            _tooltip = _instantiator.InstantiatePrefab(true, TooltipPrefab, new object[] {this});
            if (!string.IsNullOrEmpty(TooltipTextId))
            {
                var text = _tooltip.GetComponentInChildren<LocalizedText>();
                if (text != null)
                {
                    text.SetTextId(TooltipTextId);
                }
            }

            // Keeps the tooltip under the cursor from catching the pointer, which would send an
            // exit to this element and destroy the tooltip.
            _tooltip.AddComponent<CanvasGroup>().blocksRaycasts = false;
            var tooltipRt = (RectTransform) _tooltip.transform;
            tooltipRt.SetParent(TooltipCanvas.Instance.transform, false);
            // With a zero pivot, the tooltip's bottom-left corner sits at the cursor before it is
            // pushed back onto the screen.
            tooltipRt.pivot = Vector2.zero;
            tooltipRt.position = Input.mousePosition;
            tooltipRt.AdjustPosToFitScreen();
        }

        private void DestroyTooltip()
        {
            if (_delayedCreateTooltip != null)
            {
                StopCoroutine(_delayedCreateTooltip);
                _delayedCreateTooltip = null;
            }

            if (_tooltip != null)
            {
                Destroy(_tooltip);
                _tooltip = null;
            }
        }

        private void Update()
        {
            if (_tooltip == null)
            {
                return;
            }

            var tooltipRt = (RectTransform) _tooltip.transform;
            tooltipRt.position = Input.mousePosition;
            tooltipRt.AdjustPosToFitScreen();
        }
    }
}
