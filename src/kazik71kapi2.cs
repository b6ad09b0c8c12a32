using UnityEngine;

public class kazik71kapi2 : MonoBehaviour {

    public GameObject[] diziler2;
    int sayi;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        sayi = 0;
        for (int i = 0; i < diziler2.Length; i++)
        {
            if (diziler2[i].GetComponent<kazik7>().yesiloldu == true)
            {
                sayi = sayi + 1;
            }
            
        }
        // Logs every frame while exactly 12 listed cubes are green, whatever the array length.
        if (sayi == 12)
        {
            Debug.Log("kapiacildi2blm");
        }
	}
}
