/*
 * Holds the game's colour tables and turns background choices into colours and overlay settings.
 * Awake fills shared static arrays: nine default platform colours, 35 background colours that each
 * carry their own nine platform colours, brightened world-button colours derived from the
 * backgrounds, and menu and editor palettes copied from those. It then tints the block materials.
 * Because the arrays are static, any script can read them once this Awake has run; reading them
 * earlier gives default Color32 entries. get_background_colours turns an editor button number into
 * a background row, update_special_platform_colours copies that row's platform colours onto
 * blockMaterials, and change_overlay_index stores an overlay number for a background in a static
 * field.
 */
using UnityEngine;

public class Colours : SceneSingleton<Colours>
{
	/// <summary>
	/// Tinted in place by Awake and update_special_platform_colours; both index it up to 7, so it
	/// needs at least eight entries. Setting .color changes the Material object itself, so every
	/// renderer sharing one of these materials changes colour together.
	/// </summary>
	public Material[] blockMaterials;

	/// <summary>
	/// Static, so the value outlives this instance and can be read from any scene; it stays 0 only
	/// until change_overlay_index is first called, since every call writes 1, 2, 5, 6 or 7.
	/// </summary>
	public static int camera_overlay_index = 0; //0 = no change, this value is used on start in game to determine whether to overlay the background

	/// <summary>
	/// Starts from 1 and lets each matching test overwrite it; the tested numbers don't overlap, so
	/// at most one test hits. Example: background 9 gives 7, 18 gives 5, and 12 matches nothing and
	/// stays 1. Negative or out-of-range numbers are not rejected and simply give 1, as do
	/// backgrounds 0, 1, 8, 11, 12, 17, 20, 22, 23, 30 and 34.
	/// </summary>
	public void change_overlay_index(int background_index) //MAP PICTURE NUMBERS TO CORRECT OVERLAY SHADER
	{
		//1 = DEFAULT SHADER - NO CHANGES
		camera_overlay_index = 1;

		//2 = DISTORT?? OR MAP N
		if(background_index == 33)
		{
			// Background 33 is the only one that selects 2.
			camera_overlay_index = 2;
		}

		//5 = eff 1 shader
		if(background_index == 18)
		{
			// Backgrounds 18, 19 and 28 all select 5.
			camera_overlay_index = 5;
		}
		if(background_index == 19)
		{
			camera_overlay_index = 5;
		}
		if(background_index == 28)
		{
			camera_overlay_index = 5;
		}


		//6 = eff 2 shader
		if(background_index == 7)
		{
			// The 6 group covers backgrounds 2–7, 10, 13–16, 21, 24–27, 29, 31 and 32; its tests
			// are not in numeric order, but since none overlap, their order doesn't change the
			// result.
			camera_overlay_index = 6;
		}
		if(background_index == 24)
		{
			camera_overlay_index = 6;
		}
		if(background_index == 2)
		{
			camera_overlay_index = 6;
		}
		if(background_index == 3)
		{
			camera_overlay_index = 6;
		}
		if(background_index == 4)
		{
			camera_overlay_index = 6;
		}
		if(background_index == 5)
		{
			camera_overlay_index = 6;
		}
		if(background_index == 6)
		{
			camera_overlay_index = 6;
		}
		if(background_index == 10)
		{
			camera_overlay_index = 6;
		}
		if(background_index == 13)
		{
			camera_overlay_index = 6;
		}
		if(background_index == 14)
		{
			camera_overlay_index = 6;
		}
		if(background_index == 15)
		{
			camera_overlay_index = 6;
		}
		if(background_index == 16)
		{
			camera_overlay_index = 6;
		}
		if(background_index == 21)
		{
			camera_overlay_index = 6;
		}
		if(background_index == 25)
		{
			camera_overlay_index = 6;
		}
		if(background_index == 26)
		{
			camera_overlay_index = 6;
		}
		if(background_index == 27)
		{
			camera_overlay_index = 6;
		}
		if(background_index == 29)
		{
			camera_overlay_index = 6;
		}
		if(background_index == 31)
		{
			camera_overlay_index = 6;
		}
		if(background_index == 32)
		{
			camera_overlay_index = 6;
		}

		//7 = eff 3 shader
		if(background_index == 9)
		{
			// Background 9 is the only one that selects 7.
			camera_overlay_index = 7;
		}

		// Logs on every call, after the final value is chosen, whichever branch matched.
		Debug.Log ("OVERLAY 6 + background_index =------------------------------------------ " + background_index);
	}


