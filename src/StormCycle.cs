/*
 * Switches the screen to the storm sequence. It hides the intro, jello and cylinder content and
 * the other right-hand panels and button groups, resizes the storm panel and its text box for the
 * current canvas width, and shows the storm panel, its buttons and the storm content. At first
 * only the fifth storm button can be used; a coroutine enables the first one after a short delay.
 * Layout uses the same 1024-wide design scale and RectTransform helpers as the startup script and
 * is recomputed on every call.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using Vuforia;

public class StormCycle : MonoBehaviour 
{

	public GameObject canvas;
	public GameObject introStuff;
	public GameObject stormStuff;
	public GameObject jelloStuff;
	public GameObject cylinderStuff;

	public GameObject experiencePanel;
	public GameObject stormPanel;
	public GameObject annualPanel;
	public GameObject volumePanel;
	public GameObject stormTextPanel;
	public GameObject stormButtonPanel;
	public GameObject annual1ButtonPanel;
	public GameObject annual2ButtonPanel;
	public GameObject volumeButtonPanel;

	public Button stormButton1;
	public Button stormButton2;
	public Button stormButton3;
	public Button stormButton4;
	public Button stormButton5;
	public Text stormTextA1;
	public Text stormTextA2;
	public Text stormTextA3;
	public Text stormTextA4;
	public Text stormTextA5;

	public GameObject cylinderCloud;
	public GameObject cylinders;

	/// <summary>
	/// Recomputed from the canvas on every goStormCycle call, so it follows any change in canvas
	/// width between calls.
	/// </summary>
	private float dScale;

	/// <summary>
	/// Same as the startup helpers: an all-zero Rect for a missing object or RectTransform, logged
	/// only when the object is null.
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

	public void goStormCycle()
	{
		introStuff.SetActive (false);
		cylinderStuff.SetActive (false);
		experiencePanel.SetActive (false);
		annualPanel.SetActive (false);
		volumePanel.SetActive (false);
		annual1ButtonPanel.SetActive (false);
		annual2ButtonPanel.SetActive (false);
		volumeButtonPanel.SetActive (false);
		cylinders.SetActive (false);
		cylinderCloud.SetActive (false);
		jelloStuff.SetActive (false);
		cylinders.SetActive (false);
		cylinderCloud.SetActive (false);
		          
		// set up size and position of the storm panels
		float canvasWidth;
		Rect canvasRect = Get_Rect(canvas);
		canvasWidth = canvasRect.width;
		dScale = canvasWidth / 1024f;

		float rightPanelWidth = 212f * dScale;
		float margin = 10.0f * dScale;
		float rightTextWidth = rightPanelWidth - (2.0f * margin);
		// The storm panel is 290 design units tall here, shorter than the full-height size the
		// startup layout gives it, and its text starts 70 down instead of 168.
		float rightTextHeight = 290f * dScale;
		float rightTextTop = -70f * dScale;

		Set_Size (stormPanel, rightTextWidth, rightTextHeight);
		Set_Location (stormPanel, margin, -margin);

		Set_Size (stormTextPanel, rightTextWidth - (2.0f * margin), rightTextHeight);
		Set_Location (stormTextPanel, margin, rightTextTop);

		// Buttons 1 to 4 start disabled, with grey labels at half opacity (alpha 128 of 255);
		// button 5 starts enabled with a white label.
		stormButton1.interactable = false;
		stormButton2.interactable = false;
		stormButton3.interactable = false;
		stormButton4.interactable = false;
		stormButton5.interactable = true;

		stormTextA1.color = new Color32(163, 163, 163, 128);
		stormTextA2.color = new Color32(163, 163, 163, 128);
		stormTextA3.color = new Color32(163, 163, 163, 128);
		stormTextA4.color = new Color32(163, 163, 163, 128);
		stormTextA5.color = new Color32(255, 255, 255, 255);

		stormPanel.SetActive(true);
		stormButtonPanel.SetActive (true);

		stormStuff.SetActive (true);

		// Each call starts a new delayed goButton and stores it in coroutine; nothing in this
		// class reads that field to stop an earlier run.
		coroutine = goButton ();
		StartCoroutine (coroutine);
	}

	private IEnumerator coroutine;

	public IEnumerator goButton() 
	{
		// Waits 1.5 seconds of scaled game time, then unlocks button 1 only; buttons 2 to 4 stay
		// disabled here.
		yield return new WaitForSeconds(1.5f);

		stormButton1.interactable = true;
		stormTextA1.color = new Color32(255,255,255,255);
	}

}
