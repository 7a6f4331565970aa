/*
 * Runs a 45-second countdown that sends the app back to the home scene; startTimer restarts it and
 * stopTimer cancels it.
 */
using UnityEngine;
using System.Collections;

public class TimeOutScript : MonoBehaviour 
{
	private IEnumerator coroutine;
	public HomeScene goHome;

	public void firstTimer () 
	{
		coroutine = runTimer (45.0f);
		StartCoroutine (coroutine);
	}

	public void startTimer () 
	{
		StopCoroutine (coroutine);
		coroutine = runTimer (45.0f);
		StartCoroutine (coroutine);
	}

	public IEnumerator runTimer (float waitTime) 
	{
		float thisTime = 0f;

		// Counts one-second waits, so the home call comes after 45 of them.
		while (thisTime < waitTime) 
		{
			thisTime++;
			yield return new WaitForSeconds(1.0f);
		}

		if (thisTime >= waitTime) 
		{
			goHome.goHomeScene ();
		}
	}

	public void stopTimer () 
	{
		StopCoroutine (coroutine);
	}
}
