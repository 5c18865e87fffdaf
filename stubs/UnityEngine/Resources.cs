// Stand-in for part of the Unity engine: Resources, reading text assets from the Resources folder beside the program.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace UnityEngine
{
    /// <summary>
    /// TextAssets are files under AppContext.BaseDirectory/Resources (path without extension,
    /// '/' or '\' separators). Any other asset type (sprites, audio clips, ...) is a blank
    /// placeholder named by the path; LoadAll of those gives an empty array.
    /// </summary>
    public static class Resources
    {
        private static string Root
        {
            get { return Path.Combine(AppContext.BaseDirectory, "Resources"); }
        }

        public static T Load<T>(string path) where T : Object
        {
            if (path == null)
                return null;

            if (typeof(T) == typeof(TextAsset))
            {
                var file = FindFile(path);
                return file == null ? null : (T) (Object) ReadTextAsset(file);
            }

            if (typeof(T).IsAbstract)
                return null;
            var placeholder = (T) Activator.CreateInstance(typeof(T), true);
            placeholder.name = path;
            return placeholder;
        }

        public static T[] LoadAll<T>(string path) where T : Object
        {
            if (path == null || typeof(T) != typeof(TextAsset))
                return new T[0];

            var folder = ToFullPath(path);
            if (!Directory.Exists(folder))
                return new T[0];

            return Directory.GetFiles(folder)
                .Where(f => !f.EndsWith(".meta", StringComparison.OrdinalIgnoreCase))
                .OrderBy(f => Path.GetFileName(f), StringComparer.Ordinal)
                .Select(f => (T) (Object) ReadTextAsset(f))
                .ToArray();
        }

        private static string ToFullPath(string path)
        {
            var parts = path.Split(new[] { '/', '\\' }, StringSplitOptions.RemoveEmptyEntries);
            return Path.Combine(new[] { Root }.Concat(parts).ToArray());
        }

        /// <summary>The file whose name without extension is the path's last part (exact case first).</summary>
        private static string FindFile(string path)
        {
            var full = ToFullPath(path);
            var folder = Path.GetDirectoryName(full);
            var name = Path.GetFileName(full);
            if (string.IsNullOrEmpty(name) || folder == null || !Directory.Exists(folder))
                return null;

            var candidates = Directory.GetFiles(folder)
                .Where(f => !f.EndsWith(".meta", StringComparison.OrdinalIgnoreCase))
                .OrderBy(f => f, StringComparer.Ordinal)
                .ToList();
            return candidates.FirstOrDefault(f => Path.GetFileNameWithoutExtension(f) == name)
                ?? candidates.FirstOrDefault(f => string.Equals(Path.GetFileNameWithoutExtension(f), name, StringComparison.OrdinalIgnoreCase));
        }

        private static TextAsset ReadTextAsset(string file)
        {
            return new TextAsset(File.ReadAllText(file, Encoding.UTF8)) { name = Path.GetFileNameWithoutExtension(file) };
        }
    }
}
