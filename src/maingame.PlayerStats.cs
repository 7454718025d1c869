/*
 * Lays out and toggles the player stats block, a subscription badge and a row of doll tokens, and
 * moves the game into the store transition. Each placement calls convertscreentodisplayxy, which
 * leaves its result in the shared convx and convy fields, so those fields must be read right after
 * that call and before the next conversion. The stats pieces are placed relative to the stats
 * plaque's stored screen location. turnoffplayerstats hides every object that drawplayerstats can
 * show.
 */
using UnityEngine;
using UnityEngine.Purchasing;


public partial class maingame : MonoBehaviour, IStoreListener
{


    private void drawplayerstats()
    {

        // The four text lines sit 20 right of the plaque at y offsets -50, 0, 50 and 100, each 0.1
        // in front of statslayer in z.
        convertscreentodisplayxy(plaquexloc[plaquestats] + 20, plaqueyloc[plaquestats] - 50, 1.0f);
        gobjStatsText1.transform.position = new Vector3(convx, convy, statslayer - 0.1f);
        gobjStatsText1.transform.localScale = new Vector3(1.0f, 1.0f, 0.0f);
        gobjStatsText1.GetComponent<Renderer>().material.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);

        convertscreentodisplayxy(plaquexloc[plaquestats] + 20, plaqueyloc[plaquestats], 1.0f);
        gobjStatsText2.transform.position = new Vector3(convx, convy, statslayer - 0.1f);
        gobjStatsText2.transform.localScale = new Vector3(1.0f, 1.0f, 0.0f);
        gobjStatsText2.GetComponent<Renderer>().material.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);

        convertscreentodisplayxy(plaquexloc[plaquestats] + 20, plaqueyloc[plaquestats] + 50, 1.0f);
        gobjStatsText3.transform.position = new Vector3(convx, convy, statslayer - 0.1f);
        gobjStatsText3.transform.localScale = new Vector3(1.0f, 1.0f, 0.0f);
        gobjStatsText3.GetComponent<Renderer>().material.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);

        convertscreentodisplayxy(plaquexloc[plaquestats] + 20, plaqueyloc[plaquestats] + 100, 1.0f);
        gobjStatsText4.transform.position = new Vector3(convx, convy, statslayer - 0.1f);
        gobjStatsText4.transform.localScale = new Vector3(1.0f, 1.0f, 0.0f);
        gobjStatsText4.GetComponent<Renderer>().material.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);


        if (subscribed)
        {
            // The badge sits 20 left of the plaque near the fourth line's y offset, and at
            // statslayer - 0.2 it is 0.1 nearer in z than the text lines.
            convertscreentodisplayxy(plaquexloc[plaquestats] - 20, plaqueyloc[plaquestats] + 102, 1.0f);
            gobjSubscribed.transform.position = new Vector3(convx, convy, statslayer - 0.2f);
            gobjSubscribed.transform.localScale = new Vector3(1.0f, 1.0f, 0.0f);
            gobjSubscribed.GetComponent<Renderer>().material.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
            gobjSubscribed.SetActive(true);
        }
        else
        {
            // When not subscribed the badge is only hidden, not repositioned.
            gobjSubscribed.SetActive(false);
        }


        gobjStatsText1.SetActive(true);
        gobjStatsText2.SetActive(true);
        gobjStatsText3.SetActive(true);
        gobjStatsText4.SetActive(true);

    }


    private void turnoffplayerstats()
    {
        gobjStatsText1.SetActive(false);
        gobjStatsText2.SetActive(false);
        gobjStatsText3.SetActive(false);
        gobjStatsText4.SetActive(false);
        gobjSubscribed.SetActive(false);
    }


    private void inittransitionstore()
    {
        cleanmainmenuobjects();
        clearlogo();
        removeplaques();
        // The state changes only after the menu objects, logo and plaques are removed, and before
        // the play-menu background is set up.
        gamestate = gamestatetransitionstore;
        initbgplaymenu();
    }


    private void cleardolltokens()
    {
        int i;
        for (i = 0; i < 5; i++)
        {
            gobjDollToken[i].SetActive(false);
        }
    }

    private void initdolltokens()
    {
        int i;
        for (i = 0; i < 5; i++)
        {
            // Hiding all five first means a smaller dolltokens count than before leaves no
            // leftover token showing.
            gobjDollToken[i].SetActive(false);
        }
        for (i = 0; i < dolltokens; i++)
        {
            // Tokens step 25 right from rightedge - 225, so five span x offsets -225 to -125; y
            // is 65 plus 0 to 4 of random jitter, since
            // Random.Range with ints excludes 5.
            convertscreentodisplayxy(rightedge - (225) + i * 25, 65 + UnityEngine.Random.Range(0, 5), 1.0f);
            // z drops by one per token, so each token gets its own depth below touchlayer.
            gobjDollToken[i].transform.position = new Vector3(convx, convy, touchlayer - i);
            gobjDollToken[i].SetActive(true);
        }

    }



}
