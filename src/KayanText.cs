/*
 * Scrolls a UI Text leftward from anchored x 120 toward -90 at 10 units per second, then resets to
 * 120 and shows the next Haberler string, wrapping around.
 */
using UnityEngine;
using UnityEngine.UI;


public class KayanText : MonoBehaviour
{
    public float basla;

    public float bitir;

    public string[] Haberler;
    int i = 0;

    float suankideger = 120f;

    private void Start()
    {

        GetComponent<Text>().text = Haberler[i];

    }

    private void Update()
    {
        // The -89 threshold fires the reset once MoveTowards is within a unit of -90, without
        // waiting to land exactly on it.
        if (suankideger > -89f)
        {
            suankideger = Mathf.MoveTowards(suankideger, -90, 10f * Time.deltaTime);

            GetComponent<RectTransform>().anchoredPosition = new Vector3(suankideger, 2.592922f, -9.016394f);
        }

        else if (suankideger <= -89f)
        {
            suankideger = 120;

            i++;
            if (Haberler.Length == i)
            {
                i = 0;
            }
            GetComponent<Text>().text = Haberler[i];
        }

    }



}
