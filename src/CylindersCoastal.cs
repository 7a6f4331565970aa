/*
 * Animates rain filling three measuring cylinders, one per station button. Each go...Rain method
 * shows that station's rain, empties its water column and starts a coroutine by name. The
 * coroutine stops the shared timer, disables and greys all three buttons, and grows the column's z
 * scale by one step per frame. On the final step it hides the rain, marks the station filled, adds
 * to numFilled, re-enables the buttons of stations not yet filled and restarts the timer. The
 * filled flags, the count and the button states are cleared only in start.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class CylindersCoastal : MonoBehaviour
{

    public TimeOutScript timer;

    public GameObject neahbayCylinderRain;
    public GameObject oceanshoresCylinderRain;
    public GameObject astoriaCylinderRain;

    public GameObject neahbayCylinderCloud;
    public GameObject oceanshoresCylinderCloud;
    public GameObject astoriaCylinderCloud;

    public GameObject water1;
    public GameObject water2;
    public GameObject water3;

    public Text astoriaButtonText;
    public Text oceanshoresButtonText;
    public Text neahbayButtonText;

    public Button neahbayButton;
    public Button oceanshoresButton;
    public Button astoriaButton;
    public Button columbiaButton;

    /// <summary>
    /// Counts completed fills since start; each coroutine adds one on its last step, so the count
    /// reaches 3 once every station is filled.
    /// </summary>
    public int numFilled;

    /// <summary>
    /// Set true when a station's fill finishes and cleared only by start. They decide which buttons
    /// are re-enabled after a fill.
    /// </summary>
    private bool astoriaFilled;
    private bool oceanshoresFilled;
    private bool neahbayFilled;

    /// <summary>
    /// The name must stay exactly this, because goAstoriaRain starts the coroutine with the string
    /// "fillAstoria".
    /// </summary>
    IEnumerator fillAstoria()
    {
        timer.stopTimer();

        astoriaButton.interactable = false;
        oceanshoresButton.interactable = false;
        neahbayButton.interactable = false;

        // Grey at half alpha marks the buttons as unavailable while a column is filling.
        astoriaButtonText.color = new Color32(163, 163, 163, 128);
        oceanshoresButtonText.color = new Color32(163, 163, 163, 128);
        neahbayButtonText.color = new Color32(163, 163, 163, 128);

        // Steps of 0.01 from 0.001 end, in exact arithmetic, at ft = 0.831 on the 84th pass. The
        // threshold 0.82748 is one step below the 0.83748 limit, so the completion branch runs
        // once, on that pass.
        for (float ft = .001f; ft <= .83748f; ft += .01f)
        {
            water1.transform.localScale = new Vector3(1.152f, 1.152f, ft);

            if (ft >= 0.82748f)
            {
                numFilled++;
                astoriaCylinderRain.SetActive(false);
                astoriaFilled = true;
                // The filled station's own button is not re-enabled here, so it stays disabled
                // until start.
                if (!oceanshoresFilled)
                {
                    oceanshoresButton.interactable = true;
                    oceanshoresButtonText.color = new Color32(255, 255, 255, 255);
                }
                if (!neahbayFilled)
                {
                    neahbayButton.interactable = true;
                    neahbayButtonText.color = new Color32(255, 255, 255, 255);
                }
                // The timer is restarted only on completion, so it stays stopped for the whole
                // animation.
                timer.startTimer();
            }

            // Each step waits one frame, so the fill speed follows the frame rate.
            yield return null;
        }
    }

    IEnumerator fillOceanShores()
    {
        timer.stopTimer();

        astoriaButton.interactable = false;
        oceanshoresButton.interactable = false;
        neahbayButton.interactable = false;

        astoriaButtonText.color = new Color32(163, 163, 163, 128);
        oceanshoresButtonText.color = new Color32(163, 163, 163, 128);
        neahbayButtonText.color = new Color32(163, 163, 163, 128);

        // Steps of 0.0116 reach 0.9638 on the 84th pass, the only value between the threshold
        // 0.96338 and the limit 0.97498.
        for (float ft = .001f; ft <= .97498f; ft += .0116f)
        {
            water2.transform.localScale = new Vector3(1.152f, 1.152f, ft);

            if (ft >= 0.96338f)
            {
                numFilled++;
                oceanshoresCylinderRain.SetActive(false);
                oceanshoresFilled = true;
                if (!astoriaFilled)
                {
                    astoriaButton.interactable = true;
                    astoriaButtonText.color = new Color32(255, 255, 255, 255);
                }
                if (!neahbayFilled)
                {
                    neahbayButton.interactable = true;
                    neahbayButtonText.color = new Color32(255, 255, 255, 255);
                }
                timer.startTimer();
            }

            yield return null;
        }
    }

    IEnumerator fillNeahBay()
    {
        timer.stopTimer();

        astoriaButton.interactable = false;
        oceanshoresButton.interactable = false;
        neahbayButton.interactable = false;

        astoriaButtonText.color = new Color32(163, 163, 163, 128);
        oceanshoresButtonText.color = new Color32(163, 163, 163, 128);
        neahbayButtonText.color = new Color32(163, 163, 163, 128);

        // Steps of 0.0148 reach 1.2294 on the 84th pass, the only value between 1.22266 and
        // 1.23747. All three columns therefore take the same number of frames to reach different
        // heights.
        for (float ft = .001f; ft <= 1.23747f; ft += .0148f)
        {
            water3.transform.localScale = new Vector3(1.152f, 1.152f, ft);

            if (ft >= 1.22266f)
            {
                numFilled++;
                neahbayCylinderRain.SetActive(false);
                neahbayFilled = true;
                if (!astoriaFilled)
                {
                    astoriaButton.interactable = true;
                    astoriaButtonText.color = new Color32(255, 255, 255, 255);
                }
                if (!oceanshoresFilled)
                {
                    oceanshoresButton.interactable = true;
                    oceanshoresButtonText.color = new Color32(255, 255, 255, 255);
                }
                timer.startTimer();
            }

            yield return null;
        }
    }

    /// <summary>
    /// Lower-case start is not a Unity message, so it runs only when called explicitly. It resets
    /// the count, flags, rain objects and labels and re-enables all four buttons.
    /// </summary>
    public void start()
    {
        numFilled = 0;

        astoriaButton.interactable = true;
        oceanshoresButton.interactable = true;
        neahbayButton.interactable = true;
        columbiaButton.interactable = true;

        astoriaButtonText.color = new Color32(255, 255, 255, 255);
        oceanshoresButtonText.color = new Color32(255, 255, 255, 255);
        neahbayButtonText.color = new Color32(255, 255, 255, 255);

        astoriaCylinderRain.SetActive(false);
        oceanshoresCylinderRain.SetActive(false);
        neahbayCylinderRain.SetActive(false);

        astoriaFilled = false;
        oceanshoresFilled = false;
        neahbayFilled = false;

        // Clearing the EventSystem selection keeps a previously pressed button from staying in its
        // selected state.
        UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(null);

    }

    public void goAstoriaRain()
    {
        astoriaButton.interactable = false;
        astoriaCylinderRain.SetActive(true);
        // The column is reset to empty first, so every fill grows from 0.001.
        water1.transform.localScale = new Vector3(1.152f, 1.152f, 0.001f);
        // StartCoroutine runs the coroutine up to its first yield immediately, so all three
        // buttons are disabled and greyed before this call returns.
        StartCoroutine("fillAstoria");
    }

    public void goOceanShoresRain()
    {
        oceanshoresButton.interactable = false;
        oceanshoresCylinderRain.SetActive(true);
        water2.transform.localScale = new Vector3(1.152f, 1.152f, 0.001f);
        StartCoroutine("fillOceanShores");
    }

    public void goNeahBayRain()
    {
        neahbayButton.interactable = false;
        neahbayCylinderRain.SetActive(true);
        water3.transform.localScale = new Vector3(1.152f, 1.152f, 0.001f);
        // The string must match the fillNeahBay method name; a rename breaks the lookup only at
        // run time.
        StartCoroutine("fillNeahBay");
    }

    public void goColumbia()
    {

    }
}
