using UnityEngine;

/// <summary>
/// Keeps exhaust clips playing on four sources, each clip used only once until the up arrow is
/// held.
/// </summary>
public class egzos : MonoBehaviour 
{
	public AudioSource[] a;
	public AudioClip[] b;
	int clipIndex;
	public bool[] c = new bool[4];

	void Start () 
	{
		
	}
	

	void FixedUpdate () 
	{
		// Unless this object's own source is playing, each slot draws one clip a step.
		for (int i = 0; i < 4; i++)
		{
			if (!GetComponent<AudioSource>().isPlaying)
			{
				// The integer overload gives an index from 0 to 3.
				clipIndex = Random.Range(0, 4);
				if (!c[clipIndex])
				{
					a[i].clip = b[clipIndex];
					a[i].GetComponent<AudioSource>().Play();
					c[clipIndex] = true;
				}
			}
		}
		if (Input.GetKey (KeyCode.UpArrow))
		{
			for (int j = 0; j < 4; j++)
			{
				c [j] = false;
			}
		}

	}
}
