/*
 * Show stores a callback and opens the panel. PaySelectResult passes the chosen payWay to that
 * callback, then hides the panel. Cancel hides it without calling the callback, which stays stored
 * until the next Show.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class PaySelect : MonoBehaviour
{
  

    Action<int> IsPay;

    public GameObject PaySelectRoot;



    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void Show(Action<int> _IsPay)
    {
        IsPay = _IsPay;

        PaySelectRoot.SetActive(true);
    }


    public void Cancel()
    {
        PaySelectRoot.SetActive(false);
    }

    public void PaySelectResult(int payWay)
    {
        if (IsPay != null)
        {
            IsPay(payWay);
        }

        PaySelectRoot.SetActive(false);

    }
}
