/*
 * Starts AppsFlyer tracking with the inspector's devKey and packageName, and asks for conversion
 * data, which arrives through the two print-only callbacks. Awake keeps the object alive across
 * scene loads.
 */
using UnityEngine;

public class MyAppsFlyer : MonoBehaviour
{

    public string devKey;
    public string AppID;
    public string packageName;

    void Awake()
    {
        DontDestroyOnLoad(this.gameObject);
    }

    //用AppsFlyer 接口设备Key 
    void Start()
    {
        AppsFlyer.init(devKey);
        AppsFlyer.setAppID(packageName);
        AppsFlyer.loadConversionData("AppsFlyerTrackerCallbacks","didReceiveConversionData","didReceiveConversionDataWithError");

    }

    public void didReceiveConversionData(string conversionData)
    {
        print("AppsFlyerTrackerCallbacks:: got conversion data = " + conversionData);

    }

    public void didReceiveConversionDataWithError(string error)
    {
        print("AppsFlyerTrackerCallbacks:: got conversion data error = " + error);
    }

}
