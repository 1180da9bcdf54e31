/*
 * Recomputes every frame whether this page has anything new, and shows or hides newMark to match.
 * Page 0 scans fixed event entries. Pages 1 and 2 scan their customers and each customer's events.
 * Every other page always hides the mark.
 */
using UnityEngine;
using UnityEngine.UI;

public class PageButtonNewMark : MonoBehaviour
{

    public GameObject newMark;
    public int[] customerId;
    public int myPageIndex;



    void Start()
    {

    }

    void Update()
    {
        bool isNew = false;
        switch (myPageIndex)
        {
            case 0:
                //为了和主线任务编号对应 缺1 修正为14 
                for (int i = 0; i < 14; i++)
                {
                    // Stops at the first entry that is new. isNew is called a second time to fetch
                    // the value it stores.
                    if (scriptManager.eventDataManagerScript.isNew(8, i))
                    {
                        isNew = scriptManager.eventDataManagerScript.isNew(8, i);
                        break;

                    }
                }
                break;

            case 1:
            case 2:
                for (int i = 0; i < customerId.Length; i++)
                {
                    // Example: customerId 5 checks customer 5 first, then event group 3, indices
                    // 0–9. The inner break leaves only the y loop, but isNew can no longer turn
                    // back to false.
                    if (scriptManager.customerManagerScript.isNew(customerId[i]))
                    {
                        isNew = true;
                        break;
                    }
                    else
                    {
                        for (int y = 0; y < 10; y++)
                        {
                            if (scriptManager.eventDataManagerScript.isNew(customerId[i] - 2, y))
                            {
                                isNew = true;
                                break;
                            }
                        }
                    }
                }
                break;
            // Page 3 and any other index leave isNew false, so the mark is hidden.
            case 3:

                break;

            default:

                break;

        }

        newMark.SetActive(isNew);

    }
}