	/// <summary>
	/// Fills the static tables in dependency order. The defaults come first, since row 12 and the
	/// menu palette copy them, and the backgrounds next, since the world-button colours are derived
	/// from them. The world buttons come before the menu palette, which copies three of them, and
	/// the menu palette before the editor palette, which copies six. Moving a block above one it
	/// reads from would copy default, transparent-black entries.
	/// </summary>
	void Awake()
	{
		// Only slots 0–8 of the 12-slot array are filled; these feed the block material tint at
		// the end of Awake, row 12 and the first six menu colours.
		GAME_platforms_default[0] = new Color32(0,0,0, 255); //BLACK
		GAME_platforms_default[1] = new Color32(25,50,100, 255); //NAVY BLUE
		GAME_platforms_default[2] = new Color32(255,60,70, 255); //RED
		GAME_platforms_default[3] = new Color32(58,220,255, 255); //BLUE
		GAME_platforms_default[4] = new Color32(138,255,79, 255); //GREEN
		GAME_platforms_default[5] = new Color32(200,80,255, 255); //PURPLE
		GAME_platforms_default[6] = new Color32(255,255,255, 255); //WHITE
		GAME_platforms_default[7] = new Color32(255,245,40, 255); //YELLOW
		GAME_platforms_default[8] = new Color32(255,150,25, 255); //ORANGE
		//BACKGROUND & EVERYTHING NORMAL EXCEPT (slanted) PLATFORM GRAPHICS
		//normal plats are colours above (blue,red,white,dark*,green,yellow,orange)

		///00
		GAME_back_[0] = new Color32(76,80,185, 255); //PURPLE (slanted)
		//NORMAL PLATFORMS
		GAME_platforms_back_[0,0] = new Color32(0,0,0, 255);
		// Each background row keeps the nine-column order of GAME_platforms_default, so column n
		// here stands in for default n on that background; column 0 is black in every row.
		GAME_platforms_back_[0,1] = new Color32(43,39,104, 255);
		GAME_platforms_back_[0,2] = new Color32(255,60,70, 255);
		GAME_platforms_back_[0,3] = new Color32(58,220,255, 255);
		GAME_platforms_back_[0,4] = new Color32(138,255,79, 255);
		GAME_platforms_back_[0,5] = new Color32(200,80,255, 255);
		GAME_platforms_back_[0,6] = new Color32(255,255,255, 255);
		GAME_platforms_back_[0,7] = new Color32(255,245,40, 255);
		GAME_platforms_back_[0,8] = new Color32(255,150,25, 255);
		///01
		GAME_back_[1] = new Color32(40,150,187, 255);  //BLUE (slanted)
		//NORMAL PLATFORMS
		GAME_platforms_back_[1,0] = new Color32(0,0,0, 255);
		GAME_platforms_back_[1,1] = new Color32(25,60,95, 255);
		GAME_platforms_back_[1,2] = new Color32(255,60,70, 255);
		GAME_platforms_back_[1,3] = new Color32(58,220,255, 255);
		GAME_platforms_back_[1,4] = new Color32(102,255,79, 255);
		GAME_platforms_back_[1,5] = new Color32(200,80,255, 255);
		GAME_platforms_back_[1,6] = new Color32(255,255,255, 255);
		GAME_platforms_back_[1,7] = new Color32(255,245,40, 255);
		GAME_platforms_back_[1,8] = new Color32(255,112,25, 255);
		///02
		GAME_back_[2] = new Color32(148,247,82, 255);  //GREEN (slanted)
		//NORMAL PLATFORMS
		GAME_platforms_back_[2,0] = new Color32(0,0,0, 255);
		GAME_platforms_back_[2,1] = new Color32(75,54,96, 255);
		GAME_platforms_back_[2,2] = new Color32(255,100,154, 255);
		GAME_platforms_back_[2,3] = new Color32(97,228,255, 255);
		GAME_platforms_back_[2,4] = new Color32(79,238,113, 255);
		GAME_platforms_back_[2,5] = new Color32(197,154,255, 255);
		GAME_platforms_back_[2,6] = new Color32(255,255,255, 255);
		GAME_platforms_back_[2,7] = new Color32(255,162,102, 255);
		GAME_platforms_back_[2,8] = new Color32(255,153,104, 255);
		///03
		GAME_back_[3] = new Color32(90,255,138, 255);  //GREEN (slanted)
		//NORMAL PLATFORMS
		GAME_platforms_back_[3,0] = new Color32(0,0,0, 255);
		GAME_platforms_back_[3,1] = new Color32(63,110,133, 255);
		GAME_platforms_back_[3,2] = new Color32(255,100,154, 255);
		GAME_platforms_back_[3,3] = new Color32(95,219,255, 255);
		GAME_platforms_back_[3,4] = new Color32(66,237,160, 255);
		GAME_platforms_back_[3,5] = new Color32(197,154,255, 255);
		GAME_platforms_back_[3,6] = new Color32(255,255,255, 255);
		GAME_platforms_back_[3,7] = new Color32(255,179,96, 255);
		GAME_platforms_back_[3,8] = new Color32(255,173,104, 255);
		///04
		GAME_back_[4] = new Color32(41,240,0, 255);  //GREEN (slanted)
		//NORMAL PLATFORMS
		GAME_platforms_back_[4,0] = new Color32(0,0,0, 255);
		GAME_platforms_back_[4,1] = new Color32(30,60,20, 255);
		GAME_platforms_back_[4,2] = new Color32(255,64,74, 255);
		GAME_platforms_back_[4,3] = new Color32(109,246,255, 255);
		GAME_platforms_back_[4,4] = new Color32(178,255,99, 255);
		GAME_platforms_back_[4,5] = new Color32(219,139,255, 255);
		GAME_platforms_back_[4,6] = new Color32(255,255,255, 255);
		GAME_platforms_back_[4,7] = new Color32(238,255,83, 255);
		GAME_platforms_back_[4,8] = new Color32(255,172,55, 255);
		///05
		GAME_back_[5] = new Color32(26,255,230, 255);  //GREEN (slanted)
		//NORMAL PLATFORMS
		GAME_platforms_back_[5,0] = new Color32(0,0,0, 255);
		GAME_platforms_back_[5,1] = new Color32(75,54,96, 255);
		GAME_platforms_back_[5,2] = new Color32(255,68,133, 255);
		GAME_platforms_back_[5,3] = new Color32(84,183,255, 255);
		GAME_platforms_back_[5,4] = new Color32(193,255,104, 255);
		GAME_platforms_back_[5,5] = new Color32(178,103,255, 255);
		GAME_platforms_back_[5,6] = new Color32(255,255,255, 255);
		GAME_platforms_back_[5,7] = new Color32(255,193,67, 255);
		GAME_platforms_back_[5,8] = new Color32(255,150,25, 255);
		///06
		GAME_back_[6] = new Color32(255,210,0, 255);  //YELLOW (islanded)
		//NORMAL PLATFORMS
		GAME_platforms_back_[6,0] = new Color32(0,0,0, 255);
		GAME_platforms_back_[6,1] = new Color32(70,63,95, 255);
		GAME_platforms_back_[6,2] = new Color32(255,71,99, 255);
		GAME_platforms_back_[6,3] = new Color32(25,220,255, 255);
		GAME_platforms_back_[6,4] = new Color32(97,255,79, 255);
		GAME_platforms_back_[6,5] = new Color32(200,80,255, 255);
		GAME_platforms_back_[6,6] = new Color32(255,255,255, 255);
		GAME_platforms_back_[6,7] = new Color32(255,131,41, 255);
		GAME_platforms_back_[6,8] = new Color32(255,137,36, 255);
		///07
		GAME_back_[7] = new Color32(225,134,0, 255);  //ORANGE (islanded)
		//NORMAL PLATFORMS
		GAME_platforms_back_[7,0] = new Color32(0,0,0, 255);
		GAME_platforms_back_[7,1] = new Color32(58,26,45, 255);
		GAME_platforms_back_[7,2] = new Color32(255,53,77, 255);
		GAME_platforms_back_[7,3] = new Color32(25,220,255, 255);
		GAME_platforms_back_[7,4] = new Color32(79,233,62, 255);
		GAME_platforms_back_[7,5] = new Color32(223,70,232, 255);
		GAME_platforms_back_[7,6] = new Color32(255,255,255, 255);
		GAME_platforms_back_[7,7] = new Color32(230,221,0, 255);
		GAME_platforms_back_[7,8] = new Color32(243,96,24, 255);
		///08
		GAME_back_[8] = new Color32(220,70,18, 255);  //ORANGE (islanded)
		//NORMAL PLATFORMS
		GAME_platforms_back_[8,0] = new Color32(0,0,0, 255);
		GAME_platforms_back_[8,1] = new Color32(70,30,10, 255);
		GAME_platforms_back_[8,2] = new Color32(255,60,70, 255);
		GAME_platforms_back_[8,3] = new Color32(58,220,255, 255);
		GAME_platforms_back_[8,4] = new Color32(138,255,79, 255);
		GAME_platforms_back_[8,5] = new Color32(200,80,255, 255);
		GAME_platforms_back_[8,6] = new Color32(255,255,255, 255);
		GAME_platforms_back_[8,7] = new Color32(255,245,40, 255);
		GAME_platforms_back_[8,8] = new Color32(255,150,25, 255);
		///09
		GAME_back_[9] = new Color32(176,28,86, 255);  //RED (slanted)
		//NORMAL PLATFORMS
		GAME_platforms_back_[9,0] = new Color32(0,0,0,255);
		GAME_platforms_back_[9,1] = new Color32(59,25,85, 255);
		GAME_platforms_back_[9,2] = new Color32(255,60,70, 255);
		GAME_platforms_back_[9,3] = new Color32(58,220,255, 255);
		GAME_platforms_back_[9,4] = new Color32(146,255,79, 255);
		GAME_platforms_back_[9,5] = new Color32(255,80,207, 255);
		GAME_platforms_back_[9,6] = new Color32(255,255,255, 255);
		GAME_platforms_back_[9,7] = new Color32(255,245,40, 255);
		GAME_platforms_back_[9,8] = new Color32(255,150,25, 255);
		///10
		GAME_back_[10] = new Color32(238,0,191, 255);  //RED (islanded)
		//NORMAL PLATFORMS
		GAME_platforms_back_[10,0] = new Color32(0,0,0, 255);
		GAME_platforms_back_[10,1] = new Color32(25,50,100, 255);
		GAME_platforms_back_[10,2] = new Color32(255,60,70, 255);
		GAME_platforms_back_[10,3] = new Color32(58,220,255, 255);
		GAME_platforms_back_[10,4] = new Color32(196,255,79, 255);
		GAME_platforms_back_[10,5] = new Color32(200,80,255, 255);
		GAME_platforms_back_[10,6] = new Color32(255,255,255, 255);
		GAME_platforms_back_[10,7] = new Color32(255,247,40, 255);
		GAME_platforms_back_[10,8] = new Color32(255,138,25, 255);
		///11
		GAME_back_[11] = new Color32(151,14,161, 255);  //RED (islanded)
		//NORMAL PLATFORMS
		GAME_platforms_back_[11,0] = new Color32(0,0,0, 255);
		GAME_platforms_back_[11,1] = new Color32(72,4,102, 255);
		GAME_platforms_back_[11,2] = new Color32(255,60,70, 255);
		GAME_platforms_back_[11,3] = new Color32(25,220,255, 255);
		GAME_platforms_back_[11,4] = new Color32(79,255,96, 255);
		GAME_platforms_back_[11,5] = new Color32(200,80,255, 255);
		GAME_platforms_back_[11,6] = new Color32(255,255,255, 255);
		GAME_platforms_back_[11,7] = new Color32(255,226,40, 255);
		GAME_platforms_back_[11,8] = new Color32(255,104,25, 255);
		///12
		GAME_back_[12] = new Color32(37,106,179, 255);  //BLUE (islanded)
		//NORMAL PLATFORMS
		GAME_platforms_back_[12,0] = GAME_platforms_default[0];
		// Row 12 copies the defaults outright; Color32 is a struct, so these are value copies
		// taken now, and later edits to GAME_platforms_default don't reach this row.
		GAME_platforms_back_[12,1] = GAME_platforms_default[1];
		GAME_platforms_back_[12,2] = GAME_platforms_default[2];
		GAME_platforms_back_[12,3] = GAME_platforms_default[3];
		GAME_platforms_back_[12,4] = GAME_platforms_default[4];
		GAME_platforms_back_[12,5] = GAME_platforms_default[5];
		GAME_platforms_back_[12,6] = GAME_platforms_default[6];
		GAME_platforms_back_[12,7] = GAME_platforms_default[7];
		GAME_platforms_back_[12,8] = GAME_platforms_default[8];
		///13
		GAME_back_[13] = new Color32(184,235,74, 255);  //GREEN (islanded)
		//NORMAL PLATFORMS
		GAME_platforms_back_[13,0] = new Color32(0,0,0, 255);
		GAME_platforms_back_[13,1] = new Color32(75,54,96, 255);
		GAME_platforms_back_[13,2] = new Color32(255,68,133, 255);
		GAME_platforms_back_[13,3] = new Color32(84,183,255, 255);
		GAME_platforms_back_[13,4] = new Color32(14,248,92, 255);
		GAME_platforms_back_[13,5] = new Color32(178,103,255, 255);
		GAME_platforms_back_[13,6] = new Color32(255,255,255, 255);
		GAME_platforms_back_[13,7] = new Color32(255,160,47, 255);
		GAME_platforms_back_[13,8] = new Color32(255,141,57, 255);
		///14
		GAME_back_[14] = new Color32(60,60,60, 255);  //GREY (islanded)
		//NORMAL PLATFORMS
		GAME_platforms_back_[14,0] = new Color32(0,0,0, 255);
		GAME_platforms_back_[14,1] = new Color32(140,140,140, 255);
		GAME_platforms_back_[14,2] = new Color32(255,69,92, 255);
		GAME_platforms_back_[14,3] = new Color32(25,220,255, 255);
		GAME_platforms_back_[14,4] = new Color32(97,255,79, 255);
		GAME_platforms_back_[14,5] = new Color32(228,90,255, 255);
		GAME_platforms_back_[14,6] = new Color32(255,255,255, 255);
		GAME_platforms_back_[14,7] = new Color32(255,246,11, 255);
		GAME_platforms_back_[14,8] = new Color32(255,150,25, 255);
		///15
		GAME_back_[15] = new Color32(26,191,255, 255);  //CYAN (islanded)
		//NORMAL PLATFORMS
		GAME_platforms_back_[15,0] = new Color32(0,0,0, 255);
		GAME_platforms_back_[15,1] = new Color32(24,60,108, 255);
		GAME_platforms_back_[15,2] = new Color32(255,68,99, 255);
		GAME_platforms_back_[15,3] = new Color32(61,235,255, 255);
		GAME_platforms_back_[15,4] = new Color32(97,255,79, 255);
		GAME_platforms_back_[15,5] = new Color32(178,103,255, 255);
		GAME_platforms_back_[15,6] = new Color32(255,255,255, 255);
		GAME_platforms_back_[15,7] = new Color32(235,255,40, 255);
		GAME_platforms_back_[15,8] = new Color32(255,150,25, 255);
		///16
		GAME_back_[16] = new Color32(205,205,205, 255);  //WHITE (islanded)
		//NORMAL PLATFORMS
		GAME_platforms_back_[16,0] = new Color32(0,0,0, 255);
		GAME_platforms_back_[16,1] = new Color32(75,54,96, 255);
		GAME_platforms_back_[16,2] = new Color32(255,68,133, 255);
		GAME_platforms_back_[16,3] = new Color32(84,183,255, 255);
		GAME_platforms_back_[16,4] = new Color32(66,237,160, 255);
		GAME_platforms_back_[16,5] = new Color32(178,103,255, 255);
		GAME_platforms_back_[16,6] = new Color32(255,255,255, 255);
		GAME_platforms_back_[16,7] = new Color32(239,255,78, 255);
		GAME_platforms_back_[16,8] = new Color32(255,164,57, 255);
		///17
		GAME_back_[17] = new Color32(126,126,126, 255);  //GREY (islanded)
		//NORMAL PLATFORMS
		GAME_platforms_back_[17,0] = new Color32(0,0,0, 255);
		GAME_platforms_back_[17,1] = new Color32(49,62,74, 255);
		GAME_platforms_back_[17,2] = new Color32(255,60,70, 255);
		GAME_platforms_back_[17,3] = new Color32(58,220,255, 255);
		GAME_platforms_back_[17,4] = new Color32(138,255,79, 255);
		GAME_platforms_back_[17,5] = new Color32(200,80,255, 255);
		GAME_platforms_back_[17,6] = new Color32(255,255,255, 255);
		GAME_platforms_back_[17,7] = new Color32(255,245,40, 255);
		GAME_platforms_back_[17,8] = new Color32(255,150,25, 255);
		///18
		GAME_back_[18] = new Color32(210,210,210, 255);  //GREY (islanded)
		//NORMAL PLATFORMS
		GAME_platforms_back_[18,0] = new Color32(0,0,0, 255);
		GAME_platforms_back_[18,1] = new Color32(70,84,104, 255);
		GAME_platforms_back_[18,2] = new Color32(179,62,67, 255);
		GAME_platforms_back_[18,3] = new Color32(137,181,230, 255);
		GAME_platforms_back_[18,4] = new Color32(146,186,79, 255);
		GAME_platforms_back_[18,5] = new Color32(161,106,213, 255);
		GAME_platforms_back_[18,6] = new Color32(255,255,255, 255);
		GAME_platforms_back_[18,7] = new Color32(237,192,87, 255);
		GAME_platforms_back_[18,8] = new Color32(227,139,70, 255);
		///19
		GAME_back_[19] = new Color32(242,242,242, 255);  //WHITE (islanded)
		//NORMAL PLATFORMS
		GAME_platforms_back_[19,0] = new Color32(0,0,0, 255);
		GAME_platforms_back_[19,1] = new Color32(85,85,85, 255);
		GAME_platforms_back_[19,2] = new Color32(217,92,122, 255);  //#d95c7a
		GAME_platforms_back_[19,3] = new Color32(181,219,229, 255);
		GAME_platforms_back_[19,4] = new Color32(205,232,220, 255);
		GAME_platforms_back_[19,5] = new Color32(198,175,222, 255);
		GAME_platforms_back_[19,6] = new Color32(255,255,255, 255);
		GAME_platforms_back_[19,7] = new Color32(247,212,154, 255);
		GAME_platforms_back_[19,8] = new Color32(226,196,172, 255);
		///20
		GAME_back_[20] = new Color32(9,20,26, 255);  //BLACK (islanded)
		//NORMAL PLATFORMS
		GAME_platforms_back_[20,0] = new Color32(0,0,0, 255);
		GAME_platforms_back_[20,1] = new Color32(20,50,70, 255);
		GAME_platforms_back_[20,2] = new Color32(255,60,70, 255);
		GAME_platforms_back_[20,3] = new Color32(42,204,252, 255);
		GAME_platforms_back_[20,4] = new Color32(128,255,79, 255);
		GAME_platforms_back_[20,5] = new Color32(116,47,255, 255);
		GAME_platforms_back_[20,6] = new Color32(255,255,255, 255);
		GAME_platforms_back_[20,7] = new Color32(255,245,40, 255);
		GAME_platforms_back_[20,8] = new Color32(255,120,35, 255);
		///21
		GAME_back_[21] = new Color32(17,17,17, 255);  //BLACK (islanded)
		//NORMAL PLATFORMS
		GAME_platforms_back_[21,0] = new Color32(0,0,0, 255);
		GAME_platforms_back_[21,1] = new Color32(43,43,43, 255);
		GAME_platforms_back_[21,2] = new Color32(255,60,70, 255);
		GAME_platforms_back_[21,3] = new Color32(42,204,252, 255);
		GAME_platforms_back_[21,4] = new Color32(128,255,79, 255);
		GAME_platforms_back_[21,5] = new Color32(165,47,255, 255);
		GAME_platforms_back_[21,6] = new Color32(255,255,255, 255);
		GAME_platforms_back_[21,7] = new Color32(255,245,40, 255);
		GAME_platforms_back_[21,8] = new Color32(255,134,25, 255);
		///22
		GAME_back_[22] = new Color32(24,20,46, 255);  //PURPLE (slanted)
		//NORMAL PLATFORMS
		GAME_platforms_back_[22,0] = new Color32(0,0,0, 255);
		GAME_platforms_back_[22,1] = new Color32(44,31,79, 255);
		GAME_platforms_back_[22,2] = new Color32(255,60,109, 255);
		GAME_platforms_back_[22,3] = new Color32(58,255,243, 255);
		GAME_platforms_back_[22,4] = new Color32(184,255,79, 255);
		GAME_platforms_back_[22,5] = new Color32(171,80,255, 255);
		GAME_platforms_back_[22,6] = new Color32(255,255,255, 255);
		GAME_platforms_back_[22,7] = new Color32(255,245,40, 255);
		GAME_platforms_back_[22,8] = new Color32(255,134,57, 255);
		///23
		GAME_back_[23] = new Color32(49,16,47, 255);  //RED (slanted)
		//NORMAL PLATFORMS
		GAME_platforms_back_[23,0] = new Color32(0,0,0, 255);
		GAME_platforms_back_[23,1] = new Color32(76,31,79, 255);
		GAME_platforms_back_[23,2] = new Color32(222,33,80, 255);
		GAME_platforms_back_[23,3] = new Color32(49,211,242, 255);
		GAME_platforms_back_[23,4] = new Color32(184,255,79, 255);
		GAME_platforms_back_[23,5] = new Color32(118,48,223, 255);
		GAME_platforms_back_[23,6] = new Color32(255,255,255, 255);
		GAME_platforms_back_[23,7] = new Color32(255,245,40, 255);
		GAME_platforms_back_[23,8] = new Color32(254,94,43, 255);
		///24
		GAME_back_[24] = new Color32(16,16,53, 255);  //BLUE (slanted)
		//NORMAL PLATFORMS
		GAME_platforms_back_[24,0] = new Color32(0,0,0, 255);
		GAME_platforms_back_[24,1] = new Color32(28,31,101, 255);
		GAME_platforms_back_[24,2] = new Color32(215,45,87, 255);
		GAME_platforms_back_[24,3] = new Color32(35,218,255, 255);
		GAME_platforms_back_[24,4] = new Color32(170,246,60, 255);
		GAME_platforms_back_[24,5] = new Color32(114,44,226, 255);
		GAME_platforms_back_[24,6] = new Color32(255,255,255, 255);
		GAME_platforms_back_[24,7] = new Color32(255,245,56, 255);
		GAME_platforms_back_[24,8] = new Color32(255,116,73, 255);
		///25
		GAME_back_[25] = new Color32(255,245,60, 255);  //YELLOW (slanted)
		//NORMAL PLATFORMS
		GAME_platforms_back_[25,0] = new Color32(0,0,0, 255);
		GAME_platforms_back_[25,1] = new Color32(75,54,96, 255);
		GAME_platforms_back_[25,2] = new Color32(255,68,133, 255);
		GAME_platforms_back_[25,3] = new Color32(84,183,255, 255);
		GAME_platforms_back_[25,4] = new Color32(66,237,160, 255);
		GAME_platforms_back_[25,5] = new Color32(178,103,255, 255);
		GAME_platforms_back_[25,6] = new Color32(255,255,255, 255);
		GAME_platforms_back_[25,7] = new Color32(255,177,118, 255);
		GAME_platforms_back_[25,8] = new Color32(255,169,97, 255);
		///26
		GAME_back_[26] = new Color32(90,97,255, 255);  //PURPLE (slanted)
		//NORMAL PLATFORMS
		GAME_platforms_back_[26,0] = new Color32(0,0,0, 255);
		GAME_platforms_back_[26,1] = new Color32(53,33,103, 255);
		GAME_platforms_back_[26,2] = new Color32(255,100,154, 255);
		GAME_platforms_back_[26,3] = new Color32(80,214,255, 255);
		GAME_platforms_back_[26,4] = new Color32(66,237,160, 255);
		GAME_platforms_back_[26,5] = new Color32(203,108,240, 255);
		GAME_platforms_back_[26,6] = new Color32(255,255,255, 255);
		GAME_platforms_back_[26,7] = new Color32(255,213,46, 255);
		GAME_platforms_back_[26,8] = new Color32(243,154,80, 255);
		///27
		GAME_back_[27] = new Color32(255,90,234, 255);  //PINK (slanted)
		//NORMAL PLATFORMS
		GAME_platforms_back_[27,0] = new Color32(0,0,0, 255);
		GAME_platforms_back_[27,1] = new Color32(75,54,96, 255);
		GAME_platforms_back_[27,2] = new Color32(255,68,133, 255);
		GAME_platforms_back_[27,3] = new Color32(97,228,255, 255);
		GAME_platforms_back_[27,4] = new Color32(159,252,140, 255);
		GAME_platforms_back_[27,5] = new Color32(159,109,255, 255);
		GAME_platforms_back_[27,6] = new Color32(255,255,255, 255);
		GAME_platforms_back_[27,7] = new Color32(253,255,54, 255);
		GAME_platforms_back_[27,8] = new Color32(255,173,104, 255);
		///28
		GAME_back_[28] = new Color32(239,239,239, 255);  //WHITE (islanded)
		//NORMAL PLATFORMS
		GAME_platforms_back_[28,0] = new Color32(0,0,0, 255);
		GAME_platforms_back_[28,1] = new Color32(54,54,54, 255);
		GAME_platforms_back_[28,2] = new Color32(255,68,102, 255);
		GAME_platforms_back_[28,3] = new Color32(33,161,255, 255);
		GAME_platforms_back_[28,4] = new Color32(31,205,126, 255);
		GAME_platforms_back_[28,5] = new Color32(137,52,225, 255);
		GAME_platforms_back_[28,6] = new Color32(255,255,255, 255);
		GAME_platforms_back_[28,7] = new Color32(255,195,54, 255);
		GAME_platforms_back_[28,8] = new Color32(255,146,55, 255);
		///29
		GAME_back_[29] = new Color32(255,100,154, 255);  //PINK (slanted)
		//NORMAL PLATFORMS
		GAME_platforms_back_[29,0] = new Color32(0,0,0, 255);
		GAME_platforms_back_[29,1] = new Color32(75,54,96, 255);
		GAME_platforms_back_[29,2] = new Color32(248,37,122, 255);
		GAME_platforms_back_[29,3] = new Color32(97,228,255, 255);
		GAME_platforms_back_[29,4] = new Color32(66,237,160, 255);
		GAME_platforms_back_[29,5] = new Color32(183,109,255, 255);
		GAME_platforms_back_[29,6] = new Color32(255,255,255, 255);
		GAME_platforms_back_[29,7] = new Color32(253,255,54, 255);
		GAME_platforms_back_[29,8] = new Color32(255,173,104, 255);
		///30
		GAME_back_[30] = new Color32(201,97,46, 255);  // /// BROWN (slanted)
		//NORMAL PLATFORMS
		GAME_platforms_back_[30,0] = new Color32(0,0,0, 255);
		GAME_platforms_back_[30,1] = new Color32(37,55,70, 255);
		GAME_platforms_back_[30,2] = new Color32(190,51,57, 255);
		GAME_platforms_back_[30,3] = new Color32(139,184,234, 255);
		GAME_platforms_back_[30,4] = new Color32(98,167,15, 255);
		GAME_platforms_back_[30,5] = new Color32(229,107,212, 255);
		GAME_platforms_back_[30,6] = new Color32(255,255,255, 255);
		GAME_platforms_back_[30,7] = new Color32(237,200,69, 255);
		GAME_platforms_back_[30,8] = new Color32(255,159,25, 255);
		///31
		GAME_back_[31] = new Color32(143,62,245, 255);  //PURPLE (slanted)
		//NORMAL PLATFORMS
		GAME_platforms_back_[31,0] = new Color32(0,0,0, 255);
		GAME_platforms_back_[31,1] = new Color32(60,33,103, 255);
		GAME_platforms_back_[31,2] = new Color32(255,68,133, 255);
		GAME_platforms_back_[31,3] = new Color32(70,204,255, 255);
		GAME_platforms_back_[31,4] = new Color32(66,237,160, 255);
		GAME_platforms_back_[31,5] = new Color32(222,108,240, 255);
		GAME_platforms_back_[31,6] = new Color32(255,255,255, 255);
		GAME_platforms_back_[31,7] = new Color32(255,223,46, 255);
		GAME_platforms_back_[31,8] = new Color32(243,154,80, 255);
		///32
		GAME_back_[32] = new Color32(230,28,129, 255);  //PINK (slanted)
		//NORMAL PLATFORMS
		GAME_platforms_back_[32,0] = new Color32(0,0,0, 255);
		GAME_platforms_back_[32,1] = new Color32(82,33,103, 255);
		GAME_platforms_back_[32,2] = new Color32(255,59,100, 255);
		GAME_platforms_back_[32,3] = new Color32(70,204,255, 255);
		GAME_platforms_back_[32,4] = new Color32(63,255,168, 255);
		GAME_platforms_back_[32,5] = new Color32(222,108,240, 255);
		GAME_platforms_back_[32,6] = new Color32(255,255,255, 255);
		GAME_platforms_back_[32,7] = new Color32(255,213,46, 255);
		GAME_platforms_back_[32,8] = new Color32(255,164,57, 255);
		///33
		GAME_back_[33] = new Color32(8,160,130, 255);  //GREEN (slanted)
		//NORMAL PLATFORMS
		GAME_platforms_back_[33,0] = new Color32(0,0,0, 255);
		GAME_platforms_back_[33,1] = new Color32(20,63,80, 255);
		GAME_platforms_back_[33,2] = new Color32(255,60,70, 255);
		GAME_platforms_back_[33,3] = new Color32(25,220,255, 255);
		GAME_platforms_back_[33,4] = new Color32(66,255,97, 255);
		GAME_platforms_back_[33,5] = new Color32(200,80,255, 255);
		GAME_platforms_back_[33,6] = new Color32(255,255,255, 255);
		GAME_platforms_back_[33,7] = new Color32(255,245,40, 255);
		GAME_platforms_back_[33,8] = new Color32(255,150,25, 255);
		///34
		GAME_back_[34] = new Color32(44,19,96, 255);  //PURPLE (islanded)
		//NORMAL PLATFORMS
		GAME_platforms_back_[34,0] = new Color32(0,0,0, 255);
		GAME_platforms_back_[34,1] = new Color32(25,13,50, 255);
		GAME_platforms_back_[34,2] = new Color32(224,38,88, 255);
		GAME_platforms_back_[34,3] = new Color32(58,255,243, 255);
		GAME_platforms_back_[34,4] = new Color32(148,236,61, 255);
		GAME_platforms_back_[34,5] = new Color32(120,51,255, 255);
		GAME_platforms_back_[34,6] = new Color32(255,255,255, 255);
		GAME_platforms_back_[34,7] = new Color32(255,245,40, 255);
		GAME_platforms_back_[34,8] = new Color32(244,124,49, 255);

		//BRIGHTEN DARKER BACKGROUNDS FOR THE WORLD BUTTON COLOURS
		for(int i = 0; i <= 34; i++)
		{
			// Runs over the 35 filled backgrounds 0–34, leaving slots 35–39 of
			// WORLD_button_colour_ at default. The byte channels are widened to floats so a scaled
			// value can pass 255 before it is clamped.
			float multiply;
			float new_r = GAME_back_[i].r;
			float new_g = GAME_back_[i].g;
			float new_b = GAME_back_[i].b;

			// Brightness is the plain mean of the three channels, with alpha ignored. Example:
			// background 0 (76,80,185) has a mean of about 113.7, below 150, so it is scaled by
			// 1.2 to (91.2, 96, 222) and stored as (91,96,222).
			var mean = (new_r + new_g + new_b)/3;
			// Example of the unchanged case: background 19 (242,242,242) has a mean of 242 and
			// passes through as it is.
			if(mean < 200) //THIS VALUE INCREMENTED BASED ON HOW BRIGHT THE BUTTONS SHOULD BE
			{
				//200 OR GREATER = UNCHANGED
				multiply = 1.1f; //200-150 = DARK
				// Example of the 1.1 case: background 25 (255,245,60) has a mean of about 186.7,
				// so the 1.2 factor doesn't apply.
				if(mean < 150)
				{
					multiply = 1.2f; //0-150 = DARKEST
				}
				// All three channels take the same factor, so their ratios are kept until a
				// channel is clamped.
				new_r *= multiply;
				new_g *= multiply;
				new_b *= multiply;
				// Scaling can push a bright channel past 255: background 25 becomes (280.5, 269.5,
				// 66), and these tests clamp it to (255,255,66), keeping each value inside byte
				// range for the cast below.
				if(new_r >= 255)
				{
					new_r = 255;
				}
				if(new_g  >= 255)
				{
					new_g = 255;
				}
				if(new_b  >= 255)
				{
					new_b = 255;
				}
			}
			// The byte cast drops any fraction, so 91.2 becomes 91; alpha is always 255 whatever
			// the source.
			WORLD_button_colour_[i] = new Color32( (byte) new_r, (byte) new_g, (byte) new_b, 255);
		}

		// The first six menu colours reuse default platform slots 3, 4, 2, 5, 6 and 8 in that
		// order.
		PLAY_menu_colour_[0] = GAME_platforms_default[3];
		PLAY_menu_colour_[1] = GAME_platforms_default[4];
		PLAY_menu_colour_[2] = GAME_platforms_default[2];
		PLAY_menu_colour_[3] = GAME_platforms_default[5];
		PLAY_menu_colour_[4] = GAME_platforms_default[6];
		PLAY_menu_colour_[5] = GAME_platforms_default[8];
		// Entries 6–8 take the brightened button colours of backgrounds 13, 12 and 32, so they
		// must follow the loop above.
		PLAY_menu_colour_[6] = WORLD_button_colour_[13];
		PLAY_menu_colour_[7] = WORLD_button_colour_[12];
		PLAY_menu_colour_[8] = WORLD_button_colour_[32];
		// default_button is set by a static field initialiser, which runs before any instance
		// method, so it already holds its value here.
		PLAY_menu_colour_[9] = default_button;

		UI_editor_palette_[0] = new Color32(170,170,170, 255);  //GREY
		UI_editor_palette_[1] = new Color32(255,255,255, 255);  //WHITE
		UI_editor_palette_[2] = new Color32(255,245,40, 255);  //YELLOW
		// Editor entries 3–8 copy menu entries 0–5 by value, so they end up as default slots 3, 4,
		// 2, 5, 6 and 8.
		UI_editor_palette_[3] = PLAY_menu_colour_[0];
		UI_editor_palette_[4] = PLAY_menu_colour_[1];
		UI_editor_palette_[5] = PLAY_menu_colour_[2];
		UI_editor_palette_[6] = PLAY_menu_colour_[3];
		UI_editor_palette_[7] = PLAY_menu_colour_[4];
		UI_editor_palette_[8] = PLAY_menu_colour_[5];

		//PLATFORM TYPES MATERIALS
		blockMaterials[0].color = GAME_platforms_default[1];
		blockMaterials[1].color = GAME_platforms_default[2];
		blockMaterials[2].color = GAME_platforms_default[3];
		blockMaterials[3].color = GAME_platforms_default[4];
		blockMaterials[4].color = GAME_platforms_default[5];
		blockMaterials[5].color = GAME_platforms_default[6];
		blockMaterials[7].color = GAME_platforms_default[8];
	}

