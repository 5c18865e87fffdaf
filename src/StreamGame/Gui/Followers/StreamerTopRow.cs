/*
 * One row of the streamer ranking. The player's row builds a live appearance from the streamer,
 * while other rows show a portrait loaded from Resources by id. Positions 1 to 3 get a highlight
 * background.
 */
using StreamGame.Base;
using StreamGame.Gui.Util;
using StreamGame.Localization;
using UnityEngine.UI;
using UnityEngine;
using Zenject;

namespace StreamGame.Gui.Followers
{
    public class StreamerTopRow : MonoBehaviour
    {
        [PostInject]
        private void OnCreate(TopStreamerPosition position, Streamer streamer)
        {
            Top3Bg.enabled = position.Position <= 3;
            if(position.IsPlayer)
            {
                Portrait.enabled = false;
                var appearanceObj = Instantiate(StreamerAppearancePrefab);
                appearanceObj.transform.SetParent(StreamerPortraitContainer, false);
                appearanceObj.GetComponent<StreamerAppearance>().Initialize(streamer);
                // Player positions above 9000 show the fixed text ">9000." instead of the number.
                if(position.Position > 9000)
                    NameText.SetRawTextFormat(">9000. {1}", position.Position, streamer.Name);
                else
                    NameText.SetRawTextFormat("{0}. {1}", position.Position, streamer.Name);
            }
            else
            {
                Portrait.enabled = true;
                Portrait.sprite = Resources.Load<Sprite>("TopStreamerPortraits/" + position.Id);
                // Other streamers' names come from their id through the {1:id} format item.
                NameText.SetRawTextFormat("{0}. {1:id}", position.Position, position.Id);
            }
            // Follower count is shown with no decimals, grouped with GuiHelper's number format.
            FollowersCountText.SetRawTextFormat("{0}", position.Followers.ToString("#,0", GuiHelper.SpaceSeparatedNumbefFormatInfo));
        }

        public LocalizedText NameText;
        public LocalizedText FollowersCountText;
        public Image Top3Bg;
        public Image Portrait;
        public RectTransform StreamerPortraitContainer;
        public GameObject StreamerAppearancePrefab;
    }
}
