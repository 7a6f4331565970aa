/*
 * Runs the storm walkthrough. goStormScene clears every other view and shows the storm menu. Each
 * menu handler then shows one center panel, greys its label, locks all five storm buttons and
 * starts a coroutine that slides a rain model one step per frame along a fixed path. Near the end
 * of each path, the coroutine either unlocks only the next stage's button, or, when the shared all
 * flag was set by goStormSceneAll, waits two seconds and starts the next coroutine itself. Stage
 * four ends by unlocking only stage one and play-all, so stages always run in order.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using UnityEngine.UI;

public class ShadowScript : MonoBehaviour {

	public TimeOutScript timer;
	public GameObject experiencePanel;
	public GameObject stormPanel;
	public GameObject annualPanel;
	public GameObject volumePanel;
	public GameObject colors1;
	public GameObject colors2;
	public GameObject colors3;
	public GameObject colors4;
	public GameObject stormButtonPanel;
	public GameObject annual1ButtonPanel;
	public GameObject annual2ButtonPanel;
	public GameObject volumeButtonPanel;
	public Button stormButton1;
	public Button stormButton2;
	public Button stormButton3;
	public Button stormButton4;
	public Button stormButtonAll;
	public Text stormTextA1;
	public Text stormTextA2;
	public Text stormTextA3;
	public Text stormTextA4;
	public Text stormTextA5;
	public GameObject centerPanel0;
	public GameObject centerPanel1;
	public GameObject centerPanel2;
	public GameObject centerPanel3;
	public GameObject centerPanel4;
	public GameObject centerPanel5;
	public GameObject centerPanel6;
	public GameObject cylinders;
	public GameObject waterTop;
	public GameObject bigRain;
	public GameObject rainBox1;
	public GameObject rainAstoria;
	public GameObject rainPortland;
	public GameObject rainThedalles;
    public GameObject homeARmodel;
    /// <summary>
    /// True only during a play-all run. The coroutines read it to choose between unlocking the next
    /// button and chaining into the next stage.
    /// </summary>
    public bool all = true;

	public void goStormScene ()
	{
		// turn off all the previous center panels
		experiencePanel.SetActive(false);
		annualPanel.SetActive(false);
		volumePanel.SetActive(false);
		annual1ButtonPanel.SetActive(false);
		annual2ButtonPanel.SetActive(false);
		volumeButtonPanel.SetActive(false);
		// rain controls
		bigRain.SetActive(false);
		rainBox1.SetActive(false);
		cylinders.SetActive(false);
		waterTop.SetActive(false);
		// volume controls
		stormButtonPanel.SetActive(false);
		volumeButtonPanel.SetActive(false);
		rainAstoria.SetActive(false);
		rainPortland.SetActive(false);
		rainThedalles.SetActive(false);
		homeARmodel.SetActive(false);
		// center panel
		centerPanel0.SetActive(false);
		centerPanel1.SetActive(false);
		centerPanel2.SetActive(false);
		centerPanel3.SetActive(false);
		centerPanel4.SetActive(false);
		centerPanel5.SetActive(false);
		centerPanel6.SetActive(false);
		// colors
		colors1.SetActive(false);
		colors2.SetActive(false);
		colors3.SetActive(false);
		colors4.SetActive(false);
		// turn on storm panels
		stormPanel.SetActive(true);
		stormButtonPanel.SetActive(true);
		// Leaves play-all mode, so stages started from the menu stop after themselves.
		all = false;
	}
	public void goStormScene1 ()
	{
		// Every stage handler stops the timer first; the coroutine calls firstTimer again near the
		// stage's end.
		timer.stopTimer();	// stop the timer
		// turn off old panel
		centerPanel0.SetActive(false);	// bug background image
		// Stage one follows stage four, so stage four's panel is the one still showing.
		centerPanel4.SetActive(false);
		// turn on new center panel
		centerPanel1.SetActive(true);
		// grey out the text and the menu buttons (not until the end)
		stormTextA1.color = new Color32(163, 163, 163, 128);
		stormButton1.interactable = false;
		stormButton2.interactable = false;
		stormButton3.interactable = false;
		stormButton4.interactable = false;
		stormButtonAll.interactable = false;
		all = false;
		// All five buttons stay locked until this coroutine nears the end of its path.
		StartCoroutine(doStormScene1());
		// wait till the end of the scene to enable the reset button
	}
	public void goStormScene2 ()
	{
		// turn off old panel
		timer.stopTimer();	// stop the timer
		centerPanel1.SetActive(false);
		// turn on new center panel
		centerPanel2.SetActive(true);
		// grey out the text and menus
		stormTextA2.color = new Color32(163, 163, 163, 128);
		stormButton1.interactable = false;
		stormButton2.interactable = false;
		stormButton3.interactable = false;
		stormButton4.interactable = false;
		stormButtonAll.interactable = false;
		all = false;
		StartCoroutine(doStormScene2());
	}
	public void goStormScene3 ()
	{
		// turn off old panel
		timer.stopTimer();	// stop the timer
		centerPanel2.SetActive(false);
		// turn on new center panel
		centerPanel3.SetActive(true);
		// grey out the text and menus
		stormTextA3.color = new Color32(163, 163, 163, 128);
		stormButton1.interactable = false;
		stormButton2.interactable = false;
		stormButton3.interactable = false;
		stormButton4.interactable = false;
		stormButtonAll.interactable = false;
		all = false;
		StartCoroutine(doStormScene3());
	}
	public void goStormScene4 ()
	{
		// turn off old panel
		timer.stopTimer();	// stop the timer
		centerPanel3.SetActive(false);
		// turn on new center panel
		centerPanel4.SetActive(true);
		// grey out the text and menus
		stormTextA4.color = new Color32(163, 163, 163, 128);
		stormButton1.interactable = false;
		stormButton2.interactable = false;
		stormButton3.interactable = false;
		stormButton4.interactable = false;
		stormButtonAll.interactable = false;
		all = false;
		StartCoroutine(doStormScene4());
	}
	public void goStormSceneAll ()
	{
		timer.stopTimer();	// stop the timer
		// turn off the center panels
		centerPanel1.SetActive(false);
		centerPanel2.SetActive(false);
		centerPanel3.SetActive(false);
		centerPanel4.SetActive(false);
		// turn on the center panel0
		centerPanel0.SetActive(true);
		// disable the menu buttons
		stormButton1.interactable = false;
		stormButton2.interactable = false;
		stormButton3.interactable = false;
		stormButton4.interactable = false;
		stormButtonAll.interactable = false;
		// turn off the colors
		colors4.SetActive(false);
		// turn on the background
		centerPanel0.SetActive(true);
		// Set before the coroutine starts, so doStormScene1 keeps centerPanel0 visible and each
		// stage chains into the next.
		all = true;
		// run this once
		StartCoroutine(doStormScene1());	//"bug" background
	}
	IEnumerator doStormScene1()
	{
		stormButton1.interactable = false;	// don't interrupt
		rainPortland.SetActive(false);
		rainThedalles.SetActive(false);
		rainAstoria.SetActive(true);
		colors4.SetActive(false);
		colors1.SetActive(true);
		// In play-all mode centerPanel0 stays as the background for the whole run.
		if (!all)
		{
			centerPanel0.SetActive(false);	// get rid of the "bug" background
		}
		// initial position
		rainAstoria.transform.localPosition = new Vector3(0.225f, -0.712f, 0.184f);
		// shift down
		for (float y = 0.712f; y > 0.225f; y -= 0.04f)
		{
			rainAstoria.transform.localPosition = new Vector3(0.225f, -y, 0.184f);
			// Stepping by 0.04 from 0.712, y takes the values 0.712, 0.672 and so on down to 0.272
			// and 0.232. Only 0.232 is below 0.265 and still above 0.225, so this branch runs
			// once, on the last step.
			if (y < 0.265f)
			{
				if (!all)
				{
					timer.firstTimer();	// fire off the timer to rearm the controls
					stormButton2.interactable = true;
					stormTextA2.color = new Color32(255, 255, 255, 255);
					stormButtonAll.interactable = true;
				}
				else
				{
					// This pauses the coroutine, so the next stage begins two seconds after the
					// final position is set; this coroutine then ends one frame later.
					yield return new WaitForSeconds(2f);
					StartCoroutine(doStormScene2());
				}
			}
			// Advances one step per frame, so the speed of the motion follows the frame rate.
			yield return null;
		}
	}
	IEnumerator doStormScene2()
	{
		// Locks again because in play-all mode this starts from doStormScene1 and no menu handler
		// runs first.
		stormButton2.interactable = false;	// don't interrupt
		// Starts near stage one's final position of (0.225, -0.232, 0.184).
		rainPortland.transform.localPosition = new Vector3(0.225f, -0.225f, 0.184f);
		rainAstoria.SetActive(false);
		rainPortland.SetActive(true);
		colors1.SetActive(false);
		colors2.SetActive(true);
		// shift over and down
		float x = 0.225f;
		float z = 0.184f;
		// The loop runs 21 steps. y ends at 0.025, the only value below 0.027, by which point x
		// has fallen to 0.015 and z has risen to 0.394, close to stage three's start.
		for (float y = 0.225f; y > 0.017f; y -= 0.01f)
		{
			x -= 0.01f;
			z += 0.01f;
			rainPortland.transform.localPosition = new Vector3(x, -y, z);
			if (y < 0.027f)
			{
				if (!all)
				{
					timer.firstTimer();	// fire off the timer to rearm the controls
					stormButton3.interactable = true;
					stormTextA3.color = new Color32(255, 255, 255, 255);
					stormButtonAll.interactable = true;
				}
				else
				{
					yield return new WaitForSeconds(2f);
					StartCoroutine(doStormScene3());
				}
			}
			yield return null;
		}
	}
	IEnumerator doStormScene3()
	{
		stormButton3.interactable = false;	// don't interrupt
		rainThedalles.transform.localPosition = new Vector3(0.023f, -0.017f, 0.394f);
		rainPortland.SetActive(false);
		rainThedalles.SetActive(true);
		colors2.SetActive(false);
		colors3.SetActive(true);
		// shift over and sideways
		float x = 0.023f;
		float z = 0.394f;
		// The loop runs 24 steps. y reaches 0.213, the only value above 0.207, with x at -0.217
		// and z at 0.154, exactly where stage four begins.
		for (float y = -0.017f; y < 0.217f; y += 0.01f)
		{
			x -= 0.01f;
			z -= 0.01f;
			rainThedalles.transform.localPosition = new Vector3(x, y, z);
			if (y > 0.207f)
			{
				if (!all)
				{
					timer.firstTimer();	// fire off the timer to rearm the controls
					stormButton4.interactable = true;
					stormTextA4.color = new Color32(255, 255, 255, 255);
					stormButtonAll.interactable = true;
				}
				else
				{
					yield return new WaitForSeconds(2f);
					StartCoroutine(doStormScene4());
				}
			}
			yield return null;
		}
	}
	IEnumerator doStormScene4()
	{
		stormButton4.interactable = false;	// don't interrupt
		// Reuses the same model as stage three, continuing from its final position.
		rainThedalles.transform.localPosition = new Vector3(-0.217f, 0.213f, 0.154f);
		rainPortland.SetActive(false);
		rainThedalles.SetActive(true);
		colors3.SetActive(false);
		colors4.SetActive(true);
		// shift over and sideways
		float y = 0.213f;
		float z = 0.154f;
		// The loop runs 40 steps of 0.02. x ends at 0.997, the only value above 0.98 and below 1,
		// leaving the model near (-0.997, 1.013, -0.046).
		for (float x = 0.217f; x < 1f; x += 0.02f)
		{
			y += 0.02f;
			z -= 0.005f;
			rainThedalles.transform.localPosition = new Vector3(-x, y, z);
			if (x > 0.98f)
			{
				// rearm the controls here and enable the text
				timer.firstTimer();	// fire off the timer to rearm the controls
				// Unlike the other stages, this one keeps every control locked for two more
				// seconds after the last position is set, in either mode.
				yield return new WaitForSeconds(2f);
				stormButton1.interactable = true;
				stormTextA1.color = new Color32(255, 255, 255, 255);
				// Only stage one and play-all become available, so the walkthrough restarts from
				// its beginning.
				stormButton2.interactable = false;
				stormButton3.interactable = false;
				stormButton4.interactable = false;
				stormButtonAll.interactable = true;
			}
			yield return null;
		}
	}
	void Update ()
	{
	}
}
