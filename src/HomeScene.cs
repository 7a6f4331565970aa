/*
 * Puts the UI back in its home state and plays an idle rain loop. Both entry methods hide every
 * panel, button panel, AR object and rain object, show the experience panel and home model, set
 * home, and start doHomeScene, which shows each city's rain for five seconds in turn. The running
 * loop is kept in a field so goHomeScene can stop it before starting a fresh one.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class HomeScene : MonoBehaviour
{
	public GameObject experiencePanel;	
	public GameObject stormPanel;
	public GameObject annualPanel;
	public GameObject volumePanel;

	public GameObject centerPanel0; //exp choice
	public GameObject centerPanel1; //storm
	public GameObject centerPanel2; //storm
	public GameObject centerPanel3; //annual
	public GameObject centerPanel4; //annual
	public GameObject centerPanel5; //flood
	public GameObject centerPanel6; //flood

	public GameObject stormButtonPanel;
	public GameObject annual1ButtonPanel;
	public GameObject annual2ButtonPanel;
	public GameObject volumeButtonPanel;

	public GameObject rainAstoria;
	public GameObject rainPortland;
	public GameObject rainThedalles;

	public GameObject CylinderAR;
	public GameObject JelloAR;
	public GameObject StormCycleAR;
	public GameObject homeARmodel;

	/// <summary>
	/// goHomeScene passes this to StopCoroutine, so firstHomeScene must have run first to set it.
	/// </summary>
	private IEnumerator coroutine;
	public bool home = true;

    public void firstHomeScene()
    {
        stormPanel.SetActive(false);
        annualPanel.SetActive(false);
        volumePanel.SetActive(false);

        annual1ButtonPanel.SetActive(false);
        annual2ButtonPanel.SetActive(false);
        volumeButtonPanel.SetActive(false);

        stormButtonPanel.SetActive(false);
		CylinderAR.SetActive(false);
		JelloAR.SetActive(false);
		StormCycleAR.SetActive(false);

		centerPanel0.SetActive(false);
		centerPanel1.SetActive(false); 
		centerPanel2.SetActive (false);
		centerPanel3.SetActive(false);
		centerPanel4.SetActive(false);
		centerPanel5.SetActive(false);
		centerPanel6.SetActive(false);

		stormButtonPanel.SetActive(false);
		volumeButtonPanel.SetActive(false);

		rainAstoria.SetActive(false);
		rainPortland.SetActive(false);
		rainThedalles.SetActive(false);
		
		experiencePanel.SetActive(true);
		homeARmodel.SetActive(true);

		home = true;
		coroutine = doHomeScene();
		StartCoroutine(coroutine);
    }
		
	public void goHomeScene()
	{
		stormPanel.SetActive(false);
		annualPanel.SetActive(false);
		volumePanel.SetActive(false);

		annual1ButtonPanel.SetActive(false);
		annual2ButtonPanel.SetActive(false);
		volumeButtonPanel.SetActive(false);

		stormButtonPanel.SetActive(false);
		CylinderAR.SetActive(false);
		JelloAR.SetActive(false);
		StormCycleAR.SetActive(false);

		centerPanel0.SetActive(false);
		centerPanel1.SetActive(false); 
		centerPanel2.SetActive (false);
		centerPanel3.SetActive(false);
		centerPanel4.SetActive(false);
		centerPanel5.SetActive(false);
		centerPanel6.SetActive(false);

		stormButtonPanel.SetActive(false);
		volumeButtonPanel.SetActive(false);

		rainAstoria.SetActive(false);
		rainPortland.SetActive(false);
		rainThedalles.SetActive(false);
	
		experiencePanel.SetActive(true);
		homeARmodel.SetActive(true);

		home = true;
		// Stopping the old loop first keeps two loops from running at once and switching the rain
		// objects out of sequence.
		StopCoroutine(coroutine);		
		coroutine = doHomeScene();
		StartCoroutine(coroutine);
	}
		
	private IEnumerator doHomeScene()
	{
		// home is checked only at the top of each 15-second cycle, so clearing it ends the loop
		// after the current cycle, with the last rain hidden.
		while (home == true)
		{
			rainAstoria.SetActive(true);	

			yield return new WaitForSeconds(5f);
			rainAstoria.SetActive(false);
			rainPortland.SetActive(true);	

			yield return new WaitForSeconds(5f);
			rainPortland.SetActive(false);
			rainThedalles.SetActive(true);	

			yield return new WaitForSeconds(5f);
			rainThedalles.SetActive(false);	
		}
	}

	void Update ()
	{		
	}
}
