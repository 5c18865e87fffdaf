/*
 * Base for windows managed by GuiWindowStack, which injects the stack, the modal mask flag and the
 * window's own canvas when it opens the window. Interactable maps to the CanvasGroup's raycast
 * blocking, so a non-interactable window stays visible but ignores pointer input.
 */
using UnityEngine;
using Zenject;

namespace StreamGame.Gui
{
    [RequireComponent(typeof(CanvasGroup))]
    public class GuiWindow : MonoBehaviour
    {
        private CanvasGroup _canvasGroup;

        [PostInject]
        private void OnCreate(GuiWindowStack windows, bool showModalMask, Canvas canvas)
        {
            Windows = windows;
            ShowModalMask = showModalMask;
            Canvas = canvas;
            _canvasGroup = GetComponent<CanvasGroup>();
        }

        public bool ShowModalMask { get; private set; }
        public GuiWindowStack Windows { get; private set; }
        public Canvas Canvas { get; private set; }
        /// <summary>
        /// Read from the prefab before instantiation to choose the canvas scaler.
        /// </summary>
        public virtual GuiWindowCanvasScaleMode ScaleMode { get { return GuiWindowCanvasScaleMode.GameGui; } }

        public virtual bool Interactable
        {
            get { return _canvasGroup.blocksRaycasts; }
            set { _canvasGroup.blocksRaycasts = value; }
        }

        public virtual void OnEscapePressed()
        {

        }

        public void Close()
        {
            // The stack ignores windows it does not hold.
            Windows.Close(this);
        }
    }
}
