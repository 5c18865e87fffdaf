using System;
using System.Globalization;
using System.Linq;
using StreamGame.GameRules;
using StreamGame.Gui;
using UnityEngine;
using Zenject;

namespace StreamGame.Example
{
	/// <summary>
	/// The start: does Unity's part on the stand-in in stubs/. It builds the scene's root
	/// objects, runs the installer and the injection, then runs frames at 60 a simulated second.
	/// </summary>
	public static class Program
	{
		public const float FrameLength = 1f / 60;

		public static int Main(string[] args)
		{
			var seconds = args.Length > 0 ? float.Parse(args[0], CultureInfo.InvariantCulture) : 10f;
			var controller = BuildScene();
			if (Rules.Get != null)
			{
				Console.WriteLine("Rules loaded: {0} events, {1} buffs, {2} items", Rules.Get.Events.Count(), Rules.Get.Buffs.Count(), Rules.Get.Items.Count());
			}

			for (var frame = 0; frame < seconds * 60 && !EngineLoop.QuitRequested; frame++)
			{
				EngineLoop.RunFrame(FrameLength);
			}

			return 0;
		}

		/// <summary>
		/// The scene's root: GuiWindowStack (one blank prefab for each GuiWindow type), then
		/// GameController and GameInstaller; the composition root runs the installer and injects
		/// them in that order, so the stack is ready when the controller opens the first window.
		/// </summary>
		public static GameController BuildScene()
		{
			var prefabs = new GameObject("Prefabs");
			prefabs.SetActive(false);
			var windowTypes = typeof(GuiWindow).Assembly.GetTypes()
				.Where(type => typeof(GuiWindow).IsAssignableFrom(type) && !type.IsAbstract);

			var root = new GameObject("Scene");
			var stack = root.AddComponent<GuiWindowStack>();
			stack.WindowPrefabs = windowTypes.Select(type =>
			{
				var prefab = new GameObject(type.Name);
				prefab.transform.SetParent(prefabs.transform, false);
				prefab.AddComponent(type);
				return prefab;
			}).ToArray();
			stack.Opened += window => Console.WriteLine("Window opened: " + window.GetType().Name);

			var controller = root.AddComponent<GameController>();
			// The stand-in fills the unset reference with a blank stack; the scene's is this one.
			UnityEngine.Object.Destroy(controller.Windows.gameObject);
			controller.Windows = stack;
			root.AddComponent<GameInstaller>();
			root.AddComponent<SceneCompositionRoot>().Run();
			return controller;
		}
	}
}
