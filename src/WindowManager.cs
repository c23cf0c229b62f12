/*
 * Computes, once, a shared set of GUI rectangles, textures and button labels that other code reads
 * from static fields. Initialize loads five textures from Resources, derives the layout rects from
 * Screen.width and Screen.height as they are at that call, fills three label arrays from
 * TextLibrary, then sets isInitialized so later calls return at once. Several rects are built from
 * rects computed earlier in the same pass, and the scratch margins carry over between blocks, so
 * the order of the blocks matters. Until Initialize runs, the rects are all-zero and the arrays
 * and textures are null.
 */
using System;
using UnityEngine;

[Serializable]
public class WindowManager : MonoBehaviour
{
	/// <summary>
	/// Null until Initialize fills it from TextLibrary; the text is looked up once, so it keeps
	/// whatever TextLibrary returned at that call.
	/// </summary>
	public static string[] yesNoOptions;

	public static string[] confirmOptions;

	public static string[] confirm;

	/// <summary>
	/// Set only at the very end of Initialize, so if any earlier step throws, the next call reruns
	/// the whole pass; while true, later screen-size changes are not picked up.
	/// </summary>
	public static bool isInitialized;

	// Tamaños de ventanas
	// Pop-ups
	public static Rect rectPopupWindow;

	public static Rect rectPopupWindowBig;

	public static Rect rectImageAndTextWindow;

	public static Rect rectPopupHelpOnGame;

	public static Rect rectButtonAccept;

	public static Rect rectButtonClose;

	public static Rect rectTextArea;

	public static Rect rectButtonYes;

	public static Rect rectButtonNo;

	public static Rect rectButtonYesBig;

	public static Rect rectButtonNoBig;

	public static Rect rectTextOnImageAndText;

	public static Rect rectImageOnImageAndText;

	public static Rect rectScreen;

	// Distintos botones
	public static Rect rectButtonCredits;

	public static Rect rectButtonBackOnMenu;

	public static Rect rectButtonBackOnGame;

	public static Rect rectBriefing;

	public static Rect buttonExtraOption;

	public static Rect buttonFullGameBanner;

	public static Rect buttonFullGameBannerOnGame;

	// Texturas
	public static Texture closeTexture;

	public static Texture systemOptionsButtonTexture;

	public static Texture backTexture;

	public static Texture openFeintTexture;

	public static Texture pauseButtonTexture;

