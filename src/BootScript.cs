/*
 * Chooses one of three start-up layouts for the AR content. Each public method hides the start
 * panel, shows the game panel and sets theSet. It then places ARstuff with fixed local positions
 * and angles and attaches it to the left, right or demo target. The left and right layouts also
 * place CylinderStuff, ARC, PRC and DRC and differ only in offsets and tilt. The demo layout
 * shrinks ARstuff to a quarter and sets the credit text.
 */
using UnityEngine;
using UnityEngine.UI;	// Needed when using simple components of Unity user interface

public class BootScript : MonoBehaviour {

    public GameObject LeftTarget;
    public GameObject RightTarget;
    public GameObject DemoTarget;

    public GameObject StartPanel;
    public GameObject GamePanel;
    public GameObject theSet;

    public GameObject ARstuff;
    public GameObject CylinderStuff;
    public GameObject ARC;
    public GameObject PRC;
    public GameObject DRC;

    public Text creditText;

    public void BootLeft()
    {
        StartPanel.SetActive(false);
        GamePanel.SetActive(true);
        theSet.SetActive(false);

        // These local values are written before reparenting and survive it only because SetParent
        // below passes false.
        ARstuff.transform.localPosition = new Vector3(-0.0417053f, -0.04456556f, -0.492f);
        ARstuff.transform.localEulerAngles = new Vector3(128.849f, -90.0f, -90.0f);
        
        CylinderStuff.transform.localPosition = new Vector3(-1.072f, -0.736f, -0.868f);

        ARC.transform.localPosition = new Vector3(-1.957f, 2.229f, -1.917f);
        PRC.transform.localPosition = new Vector3(-0.982f, 2.385f, -0.96f);
        DRC.transform.localPosition = new Vector3(-0.005f, 2.215f, -0.037f);

        // Passing false keeps the local position and angles as they are under LeftTarget, rather
        // than preserving the old world pose.
        ARstuff.transform.SetParent(LeftTarget.transform, false);
    }

    public void BootRight()
    {
        StartPanel.SetActive(false);
        GamePanel.SetActive(true);
        theSet.SetActive(false);

        ARstuff.transform.localPosition = new Vector3(-0.109f, -0.079f, -0.495f);
        ARstuff.transform.localEulerAngles = new Vector3(150.484f, -90.0f, -90.0f);
        
        CylinderStuff.transform.localPosition = new Vector3(-0.81f, -0.736f, -0.93f);

        ARC.transform.localPosition = new Vector3(-1.7f, 2.229f, -1.98f);
        PRC.transform.localPosition = new Vector3(-0.72f, 2.385f, -1.02f);
        DRC.transform.localPosition = new Vector3(0.25f, 2.215f, -0.1f);

        ARstuff.transform.SetParent(RightTarget.transform, false);
    }

    public void BootDemo()
    {
        StartPanel.SetActive(false);
        GamePanel.SetActive(true);
        theSet.SetActive(true);

        // Assigning parent keeps the world pose. The local position, angles and scale are
        // therefore written afterwards, so they take effect relative to DemoTarget.
        ARstuff.transform.parent = DemoTarget.transform;

        ARstuff.transform.localPosition = new Vector3(-0.039f, -0.028f, -0.054f);
        ARstuff.transform.localEulerAngles = new Vector3(0.0f, 0.0f, 0.0f);
        ARstuff.transform.localScale = new Vector3(0.25f, 0.25f, 0.25f);

        creditText.text = "Brightline Studio\nWORKSHOP 3D Augmented Reality";
    }

	// Use this for initialization
	void Start () {
	
	}
}
