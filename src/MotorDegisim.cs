/*
 * Lets the player cycle through the child meshes of a chassis parent and a rim parent, with one
 * child of each shown. The selected index of each group is kept only in PlayerPrefs under
 * "chassisarrayPos" and "rimarrayPos", so it carries over between scenes and sessions. Start shows
 * the saved children. SolTik and SagTik step the group chosen by "KTKSecim" backward or forward,
 * wrapping at either end.
 */
using UnityEngine;

public class MotorDegisim : MonoBehaviour
{
    public GameObject chassismyMeshes;
    public GameObject rimmyMeshes;
    int chassisarrayPos;

    /// <summary>
    /// Highest valid child index, set in Start; for example, 4 children give 3.
    /// </summary>
    int chassisMaxMeshes;
    int chassisMinMeshes;


    int rimarrayPos;

    int rimMaxMeshes;
    int rimMinMeshes;


    int clotharrayPos;

    int clothMaxMeshes;
    int clothMinMeshes;


    private void Start()
    {
        Debug.Log(PlayerPrefs.GetInt("chassisarrayPos"));
        Debug.Log(PlayerPrefs.GetInt("rimarrayPos"));

        chassisMaxMeshes = chassismyMeshes.transform.childCount - 1;
        chassisMinMeshes = 0;
        rimMaxMeshes = rimmyMeshes.transform.childCount - 1;
        rimMinMeshes = 0;

        // A missing key reads as 0, so the first child is shown by default, and the saved index
        // must be below childCount for GetChild to succeed. Only this child is switched on here;
        // the others keep their scene state.
        chassismyMeshes.transform.GetChild(PlayerPrefs.GetInt("chassisarrayPos")).gameObject.SetActive(true);
        rimmyMeshes.transform.GetChild(PlayerPrefs.GetInt("rimarrayPos")).gameObject.SetActive(true);



    }
    private void Update()
    {



    }

    public void SolTik()
    {


        // A value of 1 steps the chassis group, 2 steps the rim group, and 3 changes nothing.
        if (PlayerPrefs.GetInt("KTKSecim") == 1)
        {
            // Stepping left from index 0 wraps to the last child; with 4 children, 0 becomes 3.
            if (PlayerPrefs.GetInt("chassisarrayPos") == chassisMinMeshes)
            {

                PlayerPrefs.SetInt("chassisarrayPos", chassismyMeshes.transform.childCount - 1);

            }

            else
            {
                PlayerPrefs.SetInt("chassisarrayPos", PlayerPrefs.GetInt("chassisarrayPos") - 1);
            }

            Debug.Log(PlayerPrefs.GetInt("chassisarrayPos"));

            // Every child is hidden before the saved one is re-enabled, so only one chassis mesh
            // stays visible.
            for (int i = 0; i < chassismyMeshes.transform.childCount; i++)
            {
                chassismyMeshes.transform.GetChild(i).gameObject.SetActive(false);
            }

            chassismyMeshes.transform.GetChild(PlayerPrefs.GetInt("chassisarrayPos")).gameObject.SetActive(true);



        }
        else if (PlayerPrefs.GetInt("KTKSecim") == 2)
        {

            // Rims use the same backward wrap as the chassis branch, applied to the rim children.
            if (PlayerPrefs.GetInt("rimarrayPos") == rimMinMeshes)
            {

                PlayerPrefs.SetInt("rimarrayPos", rimmyMeshes.transform.childCount - 1);

            }

            else
            {
                PlayerPrefs.SetInt("rimarrayPos", PlayerPrefs.GetInt("rimarrayPos") - 1);
            }

            Debug.Log(PlayerPrefs.GetInt("rimarrayPos"));
            for (int i = 0; i < rimmyMeshes.transform.childCount; i++)
            {
                rimmyMeshes.transform.GetChild(i).gameObject.SetActive(false);
            }

            rimmyMeshes.transform.GetChild(PlayerPrefs.GetInt("rimarrayPos")).gameObject.SetActive(true);


        }

        else if (PlayerPrefs.GetInt("KTKSecim") == 3)
        {


        }
    }

    public void SagTik()
    {


        if (PlayerPrefs.GetInt("KTKSecim") == 1)
        {
            // Stepping right from the last index wraps to 0; with 4 children, 3 becomes 0.
            if (PlayerPrefs.GetInt("chassisarrayPos") == chassisMaxMeshes)
            {

                PlayerPrefs.SetInt("chassisarrayPos", 0);

            }

            else
            {
                PlayerPrefs.SetInt("chassisarrayPos", PlayerPrefs.GetInt("chassisarrayPos") + 1);
            }
            Debug.Log(PlayerPrefs.GetInt("chassisarrayPos"));

            for (int i = 0; i < chassismyMeshes.transform.childCount; i++)
            {
                chassismyMeshes.transform.GetChild(i).gameObject.SetActive(false);
            }

            chassismyMeshes.transform.GetChild(PlayerPrefs.GetInt("chassisarrayPos")).gameObject.SetActive(true);



        }
        else if (PlayerPrefs.GetInt("KTKSecim") == 2)
        {

            // Rims wrap forward the same way, checked against rimMaxMeshes from Start.
            if (PlayerPrefs.GetInt("rimarrayPos") == rimMaxMeshes)
            {

                PlayerPrefs.SetInt("rimarrayPos", 0);

            }

            else
            {
                PlayerPrefs.SetInt("rimarrayPos", PlayerPrefs.GetInt("rimarrayPos") + 1);
            }

            Debug.Log(PlayerPrefs.GetInt("rimarrayPos"));
            for (int i = 0; i < rimmyMeshes.transform.childCount; i++)
            {
                rimmyMeshes.transform.GetChild(i).gameObject.SetActive(false);
            }

            rimmyMeshes.transform.GetChild(PlayerPrefs.GetInt("rimarrayPos")).gameObject.SetActive(true);


        }

        else if (PlayerPrefs.GetInt("KTKSecim") == 3)
        {


        }
    }
}
