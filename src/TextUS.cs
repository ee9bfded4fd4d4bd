/*
 * English UI strings at the same indices as the Russian table, written into a static array on
 * Awake.
 */
using UnityEngine;

public class TextUS : MonoBehaviour
{
	/// <summary>
	/// The array is static, so each instance's Awake rewrites the same shared array; slots 18 and
	/// 19 stay null.
	/// </summary>
	public static string[] RemText = new string[20];
	/// <summary>
	/// Unlike the Russian table, index 0 is not empty: the chained assignment gives 0 and 1 the
	/// same game-over text.
	/// </summary>
	void Awake()
	{
		//0
		RemText[0] = RemText[1] = "GAME  OVER";
		// 1 Cave Restart
		RemText[2] = "Level  Restart";

		// 2 New Game
		RemText[3] = "New Game";

		// 3 Download Level
		RemText[4] = "Download the Game";

		// 4 Help / Settings
		RemText[5] = "Help / Settings";

		// 5 Back In Game
		RemText[6] = "Back in the Game";

		// 6 Quit Game
		RemText[7] = "Quit the Game";

		// 7 Main Menu
		RemText[8] = "Main  Menu";

		// 8 Mouse Sensitivity
		RemText[9] = "Mouse Sensitivity";

		// 9 Назначение клавиш
		RemText[10] = "Move  -  <color=grey> W.S.D.A. </color>\n Jump  -  <color=grey> space </color>\n Take / Put objects  -  <color=grey> F </color> \n The interaction with the object  -  <color=grey> E </color>\n Flashlight  -  <color=grey> L / Right Mouse Button </color>";
		//10 closs button
		RemText[11] = "Close";

		//11 HOW TO play PAUSE MENU
		RemText[12] = "HELP / SETTINGS";

		//12 invertmouse
		RemText[13] = "Inverse Mouse";

		//13 story Pauseemonu +
		RemText[14] = "SALVATION FROM DREAMS";
		// Story body text; the \n line breaks and the spaces around them are part of what is
		// displayed.
		RemText[15] = "The evil sorcerer Watchmaker put to sleep your little brother and broke the clock so they couldn't go. \n Now a dream for your younger brother will last forever.  \n \n To awaken the brother you need to find all parts to repair the clock.\n Only then will the spell of the watchmaker will subside and your brother will Wake up. \n \n You have 4 hours. For every hour you have to find a few details.  Avoid the watchmaker's helpers,  they will hunt you to stoped. \n \n Good luck in saving your little brother from the spell of a watchmaker.";

		//14 PLAY
		RemText[16] = "CONTINUE > > ";

		//15 Crouch
		RemText[17] = "Crouch";
	}
}
