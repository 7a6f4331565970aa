/*
 * Switches the display to the rain volume view. goRainVolume hides every intro, storm, annual and
 * center panel and stops the rain animation objects. It then sizes the volume info panels from the
 * canvas width with the static RectTransform helpers. Last, it resets the positions of the
 * downpour models and shows the volume panel and buttons.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class RainVolume : MonoBehaviour
{
	private float dScale;
	public GameObject canvas;
	public GameObject introStuff;
	public GameObject stormStuff;
	public GameObject cylinderStuff;
	public GameObject jelloStuff;
	public GameObject experiencePanel;
	public GameObject centerPanel0;
	public GameObject centerPanel1;
	public GameObject centerPanel2;
	public GameObject centerPanel3;
	public GameObject centerPanel4;
	public GameObject centerPanel5;
	public GameObject centerPanel6;
	public GameObject stormPanel;
	public GameObject annualPanel;
	public GameObject volumePanel;
	public GameObject volumeTextPanel;
	public GameObject volumeButtonPanel;
	public GameObject annual1ButtonPanel;
	public GameObject annual2ButtonPanel;
	public GameObject stormButtonPanel;
	public GameObject bigRain;
	public GameObject rainBox1;
	public GameObject dripPlane;
	public GameObject jelloTop;
	public GameObject swamp;
	/// <summary>
	/// Returns the rect in the object's local UI units. A null object or one without a
	/// RectTransform yields a zero rect, and only the null case is logged.
	/// </summary>
	public static Rect Get_Rect(GameObject gameObject)
	{
		// Does the GameObject have anything attached?
		if (gameObject != null){
			// Get the Rect Transform
			RectTransform rectTransform = gameObject.GetComponent<RectTransform>();
			// Is there such a thing as a Rect Transform
			if(rectTransform != null){
				return rectTransform.rect;
			}
		}
		else{
			Debug.Log("Game object is null.");
		}
		return new Rect(0f,0f,0f,0f);
	}
	/// <summary>
	/// Silently does nothing without a RectTransform. sizeDelta equals the panel's width and height
	/// only when its anchors meet at a single point.
	/// </summary>
	public static void Set_Size(GameObject gameObject, float width, float height)
	{
		// Does the GameObject have anything attached?
		if (gameObject != null){
			// Get the Rect Transform
			RectTransform rectTransform = gameObject.GetComponent<RectTransform>();
			// Is there such a thing as a Rect Transform
			if(rectTransform != null){
				rectTransform.sizeDelta = new Vector2(width, height);
			}
		}
	}
	/// <summary>
	/// Sets the offset from the anchors, so the sign of yLoc depends on how the panel is anchored.
	/// A missing RectTransform is skipped silently.
	/// </summary>
	public static void Set_Location(GameObject gameObject, float xLoc, float yLoc)
	{
		// Does the GameObject have anything attached?
		if (gameObject != null){
			// Get the Rect Transform
			RectTransform rectTransform = gameObject.GetComponent<RectTransform>();
			// Is there such a thing as a Rect Transform
			if(rectTransform != null){
				rectTransform.anchoredPosition = new Vector2(xLoc, yLoc);
			}
		}
	}
	public void goRainVolume ()
	{
		// hide the old center panels and other images and panels
		introStuff.SetActive(false);
		stormStuff.SetActive(false);
		cylinderStuff.SetActive(false);
		experiencePanel.SetActive(false);
		annualPanel.SetActive(false);
		stormPanel.SetActive(false);
		annual1ButtonPanel.SetActive(false);
		annual2ButtonPanel.SetActive(false);
		stormButtonPanel.SetActive(false);
		// stop the animation components
		bigRain.SetActive(false);
		rainBox1.SetActive(false);
		// center panel
		centerPanel0.SetActive(false);
		centerPanel1.SetActive(false);
		centerPanel2.SetActive(false);
		centerPanel3.SetActive(false);
		centerPanel4.SetActive(false);
		centerPanel5.SetActive(false);
		centerPanel6.SetActive(false);
		// resize the gui volume info window
		Rect cRect = Get_Rect(canvas);
		float width = cRect.width;
		// The layout is designed for a 1024-unit-wide canvas and scaled to the real width. For a
		// 2048-wide canvas, dScale is 2, the panel is 384 by 580 at (20, -20), and the text panel
		// is 344 wide at (20, -140). A zero rect gives zero-sized panels.
		dScale = width / 1024f;
		float panelWidth = 212f * dScale;
		float panelGap = 10f * dScale;
		// panelWidth serves only to derive this width, leaving a panelGap margin on each side.
		float newWidth = panelWidth - 2f * panelGap;
		float newHeight = 290f * dScale;
		float newDY = -70f * dScale;
		Set_Size(volumePanel, newWidth, newHeight);
		Set_Location(volumePanel, panelGap, -panelGap);
		Set_Size(volumeTextPanel, newWidth - 2f * panelGap, newHeight);
		Set_Location(volumeTextPanel, panelGap, newDY);	
		// start the downpour
		jelloStuff.SetActive(true);
		swamp.SetActive(true);
		// The flattened scale makes the swamp a wide, thin slab under the rain.
		swamp.transform.localScale = new Vector3(4f, 0.1f, 4f);
		rainBox1.transform.localPosition = new Vector3(0f, 0f, 0f);
		dripPlane.transform.localPosition = new Vector3(0f, 15f, 0f);
		jelloTop.transform.localPosition = new Vector3(-0.55f, 0.005f, 0.57f);
		jelloTop.SetActive(true);
		// add the volume gui
		volumePanel.SetActive(true);
		volumeButtonPanel.SetActive(true);
	}
}