	/// <summary>
	/// These static colours are set by field initialisers through Unity's Color32-to-Color
	/// conversion, which scales each byte into 0–1. They are public and writable, so a change made
	/// anywhere is seen by every reader.
	/// </summary>
	public static Color background = new Color32(33,41,48,255);
	public static Color background_dark = new Color32(30,37,43,255);
	public static Color background_light = new Color32(55,73,89,255);
	/// <summary>
	/// Holds the same value as background_light and is used as the last menu colour in Awake.
	/// </summary>
	public static Color default_button = new Color32(55,73,89,255);
	public static Color default_button_light = new Color32(92,114,134,255); 
	public static Color background_light_50 = new Color32(44,55,70,255);
	public static Color light_01 = new Color32(150,185,200,255);
	public static Color auto_button_colour = new Color32(40,51,60,255);

	public static Color pure_white = new Color32(255,255,255,255);
	public static Color white = new Color32(222,222,219,255);
	public static Color off_white = new Color32(222,214,207,255);

	public static Color menu_green = new Color32(61,223,196,255);

	//UI
	public static Color UI_play = new Color32(68,255,212,255);
	public static Color UI_settings = new Color32(244,115,92,255);
	public static Color UI_store = new Color32(255,85,233,255);
	public static Color UI_explore = new Color32(35,215,253,255);
	public static Color UI_achievements = new Color32(155,136,238,255);
	public static Color UI_create = new Color32(255,40,90,255);
	public static Color UI_uploaded = new Color32(255,42,85,255);
	public static Color UI_friends = new Color32(180,180,180,255);
	public static Color UI_daily = new Color32(255,172,87,255);
	public static Color UI_watch_ad = new Color32(61,223,255,255);
	public static Color UI_explore_heart_1 = new Color32(54,233,255,255);
	public static Color UI_explore_heart_2 = new Color32(54,255,146,255);
	public static Color UI_explore_heart_3 = new Color32(229,255,54,255);
	public static Color UI_explore_heart_4 = new Color32(255,154,54,255);
	public static Color UI_explore_heart_5 = new Color32(255,54,115,255);

