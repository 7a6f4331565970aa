/*
 * Switches the scene to the Columbia rainfall view, the counterpart of the coastal view. It hides
 * the intro, storm, volume and jello content, the coastal floor, the second annual button panel
 * and every center panel. It turns the cylinders on and their cloud off. It then sizes the annual
 * panels from the canvas width and empties the three water columns. Finally it shows the cylinder
 * group, the Columbia floor, the annual panel and the first button panel, and sets its three
 * station labels to opaque white. The static helpers wrap RectTransform reads and writes and leave
 * objects without one untouched.
 */
using UnityEngine;
using UnityEngine.UI;

public class ColumbiaRainfall : MonoBehaviour {

    public GameObject canvas;

    public GameObject introStuff;
    public GameObject stormStuff;
    public GameObject jelloStuff;
    public GameObject cylinderStuff;

    public GameObject floorColumbia;
    public GameObject floorCoastal;

    public Text experienceTitle;
    public Text experienceText;

    public Text astoriaButtonText;
    public Text portlandButtonText;
    public Text thedallesButtonText;

    public GameObject centerPanel0;
    public GameObject centerPanel1;
    public GameObject centerPanel2;
    public GameObject centerPanel3;
    public GameObject centerPanel4;
    public GameObject centerPanel5;
    public GameObject centerPanel6;

    public GameObject experiencePanel;
    public GameObject stormPanel;
    public GameObject annualPanel;
    public GameObject volumePanel;
    public GameObject annualTextPanel;

    public GameObject stormButtonPanel;
    public GameObject annual1ButtonPanel;
    public GameObject annual2ButtonPanel;
    public GameObject volumeButtonPanel;

    public GameObject cylinderCloud;
    public GameObject cylinders;

    public GameObject water1;
    public GameObject water2;
    public GameObject water3;

    /// <summary>
    /// Scale from the 1024-unit reference width to the live canvas width. Only goColumbiaRainfall
    /// writes or reads it.
    /// </summary>
    private float dScale;

    /// <summary>
    /// Falls back to a zero Rect; a null object is logged, but an object with no RectTransform is
    /// not.
    /// </summary>
    static public Rect Get_Rect(GameObject gameObject)
    {
        if (gameObject != null)
        {
            RectTransform rt = gameObject.GetComponent<RectTransform>();
            if (rt != null)
            {
                return rt.rect;
            }
        }
        else
        {
            Debug.Log("Game object is null.");
        }
        return new Rect();
    }

    /// <summary>
    /// Does nothing for a null object or one without a RectTransform, so such a panel keeps its old
    /// size and no error is raised.
    /// </summary>
    static public void Set_Size(GameObject gameObject, float width, float height)
    {
        if (gameObject != null)
        {
            RectTransform rt = gameObject.GetComponent<RectTransform>();
            if (rt != null)
            {
                rt.sizeDelta = new Vector2(width, height);
            }
        }
    }

    static public void Set_Location(GameObject gameObject, float xLoc, float yLoc)
    {
        if (gameObject != null)
        {
            RectTransform rt = gameObject.GetComponent<RectTransform>();
            if (rt != null)
            {
                rt.anchoredPosition = new Vector2(xLoc, yLoc);
            }
        }
    }

    public void goColumbiaRainfall()
    {

        introStuff.SetActive(false);
        stormStuff.SetActive(false);
        experiencePanel.SetActive(false);
        stormPanel.SetActive(false);
        volumePanel.SetActive(false);
        volumeButtonPanel.SetActive(false);
        stormButtonPanel.SetActive(false);
        jelloStuff.SetActive(false);

        cylinders.SetActive(true);
        cylinderCloud.SetActive(false);
        // This hides the coastal floor, and below it the coastal view's button panel, so arriving
        // from that view leaves none of its content visible.
        floorCoastal.SetActive(false);
        stormButtonPanel.SetActive(false);
        volumeButtonPanel.SetActive(false);

        annual2ButtonPanel.SetActive(false);

        centerPanel0.SetActive(false);
        centerPanel1.SetActive(false);
        centerPanel2.SetActive(false);
        centerPanel3.SetActive(false);
        centerPanel4.SetActive(false);
        centerPanel5.SetActive(false);
        centerPanel6.SetActive(false);

        Rect r = Get_Rect(canvas);

        float x = r.width;

        // With a 1024-wide canvas, dScale is 1 and the reference numbers apply unchanged: a 192 by
        // 290 panel at (10, -10) and a 172-wide text panel at y -70.
        dScale = x / 1024;

        float panelWidth = 212.0f * dScale;
        float panelGap = 10.0f * dScale;
        float newPanelWidth = panelWidth - 2.0f * panelGap;

        float newPanelHeight = 290.0f * dScale;

        float titleLoc = -70.0f * dScale;


        Set_Size(annualPanel, newPanelWidth, newPanelHeight);
        Set_Location(annualPanel, panelGap, -panelGap);

        // The text panel is two gaps narrower than the annual panel but keeps its full height.
        Set_Size(annualTextPanel, newPanelWidth - 2.0f * panelGap, newPanelHeight);
        Set_Location(annualTextPanel, panelGap, titleLoc);

        // The z scale is the water height; 0.001 is the empty level and the same start value the
        // fill loops use.
        water1.transform.localScale = new Vector3(1.152f, 1.152f, 0.001f);
        water2.transform.localScale = new Vector3(1.152f, 1.152f, 0.001f);
        water3.transform.localScale = new Vector3(1.152f, 1.152f, 0.001f);


        cylinderStuff.SetActive(true);
        floorColumbia.SetActive(true);

        annualPanel.SetActive(true);
        annual1ButtonPanel.SetActive(true);

        // Labels end in opaque white, the colour the fill code restores for a selectable station
        // button.
        astoriaButtonText.color = new Color32(255, 255, 255, 255);
        portlandButtonText.color = new Color32(255, 255, 255, 255);
        thedallesButtonText.color = new Color32(255, 255, 255, 255);

    }

}
