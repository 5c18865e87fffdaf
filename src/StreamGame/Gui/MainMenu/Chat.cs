/*
 * Runs a decorative fake chat. After injection, a coroutine adds a random message every 0.5 to 3
 * seconds, with a colored name and a localized message, and then lays out the list. If all
 * messages fit, they stack down from the top. Otherwise the oldest ones are destroyed until the
 * rest fit, and the rest stack up from the bottom. Each new message stays transparent for one
 * frame so its height is measured before layout.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using StreamGame.GameRules;
using StreamGame.Localization;
using TMPro;
using UnityEngine;

namespace StreamGame.Gui.MainMenu
{
    public class Chat : MonoBehaviour
    {
        private List<RectTransform> _messages;
        public GameObject MessageTemplate;

        #region Zenject methods
        [Zenject.PostInject]
        private void OnCreate()
        {
            // Unity guarantees to call Awake before this
            _messages = new List<RectTransform>();
            StartCoroutine(DoChat());
        }
        #endregion

        #region main method

        private IEnumerator DoChat()
        {
            while (true)
            {
                var message = AddMessage();
                // Wait for message to have it's height calculated, so UpdateChat does not 
                // take into calculation empty text.
                message.alpha = 0;
                yield return new WaitForEndOfFrame();
                UpdateChat();
                message.alpha = 1;
                yield return new WaitForSeconds(Random.Range(0.5f, 3f));
            }
        }

        #endregion

        #region methods

        private TextMeshProUGUI AddMessage()
        {
            // The template is cloned under this transform and activated only after its text is
            // set.
            GameObject newMessage = Instantiate(MessageTemplate, transform);
            // The format takes a hex color, then a name text id, then a message text id. The
            // integer Random.Range excludes its upper bound, so picks run from 0 to count minus
            // one.
            newMessage.GetComponentInChildren<LocalizedText>().SetRawTextFormat(
                "<color=#{0}>{1:id}:</color> <color=#d6d6d6>{2:id}</color>",
                Rules.Get.ChatNamesColors[Random.Range(0, Rules.Get.ChatNamesColors.Count)].ToHex(),
                "chat_name_" + Random.Range(0, Rules.Get.ChatNamesCount),
                "chat_message_" + Random.Range(0, Rules.Get.ChatMessagesCount));
            newMessage.SetActive(true);
            _messages.Add((RectTransform) newMessage.transform);
            return newMessage.GetComponentInChildren<TextMeshProUGUI>();
        }

        private void UpdateChat()
        {
            float messagesHeight = _messages.Sum(m => m.sizeDelta.y);
            float chatHeight = ((RectTransform) transform).sizeDelta.y;

            if (chatHeight >= messagesHeight)
            {
                // Put items from the top
                float position = chatHeight;
                for (int i = 0; i < _messages.Count; i++)
                {
                    // Top-down layout: each message sits at the running position, which then drops
                    // by its height. For example, with a 300-high chat and messages 40 and 60
                    // high, the y values are 300 and 260.
                    _messages[i].anchoredPosition = new Vector2(0, position);
                    position -= _messages[i].sizeDelta.y;
                }
            }
            else
            {
                // This is a loop for a case when message is very big and two messages
                // have to be removed instead of one.
                TrimMessages(messagesHeight, chatHeight);

                // Put items from the bottom
                float position = 0;
                // Bottom-up layout from the newest message: each y is the total height of it and
                // everything after it. For example, with the last message 60 high and the one
                // before 40 high, the y values are 60 and 100.
                for (int i = _messages.Count - 1; i >= 0; i--)
                {
                    position += _messages[i].sizeDelta.y;
                    _messages[i].anchoredPosition = new Vector2(0, position);
                }
            }
        }

        private void TrimMessages(float messagesHeight, float chatHeight)
        {
            int firstMessage = 0;
            while (true)
            {
                // Messages are removed oldest first, at least one per call, until the remaining
                // total fits. For example, with heights 100, 50 and 80 and a chat 200 high, the
                // total of 230 drops to 130 after one removal.
                messagesHeight -= _messages[firstMessage].sizeDelta.y;
                Destroy(_messages[firstMessage].gameObject);
                firstMessage++;
                if (messagesHeight <= chatHeight)
                    break;
            }

            // The list is rebuilt without the destroyed entries, so the layout loops never touch
            // them.
            _messages = _messages.Skip(firstMessage).ToList();
        }

        #endregion
    }
}
