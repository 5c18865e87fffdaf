/*
 * A button that is active only while the technology manager allows adding points. It starts shown
 * or hidden to match, and follows CanAddTechnologyPointsChanged. A click asks the manager to add
 * points and plays a sound, and another sound plays when the button is shown again.
 */
using StreamGame.Audio;
using StreamGame.Technologies;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace StreamGame.Gui.StreamerRoom
{
    /// <summary>
    /// RequireComponent guarantees that GetComponent&lt;Button&gt; in OnCreate finds a button.
    /// </summary>
    [RequireComponent(typeof(Button))]
    public class AddTechnologyPointsButton : MonoBehaviour
    {
        private TechnologyManager _technologyManager;
        private Button _button;

        public AudioClip AddTechnologyPointsClip;
        public AudioClip AddTechnologyPointsButtonSpawnedClip;
        
        [PostInject]
        private void OnCreate(TechnologyManager technologyManager)
        {
            _technologyManager = technologyManager;
            _button = GetComponent<Button>();
            
            // Deactivating its own object does not remove the event subscription, so change events
            // still reach this component while it is hidden and can reactivate it.
            gameObject.SetActive(_technologyManager.CanAddTechnologyPoints);

            _button.onClick.AddListener(OnButtonClick);
            _technologyManager.CanAddTechnologyPointsChanged += OnCanAddTechnologyPointsChanged;
        }

        private void OnDestroy()
        {
            _button.onClick.RemoveListener(OnButtonClick);
            _technologyManager.CanAddTechnologyPointsChanged -= OnCanAddTechnologyPointsChanged;
        }

        private void OnButtonClick()
        {
            _technologyManager.AddTechnologyPoints();
            AudioPlayer.Get.PlaySound(AddTechnologyPointsClip);
        }

        private void OnCanAddTechnologyPointsChanged()
        {
            gameObject.SetActive(_technologyManager.CanAddTechnologyPoints);
            // The spawn sound plays whenever the event fires with CanAddTechnologyPoints true, and
            // stays silent when the button is hidden.
            if (_technologyManager.CanAddTechnologyPoints)
            {
                AudioPlayer.Get.PlaySound(AddTechnologyPointsButtonSpawnedClip);
            }
        }
    }
}
