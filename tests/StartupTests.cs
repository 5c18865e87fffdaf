using System.Collections.Generic;
using System.Linq;
using StreamGame.Gui;
using StreamGame.Gui.MainMenu;
using StreamGame.Localization;
using Xunit;

namespace StreamGame.Tests
{
	public class StartupTests
	{
		[Fact]
		public void StartOpensDisclaimerThenMainMenuAfterSixSeconds()
		{
			using var game = new TestGame();
			var opened = new List<string>();
			game.Controller.Windows.Opened += window => opened.Add(window.GetType().Name);

			game.Run(5.5f);
			Assert.Empty(opened);
			game.Run(1.5f);

			Assert.Equal(new[] { nameof(MainMenuScreen) }, opened);
			Assert.Empty(game.Errors);
		}
	}
}
