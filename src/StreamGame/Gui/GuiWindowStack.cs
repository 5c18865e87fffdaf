/*
 * Opens and closes GuiWindow prefabs as a stack, giving each window its own canvas whose sorting
 * order follows its position in _openedWindows. Only the topmost window is interactable and
 * receives Escape. A shared modal mask canvas sits just below the topmost window that asked for it
 * and fades in when it appears, while a separate transition mask canvas above everything fades the
 * screen out and in as TransitionToWindow replaces all windows. OnCreate must run before Open,
 * since it builds both masks and the prefab lookup.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Zenject;
using StreamGame.Gui.Util;
using StreamGame.Util;

namespace StreamGame.Gui
{
    public class GuiWindowStack : MonoBehaviour
    {
        private IInstantiator _instantiator;
        /// <summary>
        /// Keyed by the runtime type of each prefab's GuiWindow component, so Open&lt;T&gt; finds
        /// only that exact type.
        /// </summary>
        private Dictionary<Type, GameObject> _prefabsByType;
        private Image _modalMask;
        /// <summary>
        /// Ordered bottom to top; the last entry is the topmost window.
        /// </summary>
        private List<GuiWindow> _openedWindows;
        private Image _transitionMask;

        private Canvas _modalMaskCanvas;

        public GameObject[] WindowPrefabs;
        public Color ModalMaskColor;
        /// <summary>
        /// Initialized with empty handlers so raising them needs no null check.
        /// </summary>
        public event Action<GuiWindow> Opened = (GuiWindow a) => { };
        public event Action<GuiWindow> Closed = (GuiWindow a) => { };
        public Vector2 GameGuiCanvasScaleThresholds;
        public Vector2 MainMenuCanvasReferenceResolution;

        #region Lifetime methods

        [PostInject]
        private void OnCreate(IInstantiator instantiator)
        {
            _instantiator = instantiator;

            _openedWindows = new List<GuiWindow>();

            // Create a modal mask.
            GameObject modalMask = new GameObject("ModalMask");
            RectTransform modalMaskTransform = modalMask.AddComponent<RectTransform>();
            // The anchors span the whole parent.
            modalMaskTransform.anchorMin = Vector2.zero;
            modalMaskTransform.anchorMax = Vector2.one;
            modalMaskTransform.SetParent(transform, false);
            _modalMask = modalMask.AddComponent<Image>();
            _modalMask.color = ModalMaskColor;

            _modalMaskCanvas = CreateCanvas("ModalMaskCanvas", 0);
            _modalMaskCanvas.gameObject.SetActive(false);
            _modalMaskCanvas.transform.SetParent(transform, false);
            modalMask.transform.SetParent(_modalMaskCanvas.transform, false);

            // Create a transition mask.
            GameObject transitionMask = GameObject.Instantiate(modalMask);
            transitionMask.name = "TransitionMask";
            _transitionMask = transitionMask.GetComponent<Image>();

            // Int16.MaxValue (32767) keeps the transition mask above every window canvas.
            Canvas transitionCanvas = CreateCanvas("TransitionMaskCanvas", Int16.MaxValue);
            transitionCanvas.gameObject.SetActive(false);
            transitionCanvas.transform.SetParent(transform, false);
            transitionMask.transform.SetParent(transitionCanvas.transform, false);

            // Two prefabs whose window component has the same type make ToDictionary throw.
            _prefabsByType = WindowPrefabs.Select(x => x.GetComponent<GuiWindow>()).ToDictionary(x => x.GetType(), y => y.gameObject);
        }

        #endregion

        #region Control methods

        public T Open<T>(bool showModalMask = false) where T : GuiWindow
        {
            GameObject prefab = _prefabsByType.GetValueOrDefault(typeof(T));

            // The previous top window loses pointer input before the new window covers it.
            if (_openedWindows.Count > 0)
                _openedWindows[_openedWindows.Count - 1].Interactable = false;

            // A provisional order, replaced by UpdateModalMask below.
            Canvas canvas = CreateCanvas(typeof(T).Name + "Canvas", _openedWindows.Count);
            AddCanvasScaler(canvas, prefab.GetComponent<GuiWindow>().ScaleMode);
            canvas.transform.SetParent(transform, false);

            // These arguments are injected into GuiWindow.OnCreate as the stack, the modal flag
            // and the canvas.
            GameObject obj = _instantiator.InstantiatePrefab(true, prefab, new object[] { this, showModalMask, canvas });
            var script = obj.GetComponent<GuiWindow>();
            script.transform.SetParent(canvas.transform, false);
            _openedWindows.Add(script);
            UpdateModalMask();

            Opened(script);
            return (T)script;
        }

        public void Close(GuiWindow window)
        {
            var index = _openedWindows.IndexOf(window);
            // A window not in the stack is ignored and raises no event.
            if (index < 0) return;

            _openedWindows.RemoveAt(index);
            // Destroying the canvas also destroys the window parented under it.
            Destroy(window.Canvas.gameObject);
            // The new topmost window takes pointer input again.
            if (_openedWindows.Count > 0)
                _openedWindows[_openedWindows.Count - 1].Interactable = true;

            UpdateModalMask();
            Closed(window);
        }

        public void CloseAll()
        {
            // Destroys every canvas and hides the modal mask directly rather than through
            // UpdateModalMask.
            foreach (var window in _openedWindows)
                Destroy(window.Canvas.gameObject);
            _openedWindows = new List<GuiWindow>();
            _modalMaskCanvas.gameObject.SetActive(false);
        }

        /// <summary>
        /// A coroutine to be run with StartCoroutine: fades to the mask over 0.2 s, replaces all
        /// windows with a non-modal T, then fades back over 0.7 s.
        /// </summary>
        public IEnumerator TransitionToWindow<T>() where T : GuiWindow
        {
            var transitionMaskCanvas = _transitionMask.transform.parent.gameObject;

            // Fade in.
            _transitionMask.color = _transitionMask.color.WithA(0.0f);
            transitionMaskCanvas.SetActive(true);
            if (_openedWindows.Count > 0)
                _openedWindows[_openedWindows.Count - 1].Interactable = false;
            yield return _transitionMask.DOFade(1f, 0.2f).SetEase(Ease.InSine).WaitForCompletion();

            // Change windows.
            CloseAll();
            T window = Open<T>();
            // Kept non-interactable during the fade-out, so clicks and Escape wait until the
            // screen is visible.
            window.Interactable = false;

            // Fade out.
            yield return _transitionMask.DOFade(0f, 0.7f).SetEase(Ease.InSine).WaitForCompletion();
            transitionMaskCanvas.SetActive(false);
            window.Interactable = true;
        }

        #endregion

        #region Update methods

        private void Update()
        {
            // Only the topmost window gets Escape, and only while interactable, so nothing reacts
            // during a transition.
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                if (_openedWindows.Count > 0)
                {
                    GuiWindow window = _openedWindows[_openedWindows.Count - 1];
                    if (window.Interactable)
                        window.OnEscapePressed();
                }
            }
        }

        #endregion

        #region Utility methods

        /// <summary>
        /// Every window and mask canvas is a screen-space-camera canvas on the main camera in the
        /// "GUI" sorting layer.
        /// </summary>
        private Canvas CreateCanvas(string canvasName, int sortingOrder)
        {
            GameObject canvasObject = new GameObject(canvasName);
            canvasObject.AddComponent<RectTransform>();
            Canvas toReturn = canvasObject.AddComponent<Canvas>();
            toReturn.renderMode = RenderMode.ScreenSpaceCamera;
            toReturn.worldCamera = Camera.main;
            toReturn.pixelPerfect = false;
            toReturn.sortingOrder = sortingOrder;
            toReturn.sortingLayerName = "GUI";

            GraphicRaycaster graphicsRaycaster = canvasObject.AddComponent<GraphicRaycaster>();
            graphicsRaycaster.ignoreReversedGraphics = true;
            // With BlockingObjects.None, 2D and 3D objects do not block this canvas's raycasts.
            graphicsRaycaster.blockingObjects = GraphicRaycaster.BlockingObjects.None;

            return toReturn;
        }

        private void AddCanvasScaler(Canvas canvas, GuiWindowCanvasScaleMode scaleMode)
        {
            CustomCanvasScaler scaler = canvas.gameObject.AddComponent<CustomCanvasScaler>();

            // Any other scale mode keeps the scaler's default settings.
            switch (scaleMode)
            {
                case GuiWindowCanvasScaleMode.GameGui:
                    scaler.uiScaleMode = CanvasScaler.ScaleMode.ConstantPixelSize;
                    scaler.referencePixelsPerUnit = 100;
                    scaler.ScaleThresholds = GameGuiCanvasScaleThresholds;
                    break;
                case GuiWindowCanvasScaleMode.MainMenu:
                    scaler.uiScaleMode = CanvasScaler.ScaleMode.ScaleWithScreenSize;
                    scaler.screenMatchMode = CanvasScaler.ScreenMatchMode.Expand;
                    scaler.referenceResolution = MainMenuCanvasReferenceResolution;
                    break;
            }

            scaler.UpdateCanvasScaler();
        }

        private void UpdateModalMask()
        {
            bool isModalMaskActive = _modalMaskCanvas.gameObject.activeSelf;
            bool modalMaskShouldBeActive = false;

            // Walks from the top down until the first window with ShowModalMask: windows from
            // there up get order i+1 and the mask gets i, so it covers everything beneath, while
            // lower windows get i and their own flags are ignored. Example with three windows and
            // only index 1 modal: window 2 gets 3, window 1 gets 2, the mask 1, window 0 gets 0.
            // With no modal window every window gets i+1.
            for (int i = _openedWindows.Count - 1; i >= 0; --i)
            {
                if (modalMaskShouldBeActive)
                {
                    _openedWindows[i].Canvas.sortingOrder = i;
                }
                else
                {
                    _openedWindows[i].Canvas.sortingOrder = i + 1;
                    if (_openedWindows[i].ShowModalMask)
                    {
                        _modalMaskCanvas.sortingOrder = i;
                        _modalMaskCanvas.gameObject.SetActive(true);
                        modalMaskShouldBeActive = true;
                    }
                }
            }

            _modalMaskCanvas.gameObject.SetActive(modalMaskShouldBeActive);

            // The fade runs only when mask visibility changes, so opening another window over a
            // masked one does not restart it.
            if (modalMaskShouldBeActive == isModalMaskActive) return;
            Image modalMask = _modalMask.GetComponent<Image>();
            if (modalMaskShouldBeActive)
            {
                modalMask.color = modalMask.color.WithA(0);
                // Fades from transparent to ModalMaskColor's alpha over 0.5 s.
                modalMask.DOFade(ModalMaskColor.a, 0.5f);
            }
            else
            {
                // Stops a running fade without completing it.
                modalMask.DOKill(false);
            }
        }

        #endregion
    }
}
