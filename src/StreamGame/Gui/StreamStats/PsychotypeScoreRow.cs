/*
 * Fills a result row for one psychotype. When a localized score text exists, it appends to the
 * given DOTween Sequence a typewriter reveal of the quoted text, then the numeric score and an
 * optional sound. Rows given the same Sequence play one after another.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using StreamGame.Audio;
using StreamGame.Base;
using StreamGame.Localization;
using StreamGame.Schedule;
using DG.Tweening;

namespace StreamGame.Gui.StreamStats
{
    public class PsychotypeScoreRow : MonoBehaviour
    {
        public TMP_Text ScoreText;
        public TMP_Text ScoreValueText;
        public Image PsychotypeIcon;
        public float CharacterDelay;
        public float ScoreDelay;

        public void Initialize(Sequence seq, Psychotype p, Score score)
        {
            PsychotypeIcon.sprite = Resources.Load<Sprite>("Pekatypes/" + p + "Large");
            ScoreValueText.text = string.Empty;
            // A null Text gives a null lookup key. An empty lookup result shows the score at once
            // and adds nothing to the sequence.
            var scoreText = score.Text != null ? score.Text.Text : null;
            var text = LocalizationManager.Get.GetString(scoreText);
            if (string.IsNullOrEmpty(text))
            {
                ScoreValueText.text = score.Value + "/" + 10;
                return;
            }
            text = "\"" + text + "\"";
            ScoreText.text = text;
            ScoreText.maxVisibleCharacters = 0;
            // Runs Length + 1 times, from 0 to Length visible characters; for example, a
            // 5-character quoted text adds 6 callbacks and 6 CharacterDelay intervals.
            // visibleChars is copied per iteration so each callback keeps its own count.
            for (var i = 0; i <= text.Length; i++)
            {
                var visibleChars = i;
                seq.AppendCallback(() => ScoreText.maxVisibleCharacters = visibleChars);
                seq.AppendInterval(CharacterDelay);
            }
            // After the final ScoreDelay, the sound plays if set and the score appears as, for
            // example, "7/10".
            seq.AppendInterval(ScoreDelay).AppendCallback(() =>
            {
                if (!string.IsNullOrEmpty(score.Text.Sound))
                {
                    AudioPlayer.Get.PlaySound(score.Text.Sound);
                }
                ScoreValueText.text = score.Value + "/" + 10;
            });
        }
    }
}
