/*
 * Starts the game on an empty save and checks the language screen, the keys the first launch
 * writes, and that a second launch from the same save goes straight to the main menu. The second
 * test sends bad commands to the test host and expects an error line back while the game keeps
 * running.
 */
using UnityEngine;
using Xunit;

[Collection("engine")]
public class StartTests
{
	[Fact]
	public void FirstRunAsksTheLanguageThenSeedsTheSave()
	{
		Play.Start();
		Assert.Equal("active", Play.Show("MENU_MANAGER.START_UI"));
		Assert.Equal("inactive", Play.Show("MENU_MANAGER.MAINMENU_UI"));
		Assert.False(Object.FindObjectOfType<MENU_MANAGER>().enabled);
		// No language is chosen for the player: CONTINUE stays greyed until a toggle is shown.
		Assert.Equal("inactive inactive active, not interactable", string.Join(" ", Play.Show("MENU_MANAGER.SELECT_ENG"), Play.Show("MENU_MANAGER.SELECT_RUS"), Play.Show("MENU_MANAGER.CONTINUE_BUTTON")));
		// Picking Russian unlocks CONTINUE and shows the title in Russian; continuing loads scene
		// 0 and writes the language, voice and money keys.
		Play.Run("tap MENU_MANAGER.SELECT_RUS_");
		Assert.Equal("active, interactable", Play.Show("MENU_MANAGER.CONTINUE_BUTTON"));
		Assert.Equal("ВЫБОР ЯЗЫКА", Play.Show("MENU_MANAGER.TITLE_TXT"));
		Assert.Contains("scene 0", Play.Run("tap MENU_MANAGER.CONTINUE", "wait 1"));
		Assert.Equal("1", Play.Show("LANGUAGE"));
		Assert.Equal("1", Play.Show("RUS_VOICE"));
		Assert.Equal("3500", Play.Show("PLAYER_MONEY"));
		Assert.Equal("0", Play.Show("CAR1"));
		Assert.Equal("True", Play.Show("DEFAULT_CONFIG"));
		Assert.Equal("active", Play.Show("MENU_MANAGER.MAINMENU_UI"));
		Assert.NotNull(GameObject.Find("CHARACTER_0(Clone)"));

		Play.Start(Play.SaveDir);
		Play.Run("wait 0.5");
		Assert.True(Object.FindObjectOfType<MENU_MANAGER>().enabled);
		Assert.Equal("active", Play.Show("MENU_MANAGER.MAINMENU_UI"));
		Assert.Equal(1, MENU_MANAGER.LANGUAGE);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void UnknownCommandsClassesAndMethodsPrintAnErrorAndTheHostGoesOn()
	{
		// An unknown command, class, method or trigger each return a line starting with "error:",
		// and the start screen stays up after all of them.
		Play.Start();
		Assert.StartsWith("error:", Play.Run("jump")[0]);
		Assert.StartsWith("error:", Play.Run("tap NOBODY.CONTINUE")[0]);
		Assert.StartsWith("error:", Play.Run("tap MENU_MANAGER.NO_SUCH_METHOD")[0]);
		Assert.StartsWith("error:", Play.Run("enter NOTHING_HERE")[0]);
		Assert.Equal("active", Play.Show("MENU_MANAGER.START_UI"));
	}
}
