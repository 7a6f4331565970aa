/*
 * Fills the app's on-screen text from a downloaded file with one entry per line, or from built-in
 * defaults when that file is unusable. It then sizes and positions the UI panels and fonts
 * relative to the canvas width, sets the AR camera's focus mode and hands control to the home
 * scene. All of this happens once, in the Start coroutine, in a fixed order: text, then layout,
 * then camera, then goHome. Layout numbers are written for a 1024-unit-wide design and multiplied
 * by dScale, so the same proportions hold at any canvas width. The three static helpers read or
 * write a GameObject's RectTransform and do nothing when the object or the component is missing.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using Vuforia;

/// <summary>
/// Nothing in the class assigns its public references, so they must be set from outside, such as in
/// the Unity inspector. A missing Text reference makes Start throw where it is first used, while
/// objects passed only to Get_Rect, Set_Size or Set_Location are skipped.
/// </summary>
public class StartupScript : MonoBehaviour 
{
	/// <summary>
	/// Receives firstHomeScene() as the very last step of Start.
	/// </summary>
	public HomeScene goHome;
	/// <summary>
	/// The width and height of its RectTransform rect drive every size below; a missing canvas
	/// yields a zero Rect, so dScale and every derived size become zero.
	/// </summary>
	public GameObject canvas;
	public GameObject leftPanel;
	public GameObject rightPanel;
	public GameObject centerPanel0;
	public GameObject centerPanel1;
	public GameObject centerPanel2;
	public GameObject centerPanel3;
	public GameObject centerPanel4;
	public GameObject centerPanel5;
	public GameObject centerPanel6;
	/// <summary>
	/// Text boxes inside the seven center panels; Start gives them all the same size and the same
	/// centered offset.
	/// </summary>
	public GameObject centerTextPanel0;
	public GameObject centerTextPanel1;
	public GameObject centerTextPanel2;
	public GameObject centerTextPanel3;
	public GameObject centerTextPanel4;
	public GameObject centerTextPanel5;
	public GameObject centerTextPanel6;
	public Text centerTitle0;
	public Text centerTitle1;
	public Text centerTitle2;
	public Text centerTitle3;
	public Text centerTitle4;
	public Text centerTitle5;
	public Text centerTitle6;
	public Text centerText0;
	public Text centerText1;
	public Text centerText2;
	public Text centerText3;
	public Text centerText4;
	public Text centerText5;
	public Text centerText6;
	public GameObject leftTextPanel;
	/// <summary>
	/// The experience, storm, annual and volume panels all get the same rectangle in the right
	/// column, so they overlap one another.
	/// </summary>
	public GameObject experiencePanel;
	public GameObject experienceTitlePanel;
	public GameObject experienceTextPanel;
	public GameObject experienceMapPanel;
	public GameObject stormPanel;
	public GameObject stormTitlePanel; 
	public GameObject stormTextPanel;
	public GameObject annualPanel;
	public GameObject annualTitlePanel; 
	public GameObject annualTextPanel;
	public GameObject volumePanel;
	public GameObject volumeTitlePanel; 
	public GameObject volumeTextPanel;
	public GameObject leftButtonPanel;
	public GameObject startButtonPanel;
	public GameObject rightButtonPanel1;
	public GameObject rightButtonPanel2;
	public GameObject rightButtonPanel3;
	public GameObject rightButtonPanel4;
	public GameObject logoPanel;
	public Text leftTitle;
	public Text rightTitle;
	public Text leftText;
	public Text rightText;
	public Text stormTitle;
	public Text stormText;
	public Text annualTitle;
	public Text annualText;
	public Text volumeTitle;
	public Text volumeText;
	public Text leftButtonText1;
	public Text leftButtonText2;
	public Text leftButtonText3;
	public Text startButtonText1;
	public Text startButtonText2;
	public Text rightButtonTextA1;
	public Text rightButtonTextA2;
	public Text rightButtonTextA3;
	public Text rightButtonTextA4;
	public Text rightButtonTextA5;
	public Text rightButtonTextB1;
	public Text rightButtonTextB2;
	public Text rightButtonTextB3;
	public Text rightButtonTextB4;
	public Text rightButtonTextC1;
	public Text rightButtonTextC2;
	public Text rightButtonTextD1;
	public Text rightButtonTextD2;
	public Text rightButtonTextD3;
	public Text rightButtonTextD4;
	public GameObject creditButton;
	public Text creditText;
	/// <summary>
	/// Scale from the 1024-wide design to the real canvas, e.g. 2 for a 2048-wide canvas or 0.75
	/// for a 768-wide one. It is only set after the download and text step in Start, so it reads 0
	/// before that.
	/// </summary>
	public float dScale;

	/// <summary>
	/// Returns the RectTransform's local rect, or an empty all-zero Rect when the object is null or
	/// has no RectTransform; only the null-object case is logged.
	/// </summary>
	public static Rect Get_Rect(GameObject gameObject)
	{
		if (gameObject != null)
		{
			RectTransform rectTransform = gameObject.GetComponent<RectTransform>();

			if (rectTransform != null) 
			{
				return rectTransform.rect;
			}
		}

		else 
		{
			Debug.Log ("Game object is null.");
		}

		return new Rect();
	}

	/// <summary>
	/// Writes sizeDelta, which equals the real width and height only when the object's anchors are
	/// not stretched; with stretched anchors the values act as a difference from the anchor span.
	/// </summary>
	public static void Set_Size(GameObject gameObject, float width, float height)
	{
		if (gameObject != null)
		{
			RectTransform rectTransform = gameObject.GetComponent<RectTransform>();

			if (rectTransform != null) {
				rectTransform.sizeDelta = new Vector2 (width, height);
			}
		}
	}

	/// <summary>
	/// Writes anchoredPosition, the pivot's offset from its anchor reference point, so the same
	/// numbers land in different places for panels whose anchors differ in the scene.
	/// </summary>
	public static void Set_Location(GameObject gameObject, float xLoc, float yLoc)
	{
		if (gameObject != null)
		{
			RectTransform rectTransform = gameObject.GetComponent<RectTransform>();

			if (rectTransform != null) {
				rectTransform.anchoredPosition = new Vector2 (xLoc, yLoc);
			}
		}
	}

    /// <summary>
    /// Unity runs an IEnumerator Start as a coroutine, so nothing below the yield, including all
    /// layout, runs until the request completes on a later frame.
    /// </summary>
    IEnumerator Start() 
	{
		char[] delimiters = new char[] { '\r', '\n' };
		string optionsURL = "http://content.example/ar/main.txt";
		// The legacy WWW request begins when it is constructed; yielding it suspends Start until
		// it finishes.
		WWW options = new WWW(optionsURL);

		yield return options;

		// Windows line ends are folded to \n first so each \r\n counts as one break, and any lone
		// \r still splits. Empty entries are kept, so a blank line in the file takes an index and
		// shifts every later field.
		string[] optionLines = options.text.Replace ("\r\n", "\n").Split (delimiters);
		// Split always returns at least one element, so index 0 exists before the length is
		// checked.
		string test = optionLines [0];

		// The file is used only when its first line is exactly ok and it has at least 44 entries
		// (indexes 0 to 43); anything else, even trailing spaces on the first line, falls back to
		// the built-in text. Entries past 43 are ignored.
		if (test == "ok" && optionLines.Length >= 44) {
			leftTitle.text = optionLines [1];
			leftText.text = optionLines [2];
			rightTitle.text = optionLines [3];
			// Two file entries become one text block with seven newlines between them, leaving a
			// blank gap inside the right-hand text.
			rightText.text = optionLines [4] + "\n\n\n\n\n\n\n" + optionLines [5];
			leftButtonText1.text = optionLines [6];
			leftButtonText2.text = optionLines [7];
			leftButtonText3.text = optionLines [8];
			rightButtonTextA1.text = optionLines [9];
			rightButtonTextA2.text = optionLines [10];
			rightButtonTextA3.text = optionLines [11];
			rightButtonTextA4.text = optionLines [12];
			rightButtonTextA5.text = optionLines [13];
			rightButtonTextB1.text = optionLines [14];
			rightButtonTextB2.text = optionLines [15];
			rightButtonTextB3.text = optionLines [16];
			rightButtonTextB4.text = optionLines [17];
			rightButtonTextC1.text = optionLines [18];
			rightButtonTextC2.text = optionLines [19];
			rightButtonTextD1.text = optionLines [20];
			rightButtonTextD2.text = optionLines [21];
			rightButtonTextD3.text = optionLines [22];
			rightButtonTextD4.text = optionLines [23];
			stormTitle.text = optionLines [24];
			stormText.text = optionLines [25];
			annualTitle.text = optionLines [26];
			annualText.text = optionLines [27];
			volumeTitle.text = optionLines [28];
			volumeText.text = optionLines [29];
			// Center titles and texts 0 to 4 come from indexes 30 to 39 as two runs of five, while
			// pairs 5 and 6 alternate title then text at 40 to 43, so the file must follow this
			// order.
			centerTitle0.text = optionLines [30];
			centerTitle1.text = optionLines [31];
			centerTitle2.text = optionLines [32];
			centerTitle3.text = optionLines [33];
			centerTitle4.text = optionLines [34];
			centerText0.text = optionLines [35];
			centerText1.text = optionLines [36];
			centerText2.text = optionLines [37];
			centerText3.text = optionLines [38];
			centerText4.text = optionLines [39];
			centerTitle5.text = optionLines [40];
			centerText5.text = optionLines [41];
			centerTitle6.text = optionLines [42];
			centerText6.text = optionLines [43];
		}

		else {
			// primary text defaults - in case website doesn't display.
			leftTitle.text = "Northwest Rain Shadows";
			leftText.text = "Press any button below to explore how weather patterns create rain shadows using this Augmented Reality interface.";
			rightTitle.text = "Explore this simulation which highlights incoming Pacific weather fronts, their interaction with the Cascade Range, and the resulting rain shadow.";
			rightText.text = "Use the buttons on the left to learn about the dramatic differences in rainfall between Astoria and The Dalles, a city on the east side of the Cascades.";
			// The seven newlines reproduce the gap the downloaded branch puts between entries 4
			// and 5.
			rightText.text = rightText.text + "\n\n\n\n\n\n\n";
			rightText.text = rightText.text + "In just over 140 miles, average annual rainfall decreases by 53 inches as a result of a rain shadow that occurs when moisture meets the Cascade Range.";
			leftButtonText1.text = "Storm to Shadow";
			leftButtonText2.text = "Striking Differences";
			leftButtonText3.text = "Roll On Columbia";
			rightButtonTextA1.text = "1. Pacific Origins";
			rightButtonTextA2.text = "2. Ascending the Cascades";
			rightButtonTextA3.text = "3. Descending the Cascades";
			rightButtonTextA4.text = "4. Shadowing The Dalles";
			rightButtonTextA5.text = "Run All";
			rightButtonTextB1.text = "Astoria";
			rightButtonTextB2.text = "Portland";
			rightButtonTextB3.text = "The Dalles";
			rightButtonTextB4.text = "Coastal Cities";
			rightButtonTextC1.text = "Make it RAIN";
			rightButtonTextC2.text = "Make it DRAIN";
			rightButtonTextD1.text = "Astoria";
			rightButtonTextD2.text = "Ocean Shores";
			rightButtonTextD3.text = "Neah Bay";
			rightButtonTextD4.text = "Columbia Cities";
			// secondary text defaults - in case website doesn't display.
			stormTitle.text = "Storm to Shadow";
			stormText.text = "Track a weather system from west to east as it creates a rain shadow on the east side of the Cascade Range.";
			annualTitle.text = "Striking Difference";
			annualText.text = "About one-half of yearly total precipitation in the Northwest falls from December through February. Discover annual rainfall totals - and the striking differences between them - by clicking on the buttons below.";
			volumeTitle.text = "Roll On Columbia";
			volumeText.text = "Most of the precipitation that falls before the rain shadow is carried back to the ocean by the Columbia River which returns, on average, 1,400,000 gallons of water every second.";
			centerTitle0.text = "Storm to Shadow";
			centerTitle1.text = "Pacific Origins";
			centerTitle2.text = "Ascending the Cascades";
			centerTitle3.text = "Descending the Cascades";
			centerTitle4.text = "Shadowing The Dalles";
			centerText0.text = "Pacific moisture is released over the coast, then climbs the Cascade Range. Most moisture is released due to orographic lift, creating a drier climate and significantly less moisture -               a Rain Shadow.";
			centerText1.text = "The relatively flat surface of the ocean provides ample moisture and no resistance as storms travel eastward toward land.";
			centerText2.text = "Precipitation is released on the west side of the Cascade Range due to orographic lift, where the moist air rising against the range cools, condenses, and releases precipitation.";
			centerText3.text = "More moisture has been removed by orographic lift, leaving drier air on the descending side of the mountains.";
			centerText4.text = "The impact of the Cacade Range on the incoming Pacific weather fronts creates a phenomenon known as a rain shadow.";
			centerTitle5.text = "RAIN";
			centerText5.text = "Since Astoria receives 67 inches of rain annually, on average, 4,233 gallons of water fall on the rooftop of the Harbor Heritage Hall every day - a volume that would fill the display to a height of eight feet.";
			centerTitle6.text = "DRAIN";
			centerText6.text = "It takes 3/1000 of a second for the Columbia to carry away the average daily rainfall on the Harbor Heritage Hall. In the time it will take you to read this sentence, 15 million gallons of water will have flowed into the Pacific Ocean.";
		}

		// Layout runs identically after either text branch; sizes are in canvas units taken from
		// the canvas RectTransform, not in screen pixels.
		float canvasWidth;
		float canvasHeight;
		Rect canvasRect = Get_Rect(canvas);
		canvasWidth = canvasRect.width;
		canvasHeight = canvasRect.height;

		// Example: a 1024-wide canvas gives dScale 1, a left panel of 224, a right panel of 212
		// and a center of 588; a 2048-wide canvas doubles these to 448, 424 and 1176. The center
		// gets whatever the side panels leave, which always works out to 588 × dScale.
		dScale = canvasWidth / 1024f;

		// set panel widths
		float leftPanelWidth = 224f * dScale;
		float rightPanelWidth = 212f * dScale;
		float centerPanelWidth = canvasWidth - leftPanelWidth - rightPanelWidth;

		// A common inset of 10 design units, used as a panel offset and subtracted twice from
		// widths to leave room on both sides.
		float margin = 10.0f * dScale;

		Set_Size (leftPanel, leftPanelWidth, canvasHeight);
		Set_Size (rightPanel, rightPanelWidth, canvasHeight);

		// These full-height sizes are replaced by centerPanelHeight in the second sizing pass
		// below; only the width carries over.
		Set_Size (centerPanel0, centerPanelWidth, canvasHeight);
		Set_Size (centerPanel1, centerPanelWidth, canvasHeight);
		Set_Size (centerPanel2, centerPanelWidth, canvasHeight);
		Set_Size (centerPanel3, centerPanelWidth, canvasHeight);
		Set_Size (centerPanel4, centerPanelWidth, canvasHeight);
		Set_Size (centerPanel5, centerPanelWidth, canvasHeight);
		Set_Size (centerPanel6, centerPanelWidth, canvasHeight);

		float titleSize = 24f * dScale;
		float leftTextSize = 19f * dScale;
		float rightTextSize = 16f * dScale;
		float creditTextSize = 12f * dScale;
			
		// Casting to int truncates, so sizes round down: an 800-wide canvas gives dScale 0.78125,
		// and the title size 24 becomes 18.75 and then 18. A very small canvas can produce a font
		// size of 0.
		leftTitle.fontSize = (int) titleSize;
		leftText.fontSize = (int) leftTextSize;
		// The right title uses the right body size, not titleSize.
		rightTitle.fontSize = (int) rightTextSize;
		rightText.fontSize = (int) rightTextSize;
		stormTitle.fontSize = (int) titleSize;
		stormText.fontSize = (int) rightTextSize;
		annualTitle.fontSize = (int) titleSize;
		annualText.fontSize = (int) rightTextSize;
		volumeTitle.fontSize = (int) titleSize;
		volumeText.fontSize = (int) rightTextSize;
		creditText.fontSize = (int) creditTextSize;

		centerTitle0.fontSize = (int) titleSize;
		centerTitle1.fontSize = (int) titleSize;
		centerTitle2.fontSize = (int) titleSize;
		centerTitle3.fontSize = (int) titleSize;
		centerTitle4.fontSize = (int) titleSize;
		centerTitle5.fontSize = (int) titleSize;
		centerTitle6.fontSize = (int) titleSize;

		// Center body text uses the left column's size rather than the right column's.
		centerText0.fontSize = (int) leftTextSize;
		centerText1.fontSize = (int) leftTextSize;
		centerText2.fontSize = (int) leftTextSize;
		centerText3.fontSize = (int) leftTextSize;
		centerText4.fontSize = (int) leftTextSize;
		centerText5.fontSize = (int) leftTextSize;
		centerText6.fontSize = (int) leftTextSize;

		// Negative y offsets place elements below their anchor, since Unity UI y grows upward.
		float leftTextTop = -83.0f * dScale;
		float rightTextTop = -168.0f * dScale;
		float leftTextWidth = leftPanelWidth - (2.0f * margin);
		float rightTextWidth = rightPanelWidth - (2.0f * margin);
		float leftTextHeight = 140.0f * dScale;
		// The right-hand panels take the full canvas height minus a margin at top and bottom; a
		// 768-high canvas at dScale 1 gives 748.
		float rightTextHeight = canvasHeight - (2.0f * margin);

		float centerTextWidth = 300.0f * dScale;
		float centerTextHeight = 300f * dScale;
		float centerPanelHeight = 400f * dScale;

		float centerTextTop = -100f * dScale;
		// Centers the 300-wide text box in its panel. Because centerPanelWidth is always 588 ×
		// dScale, this offset is always (588 − 300) / 2 = 144 × dScale.
		float centerTextLeft = (centerPanelWidth - centerTextWidth) / 2.0f;
		// The center panels start where the left panel ends.
		float centerPanelLeft = leftPanelWidth;

		Set_Size (leftTextPanel, leftTextWidth, leftTextHeight);
		Set_Location (leftTextPanel, margin, leftTextTop);

		Set_Size (experiencePanel, rightTextWidth, rightTextHeight);
		Set_Location (experiencePanel, margin, -margin);

		Set_Size (stormPanel, rightTextWidth, rightTextHeight);
		Set_Location (stormPanel, margin, -margin);

		Set_Size (annualPanel, rightTextWidth, rightTextHeight);
		Set_Location (annualPanel, margin, -margin);

		Set_Size (volumePanel, rightTextWidth, rightTextHeight);
		Set_Location (volumePanel, margin, -margin);

		// Second sizing pass: each center panel becomes 400 design units tall and starts at the
		// left panel's right edge.
		Set_Size (centerPanel0, centerPanelWidth, centerPanelHeight);
		Set_Location (centerPanel0, centerPanelLeft, 0f);
		Set_Size (centerPanel1, centerPanelWidth, centerPanelHeight);
		Set_Location (centerPanel1, centerPanelLeft, 0f);
		Set_Size (centerPanel2, centerPanelWidth, centerPanelHeight);
		Set_Location (centerPanel2, centerPanelLeft, 0f);
		Set_Size (centerPanel3, centerPanelWidth, centerPanelHeight);
		Set_Location (centerPanel3, centerPanelLeft, 0f);
		Set_Size (centerPanel4, centerPanelWidth, centerPanelHeight);
		Set_Location (centerPanel4, centerPanelLeft, 0f);
		Set_Size (centerPanel5, centerPanelWidth, centerPanelHeight);
		Set_Location (centerPanel5, centerPanelLeft, 0f);
		Set_Size (centerPanel6, centerPanelWidth, centerPanelHeight);
		Set_Location (centerPanel6, centerPanelLeft, 0f);

		// All seven text boxes are 300 × 300 design units, placed 100 down from their panel's top
		// and centered across it.
		Set_Size (centerTextPanel0, centerTextWidth, centerTextHeight);
		Set_Location (centerTextPanel0, centerTextLeft, centerTextTop);
		Set_Size (centerTextPanel1, centerTextWidth, centerTextHeight);
		Set_Location (centerTextPanel1, centerTextLeft, centerTextTop);
		Set_Size (centerTextPanel2, centerTextWidth, centerTextHeight);
		Set_Location (centerTextPanel2, centerTextLeft, centerTextTop);
		Set_Size (centerTextPanel3, centerTextWidth, centerTextHeight);
		Set_Location (centerTextPanel3, centerTextLeft, centerTextTop);
		Set_Size (centerTextPanel4, centerTextWidth, centerTextHeight);
		Set_Location (centerTextPanel4, centerTextLeft, centerTextTop);
		Set_Size (centerTextPanel5, centerTextWidth, centerTextHeight);
		Set_Location (centerTextPanel5, centerTextLeft, centerTextTop);
		Set_Size (centerTextPanel6, centerTextWidth, centerTextHeight);
		Set_Location (centerTextPanel6, centerTextLeft, centerTextTop);

		// Text and title boxes inside the right panels lose two more margins, so at dScale 1 they
		// are 212 − 20 − 20 = 172 wide.
		Set_Size (experienceTextPanel, rightTextWidth - ( 2.0f * margin), rightTextHeight);
		// Body text starts 168 design units down, below the title boxes that sit one margin from
		// the top.
		Set_Location (experienceTextPanel, margin, rightTextTop);

		Set_Size (stormTextPanel, rightTextWidth - (2.0f * margin), rightTextHeight);
		Set_Location (stormTextPanel, margin, rightTextTop);

		Set_Size (annualTextPanel, rightTextWidth - (2.0f * margin), rightTextHeight);
		Set_Location (annualTextPanel, margin, rightTextTop);

		Set_Size (volumeTextPanel, rightTextWidth - (2.0f * margin), rightTextHeight);
		Set_Location (volumeTextPanel, margin, rightTextTop);

		Set_Size (experienceTitlePanel, rightTextWidth - (2.0f * margin), rightTextHeight);
		Set_Location (experienceTitlePanel, margin, -margin);

		Set_Size (stormTitlePanel, rightTextWidth - (2.0f * margin), rightTextHeight);
		Set_Location (stormTitlePanel, margin, -margin);

		Set_Size (annualTitlePanel, rightTextWidth - (2.0f * margin), rightTextHeight);
		Set_Location (annualTitlePanel, margin, -margin);

		Set_Size (volumeTitlePanel, rightTextWidth - (2.0f * margin), rightTextHeight);
		Set_Location (volumeTitlePanel, margin, -margin);

		// The map box in the experience panel is 111 design units tall and starts 306 down.
		Set_Size (experienceMapPanel, rightTextWidth - (2.0f * margin), 111.0f * dScale);
		Set_Location (experienceMapPanel, margin, -306.0f * dScale);

		float logoHeight = 32.0f * dScale;
		// Height kept free at the bottom of the left column for the logo and credit row plus two
		// margins: 32 + 20 = 52 at dScale 1.
		float buttonBot = logoHeight + (2.0f * margin);

		Set_Size (logoPanel, leftTextWidth, logoHeight);

		Set_Size (creditButton, leftTextWidth, logoHeight);
		// The credit button uses a positive y offset, one margin in from its anchor on both axes.
		Set_Location (creditButton, margin, margin);

		// leftTextTop is negative, so subtracting it adds 83: at dScale 1 this is 140 + 10 + 83 =
		// 233, applied below as a y offset of −233.
		float leftButtonTop = leftTextHeight + margin - leftTextTop;
		float rightButtonTop = -310f * dScale;
		float volumeButtonTop = -458f * dScale;

		// The left buttons fill the space between the text block and the logo row: a 768-high
		// canvas at dScale 1 gives 768 − 52 − 233 = 483. A canvas that is short for its width
		// makes this negative.
		float leftButtonHeight = canvasHeight - buttonBot - leftButtonTop;
		float rightButtonHeight = 260f * dScale;
		float volumeButtonHeight = 132f * dScale;

		Set_Size (leftButtonPanel, leftTextWidth, leftButtonHeight);
		Set_Location (leftButtonPanel, margin, -leftButtonTop);

		// The start and left button panels get exactly the same rectangle.
		Set_Size (startButtonPanel, leftTextWidth, leftButtonHeight);
		Set_Location (startButtonPanel, margin, -leftButtonTop);

		// All four right button groups share one rectangle, 310 down and 260 tall at design scale.
		Set_Size (rightButtonPanel1, rightTextWidth, rightButtonHeight);
		Set_Location (rightButtonPanel1, margin, rightButtonTop);

		Set_Size (rightButtonPanel2, rightTextWidth, rightButtonHeight);
		Set_Location (rightButtonPanel2, margin, rightButtonTop);

		Set_Size (rightButtonPanel3, rightTextWidth, rightButtonHeight);
		Set_Location (rightButtonPanel3, margin, rightButtonTop);

		Set_Size (rightButtonPanel4, rightTextWidth, rightButtonHeight);
		Set_Location (rightButtonPanel4, margin, rightButtonTop);

		// Every button label shares one size, 18 at design scale, truncated like the other fonts.
		float bTextSize = 18f * dScale;
		leftButtonText1.fontSize = (int) bTextSize;
		leftButtonText2.fontSize = (int) bTextSize;
		leftButtonText3.fontSize = (int) bTextSize;

		startButtonText1.fontSize = (int) bTextSize;
		startButtonText2.fontSize = (int) bTextSize;

		rightButtonTextA1.fontSize = (int) bTextSize;
		rightButtonTextA2.fontSize = (int) bTextSize;
		rightButtonTextA3.fontSize = (int) bTextSize;
		rightButtonTextA4.fontSize = (int) bTextSize;
		rightButtonTextA5.fontSize = (int) bTextSize;

		rightButtonTextB1.fontSize = (int) bTextSize;
		rightButtonTextB2.fontSize = (int) bTextSize;
		rightButtonTextB3.fontSize = (int) bTextSize;
		rightButtonTextB4.fontSize = (int) bTextSize;

		rightButtonTextC1.fontSize = (int) bTextSize;
		rightButtonTextC2.fontSize = (int) bTextSize;

		rightButtonTextD1.fontSize = (int) bTextSize;
		rightButtonTextD2.fontSize = (int) bTextSize;
		rightButtonTextD3.fontSize = (int) bTextSize;
		rightButtonTextD4.fontSize = (int) bTextSize;

		// set focus mode to infinity
		bool focusModeSet = CameraDevice.Instance.SetFocusMode (CameraDevice.FocusMode.FOCUS_MODE_INFINITY);

		if (!focusModeSet) {
			Debug.Log ("Failed to set focus mode (unsupported mode).");
		}

		// Runs only after the download has finished and all text, layout and camera setup is done.
		goHome.firstHomeScene ();
    }
}
