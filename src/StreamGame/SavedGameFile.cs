/*
 * Pairs a save's parsed content with facts about its file, and chooses the name to show: the
 * player's save name, or a localized label for an autosave.
 */
using System;
using System.IO;
using StreamGame.Localization;
using StreamGame.Serialization;

namespace StreamGame
{
	public class SavedGameFile
	{
		public SavedGameFile(SavedGameFileContent content, FileSystemInfo fileInfo, AutosaveType? autosaveType)
		{
			Content = content;
			FileName = fileInfo.Name;
			FullFileName = fileInfo.FullName;
			CreationTime = fileInfo.CreationTime;
			AutosaveType = autosaveType;
		}

		public SavedGameFileContent Content { get; private set; }

		public string FileName { get; private set; }
		public string FullFileName { get; private set; }

		public DateTime CreationTime { get; private set; }
		public AutosaveType? AutosaveType { get; private set; }

		public string DisplayedName
		{
			get
			{
				if (AutosaveType == null)
				{
					return Content.SaveName;
				}
				// The key is "gui_autosave_type_" plus the enum name.
				return LocalizationManager.Get.GetString("gui_autosave_type_" + AutosaveType);
			}
		}
	}
}
