using UnityEngine;
using System.Collections;

/// <summary>
/// Swings the animator "Speed" parameter up and then down, switching direction every 6.5 seconds.
/// </summary>
public class animat : MonoBehaviour {
	Animator anim;
	public bool hareket;
	int a;
	bool tekrar = true;
	bool tekrar1 = true;
	bool aa;
	bool bb;
	float c;
	float d;
	// Use this for initialization
	void Start () 
	{
		hareket = false;
		anim = GetComponent<Animator> ();
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (aa)
		{
			// Aims at 1.5 so the value passes 1 and ends the ramp, instead of only approaching 1.
			c = Mathf.Lerp (c, 1.5f, Time.deltaTime);
			anim.SetFloat ("Speed", c);
			if (c > 1)
			{
				aa = false;
			}
		}
		if (bb)
		{
			// Aims at -0.5 so the value crosses 0 and stops.
			c = Mathf.Lerp (c, -0.5f, Time.deltaTime);
			anim.SetFloat ("Speed", c);
			if (c < 0)
			{
				bb = false;
			}
		}
		// The repeat flags keep Update from starting another coroutine while one is still waiting.
		if (a == 0 && tekrar)
		{
			StartCoroutine ("waitt");
			tekrar = false;
		}
		if (a == 1 && tekrar1)
		{
			StartCoroutine ("waitt1");
			tekrar1 = false;

		}
	}
	IEnumerator waitt()
	{
		yield return new WaitForSeconds (6.5f);
		aa = true;
		tekrar = true;
		a++;
	}
	IEnumerator waitt1()
	{
		yield return new WaitForSeconds (6.5f);
		bb = true;
		tekrar1 = true;
		a--;
	}
}
