/*
 * Animates a jello box that grows while rain falls and later shrinks while a swamp spreads.
 * fillAstoria scales the box up over 155 frames while moving a drip plane, topping and rain by
 * fixed steps, then snaps them to end positions and enables draining. drainTheSwamp reverses the
 * motion at double speed, grows the swamp and restores the starting values. The public position
 * fields carry state between the two coroutines, and start sets them first.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class JelloStack : MonoBehaviour
{
	public TimeOutScript timer;
	public Button drainButton;
	public Button fillButton;
	public GameObject swamp;
	public GameObject gameBox1;
	public GameObject dripPlane;
	public GameObject jelloTop;
	public GameObject bigRain;
	public GameObject theRain;

	public GameObject centerPanel5; //flood
	public GameObject centerPanel6; 

	public Text rainButtonText;
	public Text drainButtonText;

    public float jelloStart;
	public float planeStart = 15f;
    public float topLoc;
    public float topStart;
    public float planeLoc = 15f;
    public float rainStart = -17.4f;
    public float rainLoc = -17.4f;
    private float zScale;
    private float swampScale;
		
	IEnumerator fillAstoria()
	{
		fillButton.interactable = false;
		rainButtonText.color = new Color32(163, 163, 163, 128);
		drainButton.interactable = false;
		drainButtonText.color = new Color32(163, 163, 163, 128);

		bigRain.SetActive(true); //set big rain to true for center panel
		centerPanel6.SetActive (false);
		centerPanel5.SetActive (true);
		gameBox1.transform.localPosition = new Vector3(0f, jelloStart, 0f);
		timer.stopTimer();

		// Depth grows 0.2 per frame. The block below first runs at r about 31.0, the 155th frame,
		// and sets r to the bound 31.032, so that frame is the last.
		for (float r = 0.2f; r < 31.032f; r += 0.2f)
		{
			//Growing Jello Rect
			gameBox1.transform.localScale = new Vector3(100f, 100f, r);

			//Growing Plane 
			planeLoc -= .14857f;
			//Growing Jello Toppings
			topLoc += 0.02f;
			//Falling Rain 
			rainLoc -= .14f;

			//Inventing an Infinity Loop....not really.  
			dripPlane.transform.localPosition = new Vector3(0f, planeLoc, 0f);
			jelloTop.transform.localPosition = new Vector3(-.55f, topLoc, 0.57f);
			theRain.transform.localPosition = new Vector3(0f, rainLoc, 0f);

			if (r >= 30.832f)
			{	
				//Slow-down end of Jello Rect
				//Start fill with "big rain" - make sure values loop back appropriately
				r = 31.032f;
				gameBox1.transform.localScale = new Vector3(100f, 100f, r);

				//=== Invent an Infinity Loop ===//
				//For the plane
				planeStart -= 22.689f;
				// The per-frame steps don't land on the wanted end positions, so each is snapped
				// to its start value plus a fixed offset. From start's values the plane goes from
				// 15 to -7.689, the topping to 3.12 and the rain from -17.4 to -39.08.
				planeLoc = planeStart;

				//For the jello topper
				topStart += 3.1f;
				topLoc = topStart;
				topLoc += 0.02f;

				//For the rain
				rainStart -= 21.680f;
				rainLoc = rainStart;

				dripPlane.transform.localPosition = new Vector3(0f, planeLoc, 0f);
				jelloTop.transform.localPosition = new Vector3(-.55f, topLoc, 0.57f);
				theRain.transform.localPosition = new Vector3(0f, rainLoc, 0f);
					
				// After a fill only draining is allowed; the fill button stays off until
				// drainTheSwamp finishes.
				drainButton.interactable = true;
				drainButtonText.color = new Color32(255, 255, 255, 255);

				timer.startTimer();
			}

			yield return null;
		}
	}
		

	IEnumerator drainTheSwamp ()
	{
		fillButton.interactable = false;
		rainButtonText.color = new Color32(163, 163, 163, 128);
		drainButton.interactable = false;
		drainButtonText.color = new Color32(163, 163, 163, 128);

		bigRain.SetActive(false); //set big rain to false
		centerPanel5.SetActive(false);
		centerPanel6.SetActive(true);
		timer.stopTimer();

		gameBox1.transform.localPosition = new Vector3(0f, jelloStart, 0f);

		// The 0.4 step is twice the fill step, which is why every movement below is doubled. From
		// 30.832 the loop runs 77 frames, the last at r about 0.432, where the reset block runs.
		for (float r = 30.832f; r > 0.2f; r -= 0.4f)
		{
			//Shrink Jello Rect
			gameBox1.transform.localScale = new Vector3(100f, 100f, r);

			//Shrinking Plane 
			planeLoc += .29714f;
			//Shrinking Jello Toppings
			topLoc -= 0.04f;
			//Rising Rain 
			rainLoc += .28f;

			//Inventing another Infinity Loop....not really here either.
			dripPlane.transform.localPosition = new Vector3(0f, planeLoc, 0f);
			jelloTop.transform.localPosition = new Vector3(-.55f, topLoc, 0.57f);
			theRain.transform.localPosition = new Vector3(0f, rainLoc, 0f);

			//Scaling the big swamp
			swampScale = swamp.transform.localScale.z;
			// The swamp grows 0.2 per frame on x and z, from 4 after start to about 19.4 after one
			// drain; only start shrinks it back.
			swampScale = swampScale + 0.2f;
			swamp.transform.localScale = new Vector3(swampScale, 0.1f, swampScale);

			if (r <= 0.45f)
			{
				//Reset Values
				gameBox1.transform.localScale = new Vector3(100f, 100f, 0.1f);

				// The same values start sets, so the next fill begins from the original positions.
				jelloStart = 0f;
				topStart = 0f;
				topLoc = 0f;
				planeStart = 15f;
				planeLoc = 15f;
				rainStart = -17.4f;
				rainLoc = -17.4f;

				gameBox1.transform.localPosition = new Vector3(0f, jelloStart, 0f);
				dripPlane.transform.localPosition = new Vector3(0f, planeLoc, 0f);
				jelloTop.transform.localPosition = new Vector3(-.55f, topLoc, 0.57f);
				theRain.transform.localPosition = new Vector3(0f, rainLoc, 0f);
					
				// The drain button stays disabled, so the next step must be a fill.
				fillButton.interactable = true;
				rainButtonText.color = new Color32(255, 255, 255, 255);

				timer.startTimer();
			}

			yield return null;
		}
	}

	/// <summary>
	/// This is not Unity's Start message, so it runs only when called. It must run before the first
	/// fill, because both coroutines step from these position fields, and it leaves only the fill
	/// button usable.
	/// </summary>
	public void start()
	{
		jelloStart = 0f;
		topStart = 0f;
		topLoc = 0f;
		planeStart = 15f;
		planeLoc = 15f;
		rainStart = -17.4f;
		rainLoc = -17.4f;
		swamp.SetActive(true);
		swamp.transform.localScale = new Vector3(4f, 0.1f, 4f);
		zScale = gameBox1.transform.localScale.z;

		drainButton.interactable = false;
		fillButton.interactable = true;
		rainButtonText.color = new Color32(255, 255, 255, 255);
		drainButtonText.color = new Color32(163, 163, 163, 128);
	}

	public void goAstoriaJello()
	{

		gameBox1.SetActive(true);
		// Started by method name, so the string must match the coroutine's name.
		StartCoroutine("fillAstoria");		
	}

	public void goDrain()
	{
		StartCoroutine("drainTheSwamp");
	}
}
