/*
 * Keeps player settings in Unity PlayerPrefs. Setters store a value and push it at once to the
 * audio player or localization manager, while getters read the stored value back. Load applies
 * settings at startup: on first run it writes English and half volumes through the setters,
 * otherwise it reapplies stored values. Save flushes PlayerPrefs. Fullscreen bypasses PlayerPrefs
 * and works directly on Screen.
 */
using StreamGame.Audio;
using StreamGame.Localization;
using UnityEngine;

namespace StreamGame
{
    public static class GameOptions
    {
        public static float SoundVolume
        {
            get { return PlayerPrefs.GetFloat("SoundVolume"); }
            set
            {
                PlayerPrefs.SetFloat("SoundVolume", value);
                AudioPlayer.Get.SoundVolume = value;
            }
        }

        public static float MusicVolume
        {
            get { return PlayerPrefs.GetFloat("MusicVolume"); }
            set
            {
                PlayerPrefs.SetFloat("MusicVolume", value);
                AudioPlayer.Get.MusicVolume = value;
            }
        }

        public static Language Language
        {
            get
            {
                var languageId = PlayerPrefs.GetInt("Language");
                // A stored number that isn't a Language member reads as English.
                return System.Enum.IsDefined(typeof (Language), languageId) ? (Language) languageId : Language.English;
            }
            set
            {
                PlayerPrefs.SetInt("Language", (int) value);
                LocalizationManager.Get.CurrentLanguage = value;
            }
        }

        public static bool Fullscreen
        {
            get { return Screen.fullScreen; }
            set
            {
                if (value)
                {
                    // Turning fullscreen on also resizes to Screen.currentResolution; turning it
                    // off only clears the flag.
                    Screen.SetResolution(Screen.currentResolution.width, Screen.currentResolution.height, true);
                }
                else
                {
                    Screen.fullScreen = false;
                }
            }
        }

        public static void Load()
        {
            // The Language key marks whether settings were ever stored; the volumes are written
            // together with it.
            if (!PlayerPrefs.HasKey("Language"))
            {
                Language = Language.English;
                MusicVolume = 0.5f;
                SoundVolume = 0.5f;
            }
            else
            {
                LocalizationManager.Get.CurrentLanguage = Language;
                AudioPlayer.Get.MusicVolume = MusicVolume;
                AudioPlayer.Get.SoundVolume = SoundVolume;
            }
        }

        public static void Save()
        {
            PlayerPrefs.Save();
        }
    }
}
