/*
 * Builds a list with one row for every Genre value and lets the player choose a genre by clicking
 * a row. Each row gets an EventTrigger. Its click entry writes the row's genre into the shared
 * StreamerGenres and closes the window, while pointer enter and exit toggle the row's highlight.
 * The trigger lists are emptied when the window is destroyed, and Escape also closes it.
 */
using StreamGame.Base;
using StreamGame.Gui.Genres;
using StreamGame.Util;
using UnityEngine;
using UnityEngine.EventSystems;
using Zenject;

namespace StreamGame.Gui.StreamSchedule
{
    public class GenrePickerWindow : GuiWindow
    {
        public GameObject GenreRowPrefab;
        public RectTransform GenreRowsContainer;

        [PostInject]
        void OnCreate(IInstantiator instantiator, StreamerGenres genres)
        {
            foreach (var genre in EnumHelper<Genre>.All)
            {
                // The genre goes in as an extra argument for the instantiated row's injection.
                var genreRowObj = instantiator.InstantiatePrefab(false, GenreRowPrefab, genre);
                
                // Passing false keeps the row's local layout values instead of preserving its
                // world position.
                genreRowObj.transform.SetParent(GenreRowsContainer, false);
                
                var genreRow = genreRowObj.GetComponent<GenreRow>();
                
                //Add button event
                var eventTrigger = genreRowObj.AddComponent<EventTrigger>();
                var clickEntry = new EventTrigger.Entry {eventID = EventTriggerType.PointerClick};
                clickEntry.callback.AddListener(e =>
                {
                    // Reads the genre stored on the row component rather than the loop variable.
                    genres.CurrentGenre = genreRow.Genre;
                    Close();
                });
                eventTrigger.triggers.Add(clickEntry);
                
                var hoverEntry = new EventTrigger.Entry { eventID = EventTriggerType.PointerEnter};
                hoverEntry.callback.AddListener(e =>
                {
                    genreRow.Highlighted = true;
                });
                eventTrigger.triggers.Add(hoverEntry);
                
                var exitEntry = new EventTrigger.Entry{eventID = EventTriggerType.PointerExit};
                exitEntry.callback.AddListener(e =>
                {
                    genreRow.Highlighted = false;
                });
                eventTrigger.triggers.Add(exitEntry);
            }
        }

        private void OnDestroy()
        {
            // Collects every EventTrigger under the container, including the ones added in
            // OnCreate, and empties their trigger lists.
            var eventTriggers = GenreRowsContainer.GetComponentsInChildren<EventTrigger>();
            foreach (var eventTrigger in eventTriggers)
            {
                eventTrigger.triggers.Clear();
            }
        }

        public override void OnEscapePressed()
        {
            Close();
        }
    }
}
