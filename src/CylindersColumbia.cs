/*
 * Animates three water cylinders that fill and drain by scaling their water objects along z, one
 * step per frame, and keeps three fill buttons, their label colors and a coastal button in line
 * with which cylinders are full. A go…Rain method shows that cylinder's rain, resets its water and
 * starts the matching fill coroutine, which disables all fill buttons and pauses the timer until
 * the water reaches its height. goDrain runs all three drain coroutines at once. The private
 * filled flags and numFilled are shared by the fill and drain coroutines, and start resets them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

public class CylindersColumbia : MonoBehaviour
{
    public TimeOutScript timer;
    
    public GameObject astoriaCylinderRain;
    public GameObject portlandCylinderRain;
    public GameObject thedallesCylinderRain;

    public GameObject astoriaCylinderCloud;
    public GameObject portlandCylinderCloud;
    public GameObject thedallesCylinderCloud;

    public GameObject water1;
    public GameObject water2;
    public GameObject water3;

    public Text astoriaButtonText;
    public Text portlandButtonText;
    public Text thedallesButtonText;

    public Button astoriaButton;
    public Button portlandButton;
    public Button thedallesButton;
    public Button coastalButton;

    /// <summary>
    /// A fill coroutine adds one when its water reaches full height; a drain subtracts one only if
    /// that cylinder's flag is still set, so draining an empty cylinder leaves the count unchanged.
    /// </summary>
    public int numFilled = 0;

    /// <summary>
    /// Fill coroutines read the other two flags to decide which buttons to turn back on, and drains
    /// clear them.
    /// </summary>
    private bool astoriaFilled = false;
    private bool portlandFilled = false;
    private bool thedallesFilled = false;

    IEnumerator fillAstoria()
    {
        // The timer stays stopped while the water rises and restarts in the completion block. All
        // buttons are disabled so no second fill can start mid-animation, and the grey,
        // half-transparent labels show them as off.
        timer.stopTimer();
        astoriaButton.interactable = false;
        portlandButton.interactable = false;
        thedallesButton.interactable = false;
        astoriaButtonText.color = new Color32(163, 163, 163, 128);
        portlandButtonText.color = new Color32(163, 163, 163, 128);
        thedallesButtonText.color = new Color32(163, 163, 163, 128);
        // Height grows 0.010 per frame from 0.001. The window from 0.82748 to the bound 0.83748 is
        // one step wide, so the block below runs once, on the 84th frame at r about 0.831, and the
        // loop then ends.
        for (float r = 0.001f; r <= 0.83748; r += 0.010f)
        {
            water1.transform.localScale = new Vector3(1.152f, 1.152f, r);

            if (r >= 0.82748f)
            {
                numFilled++;
                astoriaCylinderRain.SetActive(false);
                astoriaFilled = true;
                // Only cylinders not yet filled get their buttons back, so this cylinder's own
                // button stays off after its fill.
                if (portlandFilled == false)
                {
                    portlandButton.interactable = true;
                    portlandButtonText.color = new Color32(255, 255, 255, 255);
                }
                if (thedallesFilled == false)
                {
                    thedallesButton.interactable = true;
                    thedallesButtonText.color = new Color32(255, 255, 255, 255);
                }
                timer.startTimer();
            }
            
            yield return null;
        }
    }

    IEnumerator fillPortland()
    {
        timer.stopTimer();
        astoriaButton.interactable = false;
        portlandButton.interactable = false;
        thedallesButton.interactable = false;
        astoriaButtonText.color = new Color32(163, 163, 163, 128);
        portlandButtonText.color = new Color32(163, 163, 163, 128);
        thedallesButtonText.color = new Color32(163, 163, 163, 128);
        // Steps of 0.006 reach about 0.487 on the 82nd frame, between 0.4815 and the bound 0.4875,
        // so completion runs there once.
        for (float r = 0.001f; r <= 0.4875; r += 0.006f)
        {
            water2.transform.localScale = new Vector3(1.152f, 1.152f, r);

            if (r >= 0.4815f)
            {
                numFilled++;
                portlandCylinderRain.SetActive(false);
                portlandFilled = true;
                if (astoriaFilled == false)
                {
                    astoriaButton.interactable = true;
                    astoriaButtonText.color = new Color32(255, 255, 255, 255);
                }
                if (thedallesFilled == false)
                {
                    thedallesButton.interactable = true;
                    thedallesButtonText.color = new Color32(255, 255, 255, 255);
                }
                timer.startTimer();
            }

            yield return null;
        }
    }

    IEnumerator fillTheDalles()
    {
        timer.stopTimer();
        astoriaButton.interactable = false;
        portlandButton.interactable = false;
        thedallesButton.interactable = false;
        astoriaButtonText.color = new Color32(163, 163, 163, 128);
        portlandButtonText.color = new Color32(163, 163, 163, 128);
        thedallesButtonText.color = new Color32(163, 163, 163, 128);
        // Same pattern with a lower target and 0.002 steps, so this water rises a fifth as fast
        // per frame.
        for (float r = 0.001f; r <= 0.175; r += 0.002f)
        {
            water3.transform.localScale = new Vector3(1.152f, 1.152f, r);

            if (r >= 0.174f)
            {
                numFilled++;
                thedallesCylinderRain.SetActive(false);
                thedallesFilled = true;
                if (astoriaFilled == false)
                {
                    astoriaButton.interactable = true;
                    astoriaButtonText.color = new Color32(255, 255, 255, 255);
                }
                if (portlandFilled == false)
                {
                    portlandButton.interactable = true;
                    portlandButtonText.color = new Color32(255, 255, 255, 255);
                }
                timer.startTimer();
            }

            yield return null;
        }
    }

    IEnumerator drainAstoria()
    {
        // Draining starts from the current height, so it works on a full or a partly filled
        // cylinder.
        float heightAstoria = water1.transform.localScale.z;

        // Height falls 0.010 per frame. From a full 0.831 the block below runs once r reaches
        // 0.001, and a height already at 0.001 enters it on the first frame.
        for (float r = heightAstoria; r >= 0.001f; r -= 0.010f)
        {
            water1.transform.localScale = new Vector3(1.152f, 1.152f, r);

            if (r <= 0.010f)
            {
                if (astoriaFilled == true)
                {
                    numFilled--;
                    astoriaFilled = false;
                }
                // Only this drain re-enables the three fill buttons and their labels, so it does
                // this for all cylinders after goDrain. Every drain disables the coastal button.
                coastalButton.interactable = false;
                astoriaButton.interactable = true;
                portlandButton.interactable = true;
                thedallesButton.interactable = true;
                astoriaButtonText.color = new Color32(255, 255, 255, 255);
                portlandButtonText.color = new Color32(255, 255, 255, 255);
                thedallesButtonText.color = new Color32(255, 255, 255, 255);

                // Snaps to the minimal height, since 0.010 steps need not land exactly on 0.001.
                water1.transform.localScale = new Vector3(1.152f, 1.152f, 0.001f);
            }
            yield return null;
        }
    }

    IEnumerator drainPortland()
    {
        // Same as drainAstoria but without re-enabling the fill buttons.
        float heightPortland = water2.transform.localScale.z;

        for (float r = heightPortland;  r >= 0.001f; r -= 0.010f)
        {
            water2.transform.localScale = new Vector3(1.152f, 1.152f, r);

            if (r <= 0.010f)
            {
                if (portlandFilled == true)
                {
                    numFilled--;
                    portlandFilled = false;
                }
                coastalButton.interactable = false;
                water2.transform.localScale = new Vector3(1.152f, 1.152f, 0.001f);
            }
            yield return null;
        }
    }

    IEnumerator drainTheDalles()
    {
        float heightTheDalles = water3.transform.localScale.z;

        for (float r = heightTheDalles; r >= 0.001f; r -= 0.010f)
        {
            water3.transform.localScale = new Vector3(1.152f, 1.152f, r);

            if (r <= 0.010f)
            {
                if (thedallesFilled == true)
                {
                    numFilled--;
                    thedallesFilled = false;
                }
                coastalButton.interactable = false;
                water3.transform.localScale = new Vector3(1.152f, 1.152f, 0.001f);
            }
            yield return null;
        }
    }

    /// <summary>
    /// This is not Unity's Start message, so it runs only when called. It clears the count and
    /// flags, enables every button, hides all rain and clears the UI selection, but leaves the
    /// water scales as they are.
    /// </summary>
    public void start()
    {
        numFilled = 0;
        astoriaButton.interactable = true;
        portlandButton.interactable = true;
        thedallesButton.interactable = true;
        coastalButton.interactable = true;
        astoriaButtonText.color = new Color32(255, 255, 255, 255);
        portlandButtonText.color = new Color32(255, 255, 255, 255);
        thedallesButtonText.color = new Color32(255, 255, 255, 255);
        astoriaCylinderRain.SetActive(false);
        portlandCylinderRain.SetActive(false);
        thedallesCylinderRain.SetActive(false);
        astoriaFilled = false;
        portlandFilled = false;
        thedallesFilled = false;
        EventSystem.current.SetSelectedGameObject(null);
    }

    public void goAstoriaRain()
    {
        // The button is disabled at once, before the coroutine's first frame, and the water is
        // reset to 0.001 so each fill starts from empty.
        astoriaButton.interactable = false;
        astoriaCylinderRain.SetActive(true);
        water1.transform.localScale = new Vector3(1.152f, 1.152f, 0.001f);
        // The coroutine is started by method name, so renaming fillAstoria without changing this
        // string means the fill never starts.
        StartCoroutine("fillAstoria");
    }

    public void goPortlandRain()
    {
        portlandButton.interactable = false;
        portlandCylinderRain.SetActive(true);
        water2.transform.localScale = new Vector3(1.152f, 1.152f, 0.001f);
        StartCoroutine("fillPortland");
    }

    public void goTheDallesRain()
    {
        thedallesButton.interactable = false;
        thedallesCylinderRain.SetActive(true);
        water3.transform.localScale = new Vector3(1.152f, 1.152f, 0.001f);
        StartCoroutine("fillTheDalles");
    }

    public void goDrain()
    {
        // All three drains run in the same frames, and each ends after a number of frames set by
        // its own starting height.
        StartCoroutine("drainAstoria");
        StartCoroutine("drainPortland");
        StartCoroutine("drainTheDalles");
    }

    public void goCoastal()
    {
    }

}