	//IN GAME COLOURS
	public static Color coin_colour = new Color32(255,223,71,255);
	//GAME
	public static Color32[] GAME_back_ = new Color32[40];
	/// <summary>
	/// Filled by the brightening loop in Awake for indices 0–34 only.
	/// </summary>
	public static Color32[] WORLD_button_colour_ = new Color32[40];
	/// <summary>
	/// Menu and editor palettes have 22 slots each; Awake fills 0–9 of this one and 0–8 of the
	/// editor palette.
	/// </summary>
	public static Color32[] PLAY_menu_colour_ = new Color32[22];
	public static Color32[] UI_editor_palette_ = new Color32[22];
	/// <summary>
	/// Slots 0–8 are filled in Awake; 9–11 keep default values.
	/// </summary>
	public static Color32[] GAME_platforms_default = new Color32[12];
	/// <summary>
	/// Indexed [background, platform colour]; Awake fills rows 0–34 and columns 0–8, and
	/// update_special_platform_colours reads only columns 1–8.
	/// </summary>
	public static Color32[,] GAME_platforms_back_ = new Color32[40,10];

	/// <summary>
	/// Maps an editor button position to a background row through a fixed table that is not in
	/// numeric order: button 2 gives 11, and button 8 gives 33. Buttons 16, 17, 26 and 32 return
	/// 1000, which lies outside the 40-slot background arrays, so a caller must check for it before
	/// using the result as an index.
	/// </summary>
	public int get_background_colours(int editor_button_index)
	{
		if (editor_button_index == 0)
		{ 
			return 0;
		}
		if (editor_button_index == 1)
		{ 
			return 1;
		}
		if (editor_button_index == 2)
		{ 
			return 11;
		}
		if (editor_button_index == 3)
		{ 
			return 12;
		}
		if (editor_button_index == 4)
		{ 
			return 9;
		}
		if (editor_button_index == 5)
		{ 
			return 8;
		}
		if (editor_button_index == 6)
		{ 
			return 7;
		}
		if (editor_button_index == 7)
		{ 
			return 17;
		}
		if (editor_button_index == 8)
        {
			return 33;
        }
		if (editor_button_index == 9)
		{ 
			return 15;
		}
		if (editor_button_index == 10)
		{ 
			return 10;
		}
		if (editor_button_index == 11)
		{ 
			return 4;
		}
		if (editor_button_index == 12)
		{ 
			return 6;
		}
		if (editor_button_index == 13)
		{ 
			return 21;
		}
		if (editor_button_index == 14)
		{ 
			return 14;
		}
		if (editor_button_index == 15)
		{ 
			return 16;
		}
		if (editor_button_index == 16)
		{ 
			// Returns the same 1000 as buttons 17, 26 and 32, so these four can't be told apart by
			// the result.
			return 1000;
		}
		if (editor_button_index == 17)
		{ 
			return 1000;
		}
		if (editor_button_index == 18)
		{ 
			return 32;
		}
		if (editor_button_index == 19)
		{ 
			return 31;
		}
		if (editor_button_index == 20)
		{ 
			return 25;
		}
		if (editor_button_index == 21)
		{ 
			return 26;
		}
		if (editor_button_index == 22)
		{ 
			return 27;
		}
		if (editor_button_index == 23)
		{ 
			return 5;
		}
		if (editor_button_index == 24)
		{ 
			return 2;
		}
		if (editor_button_index == 25)
		{ 
			return 29;
		}
		if (editor_button_index == 26)
		{ 
			return 1000;
		}
		if (editor_button_index == 27)
		{ 
			return 34;
		}
		if (editor_button_index == 28)
		{ 
			return 22;
		}
		if (editor_button_index == 29)
		{ 
			return 23;
		}
		if (editor_button_index == 30)
		{ 
			return 24;
		}
		if (editor_button_index == 31)
		{ 
			return 20;
		}
		if (editor_button_index == 32)
		{ 
			return 1000;
		}
		// Reached for any unlisted number, including negatives and 33 upward, so such input gives
		// the same row as button 0.
		return 0;
	}

	/// <summary>
	/// Recolours materials 0–7 from one background row, reading columns 1–8 and leaving column 0
	/// unused. Example: background 9 gives material 0 the colour (59,25,85). Background 12 gives
	/// materials 0–5 and 7 the same colours as Awake's tint. background_number must be 0–39, or the
	/// array access throws IndexOutOfRangeException, and that includes the 1000 from
	/// get_background_colours. Rows 35–39 hold default colours because Awake never fills them.
	/// </summary>
	public void update_special_platform_colours(int background_number)
	{
		// Runs eight times; the column read is one ahead of the material index, so the last pass
		// reads column 8.
		for(int i = 0; i <= 7; i++) //0-7
        {
			// Writes the shared material objects directly, so every block using them changes
			// colour at once, and the colour stays until the next call or the next Awake
			// overwrites it.
			blockMaterials[i].color = GAME_platforms_back_[background_number, i+1];
        }
	}
}
