/*
 * Checks AudioPlayer through its child AudioSources, which Source finds by name. The tests cover
 * the music source's track order, the winter and minigame overrides, and the ten looped-sound
 * channels. They also set volumes from the options window and read them again in a second TestGame
 * on the same data path. Playing asserts that a source is playing before it returns the clip name,
 * so each music check also proves the music has not stopped.
 */
using System.Collections.Generic;
using System.Linq;
using StreamGame.Audio;
using StreamGame.Gui;
using StreamGame.Gui.MainMenu;
using StreamGame.Gui.Options;
using UnityEngine;
using Xunit;

namespace StreamGame.Tests
{
	public class AudioTests
	{
		[Fact]
		public void MusicPlaysThePlaylistInTurnAndWinterAndMinigameMusicReplaceItUntilRemoved()
		{
			using var game = new TestGame();
			var music = Source("MusicAudioSource");
			Assert.Equal("Sounds/Music/track_1", Playing(music));
			game.Run(1);
			Assert.Equal("Sounds/Music/track_1", Playing(music));

			// The stand-in's clips have no length: a track ends when its source stops.
			var played = new List<string>();
			// Each stop followed by a 0.1 second frame makes the player start the next track;
			// after track_3 the order wraps back to track_1.
			for (var i = 0; i < 4; i++)
			{
				music.Stop();
				game.Run(0.1f);
				played.Add(Playing(music));
			}
			Assert.Equal(new[] { "Sounds/Music/track_2", "Sounds/Music/track_3", "Sounds/Music/track_1", "Sounds/Music/track_2" }, played);

			// The room's window plays winter music from 15 December to 15 February; the game starts
			// on 01.01.2012.
			var g = game.StartNewGame();
			game.SetSpeed(GameSpeed.VeryFast);
			game.RunDays(1);
			Assert.Equal("Sounds/Music/Winter", Playing(music));
			music.Stop();
			game.Run(0.1f);
			Assert.Equal("Sounds/Music/Winter", Playing(music));

			// The override takes effect at once, without a frame, and RemoveOverridenMusic brings
			// the winter music back immediately.
			var minigame = AudioPlayer.Get.AddOverridenMusic("Minigame");
			Assert.Equal("Sounds/Music/Minigame", Playing(music));
			AudioPlayer.Get.RemoveOverridenMusic(minigame);
			Assert.Equal("Sounds/Music/Winter", Playing(music));
			// Removing it again changes nothing.
			music.Stop();
			AudioPlayer.Get.RemoveOverridenMusic(minigame);
			Assert.False(music.isPlaying);
			game.Run(0.1f);

			// Runs quarter-second frames, calling game.Answer on each one, while the date is on or
			// before 15.02. The music must be winter on each of those frames, and the playlist is
			// back on 16.02.
			while (g.GameTimer.Date <= "15.02.2012")
			{
				Assert.Equal("Sounds/Music/Winter", Playing(music));
				game.Answer();
				EngineLoop.RunFrame(0.25f);
			}
			Assert.Equal("16.02.2012", g.GameTimer.Date.ToSaveString());
			Assert.Equal("Sounds/Music/track_2", Playing(music));
		}

		[Fact]
		public void LoopedSoundsTakeFreeChannelsUntilStoppedAndOneShotsTakeNone()
		{
			using var game = new TestGame();
			var clip = Resources.Load<AudioClip>("Sounds/Loop");
			var player = AudioPlayer.Get;

			player.PlaySound("OneShot");
			// Eleven calls share ten channels: they get channels 0 to 9 in order, and the eleventh
			// gets -1, meaning no free channel.
			var channels = Enumerable.Range(0, 11).Select(i => player.PlaySoundLooped(clip)).ToList();

			Assert.Equal(Enumerable.Range(0, 10).Append(-1), channels);
			Assert.All(Enumerable.Range(0, 10), i => Assert.True(Source("LoopAudioSource" + i).loop));
			// Stopping channel -1 changes nothing. Stopping channel 3 frees it, so the next loop
			// takes 3 and the one after finds none free.
			player.StopSoundLoop(-1);
			player.StopSoundLoop(3);
			Assert.False(Source("LoopAudioSource3").isPlaying);
			Assert.Equal(3, player.PlaySoundLooped(clip));
			Assert.Equal(-1, player.PlaySoundLooped(clip));

			// StopAllSounds frees every loop channel but leaves the music playing.
			player.StopAllSounds();
			Assert.DoesNotContain(Enumerable.Range(0, 10), i => Source("LoopAudioSource" + i).isPlaying);
			Assert.Equal(0, player.PlaySoundLooped(clip));
			Assert.True(Source("MusicAudioSource").isPlaying);
			Assert.Empty(game.Errors);
		}

		[Fact]
		public void VolumesFollowTheOptionsSlidersAndAreKeptForTheNextRun()
		{
			string dataPath;
			using (var game = new TestGame())
			{
				dataPath = game.DataPath;
				var opened = new List<GuiWindow>();
				game.Controller.Windows.Opened += opened.Add;
				game.Run(7);
				Assert.Equal(0.5f, Source("MusicAudioSource").volume);
				Assert.Equal(0.5f, Source("OneShotAudioSource").volume);

				// The options window is opened with the main menu's button and picked up through
				// the Opened event.
				opened.OfType<MainMenuScreen>().Single().OptionsButton.onClick.Invoke();
				var options = opened.OfType<OptionsWindow>().Single();
				Assert.Equal(0.5f, options.MusicVolumeSlider.value);
				options.MusicVolumeSlider.value = 0.2f;
				Assert.Equal(0.2f, Source("MusicAudioSource").volume);
				// The music slider changes only the music source; the loop sources keep 0.5.
				Assert.Equal(0.5f, Source("LoopAudioSource0").volume);
				options.SoundVolumeSlider.value = 0.8f;
				Assert.Equal(0.2f, Source("MusicAudioSource").volume);
				Assert.All(AudioPlayer.Get.GetComponentsInChildren<AudioSource>().Where(s => s.name != "MusicAudioSource"),
					source => Assert.Equal(0.8f, source.volume));
				options.CloseButton.onClick.Invoke();
				Assert.Empty(game.Errors);
			}

			using (var next = new TestGame(dataPath))
			{
				// The second run reads the saved volumes from the same data path before any frame
				// runs.
				Assert.Equal(0.2f, GameOptions.MusicVolume);
				Assert.Equal(0.2f, Source("MusicAudioSource").volume);
				Assert.Equal(0.8f, Source("OneShotAudioSource").volume);
				Assert.Equal(0.8f, Source("LoopAudioSource9").volume);
			}
		}

		/// <summary>
		/// Single throws if no source, or more than one, carries the name.
		/// </summary>
		private static AudioSource Source(string name)
		{
			return AudioPlayer.Get.GetComponentsInChildren<AudioSource>().Single(source => source.name == name);
		}

		private static string Playing(AudioSource source)
		{
			Assert.True(source.isPlaying);
			return source.clip.name;
		}
	}
}
