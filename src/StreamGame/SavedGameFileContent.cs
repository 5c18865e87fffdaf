/*
 * Snapshots a game for a save file. Display fields are copied for the load menu, and the full
 * Game.State is stored as UTF-8 JSON bytes with an MD5 hex checksum. IsChecksumValid hashes the
 * stored bytes again and compares, and GetState parses them back into a state.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Security.Cryptography;
using Newtonsoft.Json;
using UnityEngine;
using StreamGame.Base;
using StreamGame.GameRules;
using StreamGame.Util;

namespace StreamGame
{
	public class SavedGameFileContent : IAppearanceSource
	{
		public const int VERSION = 1;

		private SavedGameFileContent()
		{
		}
		
		public SavedGameFileContent(Game game, string saveName)
		{
			SaveName = saveName;
			Version = VERSION;
			StreamerName = game.Streamer.Name;
			Gender = game.Streamer.Gender;
			Level = game.Streamer.Level;
			Experience = game.Streamer.Experience;
			ExperienceMax = game.Streamer.ExperienceMax;
			Rage = game.Streamer.Rage;
			RageMax = Rules.Get.RageMax;
			RageType = game.Streamer.RageType;
			// Keeps only the calendar day and drops the time of day.
			Date = new DateTime(game.GameTimer.Date.Year, game.GameTimer.Date.Month, game.GameTimer.Date.Day);
			GameSpeed = game.GameTimer.GameSpeed;
			Cash = game.Streamer.Cash;
			// The casts truncate any fractional online or follower count.
			Online = (int)game.Channel.Online;
			FollowersCount = (int)game.Channel.FollowersCount;
			SubscribersCount = game.Channel.SubscribersCount;
			CurrentGenre = game.Genres.CurrentGenre;
			Hairstyle = game.Streamer.Hairstyle;
			SpecialHairstyle = game.Streamer.SpecialHairstyle;
			// GetColor indexes this list by the enum's int value, so the list order must match
			// those values.
			Colors = EnumHelper<AppearanceColorType>.All.Select(c => game.Streamer.GetColor(c)).ToReadOnlyList();
			GameState = GetStateBytes(game);
			// Must follow GameState because CalcChecksum hashes those bytes.
			Checksum = CalcChecksum();
		}
		
		public string SaveName { get; private set; }
		public int Version { get; private set; }
		public byte[] GameState { get; private set; }
		public string Checksum { get; private set; }

		#region Displayed

		public string StreamerName { get; private set; }
		public Gender Gender { get; private set; }
		public int Level { get; private set; }
		public int Experience { get; private set; }
		public int ExperienceMax { get; private set; }
		
		public float Rage { get; private set; }
		public float RageMax { get; private set; }
		public RageType RageType { get; private set; }
		
		public DateTime Date { get; private set; }
		public GameSpeed GameSpeed { get; private set; }
		public float Cash { get; private set; }
		public int Online { get; private set; }
		public int FollowersCount { get; private set; }
		public int SubscribersCount { get; private set; }
		public Genre CurrentGenre { get; private set; }
		
		public int Hairstyle { get; private set; }
		public int? SpecialHairstyle { get; private set; }
		public IList<int> Colors { get; private set; }
		public int GetColor(AppearanceColorType colorType)
		{
			// Returns 0 when no colors were stored.
			if (Colors == null)
			{
				return 0;
			}
			return Colors[(int)colorType];
		}

		#endregion
		
		public bool IsChecksumValid()
		{
			// A missing GameState counts as invalid, which also keeps CalcChecksum from hashing
			// null.
			if (GameState == null)
			{
				return false;
			}
			return Checksum == CalcChecksum();
		}

		public Game.State GetState()
		{
			var json = System.Text.Encoding.UTF8.GetString(GameState);
			return JsonConvert.DeserializeObject<Game.State>(json); 
		}

		private byte[] GetStateBytes(Game game)
		{
			var state = new Game.State(game);
			var json = JsonConvert.SerializeObject(state);
			return System.Text.Encoding.UTF8.GetBytes(json);
		}

		private string CalcChecksum()
		{
			using (var md5 = MD5.Create())
			{
				var hash = md5.ComputeHash(GameState);
				var sBuilder = new System.Text.StringBuilder();
				foreach (var b in hash)
				{
					// Each byte becomes two uppercase hex digits, so the 16-byte MD5 hash gives a
					// 32-character string.
					sBuilder.Append(b.ToString("X2"));
				}
				return sBuilder.ToString();
			}
		}
	}
}
