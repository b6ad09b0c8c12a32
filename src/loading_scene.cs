/*
 * Runs a loading screen. level() picks a scene index from the cannvas component, shows Panel and
 * starts LoadNewScene, which waits 3 seconds, keeps Panel's parent across the scene change and
 * loads asynchronously. Meanwhile LateUpdate eases two image colours and advances a percentage
 * text and a sliding bar. Once the loaded level is not index 0, progress is forced to 100 and wait
 * destroys Panel's parent.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class loading_scene : MonoBehaviour {
    bool acik1 =false;
    bool acik11 = false;

    public Color acik;
    public Color kapali;

    public Color acik2;
    public Color kapali2;

    public Image imagge;
    public Image imagge1;

    public Image kay;
    public Transform Panel;

    public Text teextt;
    public Transform Canvas;
    bool once = false;
    int sceneIndex;int skills;
    public bool missio;

    float progress=0;
	void LateUpdate () {
	    // Hysteresis: between 0.001 and 0.9 alpha the flag keeps its last value, so the lerp
	    // target only switches at the thresholds.
	    if (imagge.color.a>=0.9f)
        {
            acik1=true;
        }
	    if (imagge.color.a<=0.001f)
        {
            acik1=false;
        }
	    if (imagge1.color.a>=0.95f)
        {
            acik11=true;
        }
	    if (imagge1.color.a<=0.7f)
        {
            acik11=false;
        }
	    if (acik1)
        {
        // t = deltaTime*5 is about 0.083 at 60 fps, closing roughly 8% of the remaining gap per
        // frame.
        imagge.color = Color.Lerp (imagge.color, acik, Time.deltaTime * 5);
	    }
        else
        {
            imagge.color = Color.Lerp (imagge.color, kapali, Time.deltaTime * 5);

        }
        if (acik11) {
            imagge1.color = Color.Lerp(imagge1.color, acik2, Time.deltaTime * 1);
        }
        else
        {
            imagge1.color = Color.Lerp(imagge1.color, kapali2, Time.deltaTime * 1);


        }

        // Runs every LateUpdate while in a non-zero scene, so a wait coroutine starts each frame
        // until Panel's parent is gone.
        if (Application.loadedLevel!=0)
        {
            progress=100;
            teextt.text = (int)progress + "%";
            StartCoroutine(wait ());

        }
	    if (once) {
            if (progress<100)
            {
 
            // Ten percent per second, so without a finished load the shown value reaches 100 after
            // 10 seconds.
            progress =progress + Time.deltaTime * 10 ;
	        teextt.text = "%" + ((int)progress).ToString();
	        // Maps 0–100 to x 0–760; progress 50 puts the bar at x 380.
	        kay.transform.GetComponent<RectTransform>().anchoredPosition = new Vector2(progress * 7.6f, -1.5f);

     



            if (Application.loadedLevel!=0)
            {
                progress=100;
                teextt.text = "%" + ((int)progress).ToString();
                StartCoroutine(wait ());

            }

            }

	    }
	}
    IEnumerator wait()
    {
        // A zero wait still defers the Destroy to a later frame.
        yield return new WaitForSeconds (0);

        Destroy (Panel.parent.gameObject);

    }

    public void level()
    {
         
         if (Canvas.GetComponent<cannvas>().missions == true)
         {
             sceneIndex = Canvas.GetComponent<cannvas>().Missionss + 1;
         }    
         else
         { 
             // Skills scenes start at index 11; Skillss 2 loads scene 13.
             sceneIndex = Canvas.GetComponent<cannvas>().Skillss + 11;
         }

        StartCoroutine(LoadNewScene());

        Panel.gameObject.SetActive(true);
            once=true;
    }

    IEnumerator LoadNewScene()
    {

        yield return new WaitForSeconds(3);

       // Keeps the loading UI alive through the load so it stays visible until wait destroys it.
       DontDestroyOnLoad(Panel.parent.gameObject);
        AsyncOperation async = Application.LoadLevelAsync (sceneIndex);
        
            while (!async.isDone)
        {
            yield return null;
        }
    }

}