	public static void Initialize()
	{
		if (WindowManager.isInitialized != true)
		{
			// A missing asset makes Resources.Load return null, which the cast passes through,
			// leaving that texture field null.
			WindowManager.closeTexture = (Texture)Resources.Load("close");
			WindowManager.systemOptionsButtonTexture = (Texture)Resources.Load("systemOptionsButton");
			WindowManager.backTexture = (Texture)Resources.Load("back");
			WindowManager.openFeintTexture = (Texture)Resources.Load("openFeint");
			WindowManager.pauseButtonTexture = (Texture)Resources.Load("pauseButton");
			int marginX = 0;
			int marginY = 0;
			int width = Screen.width;
			int height = Screen.height;
			int x = 0;
			int y = 0;
			WindowManager.rectScreen = new Rect(x, y, width, height);
			marginX = 4;
			marginY = 4;
			// Centered box of 60% by 35% of the screen; on a 1000x600 screen this gives width 600,
			// height 210, x 200, y 195.
			width = (int)(Screen.width * 0.6f);
			height = (int)(Screen.height * 0.35f);
			x = Screen.width / 2 - width / 2;
			y = Screen.height / 2 - height / 2;
			WindowManager.rectPopupWindow = new Rect(x, y, width, height);
			marginX = 4;
			marginY = 4;
			width = (int)(Screen.width * 0.7f);
			height = (int)(Screen.height * 0.5f);
			x = Screen.width / 2 - width / 2;
			// The bottom edge sits a fifth of the screen height above the screen bottom; 1000x600
			// gives 700x300 at (150, 180).
			y = Screen.height - height - Screen.height / 5;
			WindowManager.buttonFullGameBanner = new Rect(x, y, width, height);
			marginX = 4;
			marginY = 4;
			width = (int)(Screen.width * 0.7f);
			height = (int)(Screen.height * 0.5f);
			x = Screen.width / 2 - width / 2;
			// The top edge is a third of the box height above the screen bottom, so only the top
			// third of this box lies on screen.
			y = Screen.height - height / 3;
			WindowManager.buttonFullGameBannerOnGame = new Rect(x, y, width, height);
			marginX = 4;
			marginY = 4;
			// Centered box of 50% by 45%: narrower but taller than rectPopupWindow.
			width = (int)(Screen.width * 0.5f);
			height = (int)(Screen.height * 0.45f);
			x = Screen.width / 2 - width / 2;
			y = Screen.height / 2 - height / 2;
			WindowManager.rectPopupWindowBig = new Rect(x, y, width, height);
			marginX = 1;
			marginY = 1;
			width = (int)(Screen.width * 0.98f);
			height = (int)(Screen.height * 0.98f);
			x = Screen.width / 2 - width / 2;
			y = Screen.height / 2 - height / 2;
			WindowManager.rectImageAndTextWindow = new Rect(x, y, width, height);
			// Rect is a struct, so this copies the value; later changes to one field do not affect
			// the other.
			WindowManager.rectBriefing = WindowManager.rectImageAndTextWindow;
			// This uses marginX and marginY as left over from the full-window block (1), giving a
			// 1-pixel side margin, so the order of these blocks matters.
			width = Screen.width - 2 * marginX;
			height = Screen.height / 5;
			x = marginX + 2;
			y = Screen.height - marginY - height;
			WindowManager.rectPopupHelpOnGame = new Rect(x, y, width, height);
			marginX = 4;
			marginY = 10;
			// The yes/no buttons are measured from the popup's own top-left corner, not the
			// screen: each is a third of the popup on both sides, with Yes centered at a quarter
			// of its width. For the 600x210 popup: 200x70 at (50, 130).
			width = (int)WindowManager.rectPopupWindow.width / 3;
			height = (int)WindowManager.rectPopupWindow.height / 3;
			x = (int)WindowManager.rectPopupWindow.width / 4 - width / 2;
			y = (int)WindowManager.rectPopupWindow.height - marginY - height;
			WindowManager.rectButtonYes = new Rect(x, y, width, height);
			marginX = 4;
			marginY = 10;
			width = (int)WindowManager.rectPopupWindow.width / 3;
			height = (int)WindowManager.rectPopupWindow.height / 3;
			// No is centered at three quarters of the width; the popup y is added and subtracted,
			// so its y matches Yes. For the 600x210 popup: x = 600 - 150 - 100 = 350.
			x = (int)(WindowManager.rectPopupWindow.width - WindowManager.rectPopupWindow.width / 4f - width / 2);
			y = (int)WindowManager.rectPopupWindow.y + (int)WindowManager.rectPopupWindow.height - marginY - height - (int)WindowManager.rectPopupWindow.y;
			WindowManager.rectButtonNo = new Rect(x, y, width, height);
			marginX = 4;
			marginY = 10;
			// Same yes/no scheme, sized and placed within rectPopupWindowBig.
			width = (int)WindowManager.rectPopupWindowBig.width / 3;
			height = (int)WindowManager.rectPopupWindowBig.height / 3;
			x = (int)WindowManager.rectPopupWindowBig.width / 4 - width / 2;
			y = (int)WindowManager.rectPopupWindowBig.height - marginY - height;
			WindowManager.rectButtonYesBig = new Rect(x, y, width, height);
			marginX = 4;
			marginY = 10;
			width = (int)WindowManager.rectPopupWindowBig.width / 3;
			height = (int)WindowManager.rectPopupWindowBig.height / 3;
			x = (int)(WindowManager.rectPopupWindowBig.width - WindowManager.rectPopupWindowBig.width / 4f - width / 2);
			y = (int)WindowManager.rectPopupWindowBig.y + (int)WindowManager.rectPopupWindowBig.height - marginY - height - (int)WindowManager.rectPopupWindowBig.y;
			WindowManager.rectButtonNoBig = new Rect(x, y, width, height);
			marginX = 4;
			marginY = 4;
			// Half the popup on each side; subtracting the popup x turns the screen-centered x
			// into one inside the popup, and the y terms cancel to 4 pixels above the popup
			// bottom. For 600x210 in 1000x600: 300x105 at (150, 101).
			width = (int)WindowManager.rectPopupWindow.width / 2;
			height = (int)WindowManager.rectPopupWindow.height / 2;
			x = Screen.width / 2 - width / 2 - (int)WindowManager.rectPopupWindow.x;
			y = (int)WindowManager.rectPopupWindow.y + (int)WindowManager.rectPopupWindow.height - 4 - height - (int)WindowManager.rectPopupWindow.y;
			WindowManager.rectButtonAccept = new Rect(x, y, width, height);
			marginX = 4;
			marginY = 4;
			// A square a tenth of the image-and-text window width, 4 pixels in from its top-right
			// corner, in that window's coordinates since its x and y cancel. For 1000x600: window
			// 980 wide, button 98 at (878, 4).
			width = (int)WindowManager.rectImageAndTextWindow.width / 10;
			height = width;
			x = (int)WindowManager.rectImageAndTextWindow.x + (int)WindowManager.rectImageAndTextWindow.width - marginX - width - (int)WindowManager.rectImageAndTextWindow.x;
			y = (int)WindowManager.rectImageAndTextWindow.y + marginY - (int)WindowManager.rectImageAndTextWindow.y;
			WindowManager.rectButtonClose = new Rect(x, y, width, height);
			marginX = 4;
			marginY = 4;
			// Starts below a gap of a close-button height plus 8 and spans the popup width less 12
			// pixels on each side; its height is what remains of the popup after the accept button
			// and the top offset, so both blocks above must run first.
			x = 3 * marginX;
			y = (int)(2f * marginY + WindowManager.rectButtonClose.height);
			width = (int)WindowManager.rectPopupWindow.width - 6 * marginX;
			height = (int)(((int)WindowManager.rectPopupWindow.height - 3 * marginX) - WindowManager.rectButtonAccept.height) - y;
			WindowManager.rectTextArea = new Rect(x, y, width, height);
			marginX = 4;
			marginY = 4;
			// The image is 54% of the window width with a height 1.14 times its width, its bottom
			// 3 pixels above the window bottom and 5 pixels in from the left.
			width = (int)(WindowManager.rectImageAndTextWindow.width * 0.54f);
			height = (int)(width * 1.14f);
			x = 5;
			y = (int)WindowManager.rectImageAndTextWindow.height - height - 3;
			WindowManager.rectImageOnImageAndText = new Rect(x, y, width, height);
			// Here marginX is still the 4 set above, because it is only reassigned on the next lines.
			// The width is the window x plus the image width plus 4.
			width = (int)WindowManager.rectImageAndTextWindow.x + (int)WindowManager.rectImageOnImageAndText.width + marginX;
			height = (int)(WindowManager.rectImageAndTextWindow.height * 0.7f);
			// These margins are derived from the width and height just computed, so they must be
			// set after them and before x and y.
			marginX = width / 30;
			marginY = height / 20;
			x = (int)(2f * WindowManager.rectImageOnImageAndText.width / 3f) + 3 * marginX;
			y = (int)WindowManager.rectImageAndTextWindow.height - height - marginY;
			WindowManager.rectTextOnImageAndText = new Rect(x, y, width, height);
			// A square a twelfth of the screen width, 2 pixels from the bottom-right corner;
			// 1000x600 gives 83 at (915, 515).
			width = Screen.width / 12;
			height = width;
			marginX = 2;
			marginY = marginX;
			x = Screen.width - width - marginX;
			y = Screen.height - height - marginY;
			WindowManager.rectButtonCredits = new Rect(x, y, width, height);
			width = Screen.width / 12;
			height = width;
			marginX = 2;
			marginY = marginX;
			// Same size as the credits button, mirrored to the bottom-left corner.
			x = marginX;
			y = Screen.height - height - marginY;
			WindowManager.rectButtonBackOnMenu = new Rect(x, y, width, height);
			height = Screen.height / 5;
			// Only the height is set here, a fifth of the screen; position and width stay zero.
			WindowManager.buttonExtraOption = new Rect(0f, 0f, 0f, height);
			// Order is yes then no; confirmOptions likewise holds accept then cancel, and confirm
			// holds accept alone.
			WindowManager.yesNoOptions = new string[]
			{
				TextLibrary.GetString(TextLibrary.TEXT_YES),
				TextLibrary.GetString(TextLibrary.TEXT_NO)
			};
			WindowManager.confirmOptions = new string[]
			{
				TextLibrary.GetString(TextLibrary.TEXT_ACCEPT),
				TextLibrary.GetString(TextLibrary.TEXT_CANCEL)
			};
			WindowManager.confirm = new string[]
			{
				TextLibrary.GetString(TextLibrary.TEXT_ACCEPT)
			};
			WindowManager.isInitialized = true;
		}
	}

	/// <summary>
	/// Empty body, so calling it on this class has no effect; being virtual, a derived class can
	/// override it.
	/// </summary>
	public virtual void Main()
	{
	}
}
