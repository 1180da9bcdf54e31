/*
 * Bridges Unity and the Android activity, and tracks the state of in-app purchases. The static
 * helpers and AddLog each fetch UnityPlayer.currentActivity and call a Java method by name. The
 * string-argument instance methods take login, payment and settings results. A purchase starts in
 * MakeOrder, which marks the goods as in progress (0) and starts a DJPay coroutine. The success
 * callbacks store the order under PlayerID + "OldOlder" and start a query coroutine. The failure
 * callback resets the goods to -4. Passing status 1 to UpdatePayStatus runs Buy, which applies the
 * item. GoodsDic is created in Awake and holds the state of each goods ID.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Timers;
using System;

/// <summary>
/// Serializable order record. Clear resets every field except HuaWeiOrder, which only SetOlder
/// assigns.
/// </summary>
[Serializable]
public class MrNOlder
{
    [SerializeField]
    public int ConfirmStatus;
    [SerializeField]

    public string OlderID = string.Empty;
    [SerializeField]

    public int ConfirmTimes;

    [SerializeField]

    public string GoodsID = string.Empty;
    [SerializeField]

    public string GoodsName = string.Empty;
    [SerializeField]

    public string PayTime = string.Empty;
    [SerializeField]
    public MrNHuaWeiOrder HuaWeiOrder;

    [SerializeField]
    public void Clear()
    {
        OlderID = string.Empty;
        ConfirmStatus = 0;
        ConfirmTimes = 0;
        GoodsID = string.Empty;
        GoodsName = string.Empty;
        PayTime = string.Empty;
    }
    [SerializeField]
    public void SetOlder(string _OlderID, int _ConfirmStatus, int _ConfirmTimes, string _GoodsID, string _GoodsName, string _PayTime,MrNHuaWeiOrder _HuaWeiOrder=null)
    {
        // Every field is overwritten. Callers that omit _HuaWeiOrder set HuaWeiOrder to null.
        OlderID = _OlderID;
        ConfirmStatus = _ConfirmStatus;
        ConfirmTimes = _ConfirmTimes;
        GoodsID = _GoodsID;
        GoodsName = _GoodsName;
        PayTime = _PayTime;
        HuaWeiOrder = _HuaWeiOrder;
    }
}
/// <summary>
/// Holds the five '@'-separated parts from GuoneiHuaWeiPaySucCallBack, in field order.
/// </summary>
[Serializable]
public class MrNHuaWeiOrder
{
    [SerializeField]

    public string inAppPurchaseData = string.Empty;

    [SerializeField]
    public string inAppPurchaseDataSignature = string.Empty;

    [SerializeField]
    public string productId = string.Empty;

    [SerializeField]
    public string out_trade_no = string.Empty;

    [SerializeField]
    public string _Url = string.Empty;

}




public class MrN : MonoBehaviour 
{
    /* 实例化类 */
    public static MrN pInstance;


    /// <summary>
    /// Lazy lookup: while pInstance is null it searches the scene with FindObjectOfType, and it
    /// returns null if no MrN exists. Start later assigns pInstance directly.
    /// </summary>
    public static MrN Instance { get { if (pInstance == null)pInstance = GameObject.FindObjectOfType<MrN>(); return pInstance; } }

    /* Public变量 */
    public static bool IsLogin;
    /// <summary>
    /// Flags set by native callbacks. In this class isNeedSDKQuit and isNeedKFQQ are only switched
    /// on, and isNeedYSZC and isNeedADMove are only switched off.
    /// </summary>
    public static bool isNeedSDKQuit;
    public static bool isNeedKFQQ;

    public static bool isNeedYSZC = true;

    public static bool isNeedADMove = true;

    


    //国内支付的商品信息
    private Dictionary<string, int> GoodsDic;//-4 ：失败 0购买中，1成功


    public int XpRate = 2;
    public float recoverLifeSpeed = 2;
    public float feverSpeedRate = 2;

    public MrNHuaWeiOrder huaweiorder = null;

    private void Start()
	{
        // Keeps this object across scene loads. Before Start runs, Instance relies on
        // FindObjectOfType.
        DontDestroyOnLoad(this);
        pInstance = this;
	}

    // Use this for initialization
    private void Awake()
    {
        // Built in Awake so the state methods work before any Start. Every goods ID starts at -4,
        // which GetCanPay treats as purchasable.
        GoodsDic = new Dictionary<string, int>();
        GoodsDic.Add("goods01", -4);
        GoodsDic.Add("goods02", -4);
        GoodsDic.Add("goods03", -4);
        GoodsDic.Add("goods04", -4);

    }

    // Update is called once per frame
    private void Update()
    {

    }
    // 开始下单
    public void MakeOrder(string GoodsID, string GoodsPrice, string GoodsName, string GoodDesc,int Type=-1)
    {
        // Marks the goods as in progress before the coroutine starts, so GetCanPay refuses a
        // second tap while the order is pending.
        UpdatePayStatus(GoodsID, 0);
        StartCoroutine(DJPay.Instance._PayForOther(GoodsID, GoodsPrice, GoodsName, GoodDesc,Type));
    }

    //设置支付状态
    public void UpdatePayStatus(string GoodsID, int state)
    {
        // Unknown IDs are ignored. Each call with state 1 runs Buy, so repeated success reports
        // apply the item again.
        if (GoodsDic.ContainsKey(GoodsID))
        {
            GoodsDic[GoodsID] = state;
            if(state==1)
            {
                Buy(GoodsID);
            }
        }

    }

    //获取当前商品是否能够支付  若购买支付过程中了 为false
    public bool GetCanPay(string GoodsID, out string Res)
    {
        // Example: state 0 returns false with the please-wait message. State 1 returns false with
        // the already-bought message. State -4, any other value, or an ID missing from GoodsDic
        // returns true with Res left empty.
        Res = string.Empty;
        if (GoodsDic.ContainsKey(GoodsID))
        {
            int state = GoodsDic[GoodsID];
            if (state == 0)
            {
                Res = "购买中请稍后尝试。";
                return false;
            }
            else if (state == 1)
            {
                Res = "该商品已经购买。";
                return false;
            }
            else
            {
                return true;
            }


        }
        else
        {
            return true;
        }
    }

    public void Buy(string GoodsID)
    {
        // Maps goods01–goods04 to 1–4, and goods04 also closes ads first. Any other ID returns
        // before any effect. Goods04 has no switch case, so it only reaches AddShopItem.
        int whichItem = -1;
        if (GoodsID.Equals("goods01"))
        {
            whichItem = 1;

        }
        else if (GoodsID.Equals("goods02"))
        {
            whichItem = 2;
        }
        else if (GoodsID.Equals("goods03"))
        {
            whichItem = 3;
        }
        else if (GoodsID.Equals("goods04"))
        {
            whichItem = 4;
            MrN.CloseAD();
        }
        if (whichItem == -1)
        {
            return;
        }

        switch (whichItem)
        {
            case 1:
                gameManager.recoverLifeSpeed = recoverLifeSpeed;
                break;
            case 2:
                gameManager.XpRate = XpRate;
                break;
            case 3:
                gameManager.feverSpeedRate = feverSpeedRate;
                break;
        }
        scriptManager.cookPointManagerScript.setText();
        bool payByButton = true;
        // Converts to a zero-based shop index: goods02 gives whichItem 2, which becomes
        // AddShopItem(1).
        scriptManager.gameManagerScript.AddShopItem(whichItem - 1, payByButton);
        // GameObject.Find returns only active objects, so this hides the shop window only if it is
        // currently open.
        if (GameObject.Find("shopWindow"))
            GameObject.Find("shopWindow").SetActive(false);
    }


    public void GuoneiLogin()
    {
        // Same pattern as the static helpers below: get the current Android activity and invoke a
        // Java method by name, with using disposing the JNI wrappers.
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                jo.Call("GuoneiLogin", new object[] { "GuoneiLogin" });
            }
        }

    }





    public static void GuoneiPay(string myorder)
    {

        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                jo.Call("GuoneiPay", new object[] { myorder});
            }
        }
    }

    public static void ShowAD()
    {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                jo.Call("ShowAD", new object[] { string.Empty });
            }
        }
    }

    public static void CloseAD()
    {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                jo.Call("CloseAD", new object[] { string.Empty });
            }
        }
    }

    //退出游戏前
    public static void OnEscClick()
    {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                jo.Call("OnEscClick", new object[] { string.Empty });
            }
        }
    }

    //弹出隐私政策框
    public static void OnShowYSZC()
    {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                jo.Call("OnShowYSZC", new object[] { string.Empty });
            }
        }
    }
    //点击同意隐私政策 关掉弹出框
    public static void OnYSZCYes()
    {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                jo.Call("OnYSZCYes", new object[] { string.Empty });
            }
        }
    }

    //清除未完成订单
    public static void OnCXX()
    {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                jo.Call("OnCXX", new object[] { string.Empty });
            }
        }
    }

    public void YSZCYes(string str)
    {
        // Stores a fixed "Yes" under "YSZC" in PlayerPrefs; the argument is not read.
        PlayerPrefs.SetString("YSZC", "Yes");
    }

    //国内支付成功回调
    public void GuoneiPaySucCallBack(string str)
    {
        // The key depends on PlayerID, so it matches the stored order only after SetPlayerID has
        // run. The order string is saved with status 1 before the query coroutine starts.
        DJPay.UpdataSomeOne(DJPay.Instance.PlayerID + "OldOlder", str, 1);
        StartCoroutine(DJPay.Instance._PayQueryForOther(str));
    }
    public void GuoneiHuaWeiPaySucCallBack(string str)
    {
        // Example: "a@b@c@d@e" fills the five fields in order, and the fourth part "d" becomes the
        // order key. Fewer than five parts throws IndexOutOfRangeException before anything is
        // stored or queried.
        string[] strs = str.Split('@');
        huaweiorder = new MrNHuaWeiOrder();
        huaweiorder.inAppPurchaseData = strs[0];
        huaweiorder.inAppPurchaseDataSignature = strs[1];
        huaweiorder.productId = strs[2];
        huaweiorder.out_trade_no = strs[3];
        huaweiorder._Url = strs[4];
        DJPay.UpdataSomeOne(DJPay.Instance.PlayerID + "OldOlder",strs[3], 1, huaweiorder);
        StartCoroutine(DJPay.Instance.HuaWeiQuery(strs[0], strs[1], strs[2], strs[3], strs[4]));
        
    }
    //国内支付失败回调
    public void GuoneiPayfailCallBack(string str)
    {
        // The goods ID is read from the stored order before ClearSomeOne is called on the same key
        // and order. Resetting to -4 makes the goods purchasable again.
        UpdatePayStatus(DJPay.GetGoodsID(DJPay.Instance.PlayerID + "OldOlder", str), -4);
        DJPay.ClearSomeOne(DJPay.Instance.PlayerID + "OldOlder", str);
    }

    public void GuoneiPayHuaWeiBuDan(string GoodsID)
    {
        // Applies the item directly; GoodsDic is left unchanged.
        Buy(GoodsID);
    }

    //设置渠道号
    public void SetChannelID(string str)
    {
        DJPay.Instance.ChannelID = str;
    }
    //填写支付方式
    public void SetPayWay(string str)
    {
        DJPay.Instance.PayWay = str;
    }
    //登录成功回调
    public void SetPlayerID(string str)
    {
        // Marks the player as logged in, stores the ID and reloads DJPay data, then shows ads
        // unless PlayerPrefs "hasShopItem3" is exactly "True". A missing key or a value of "False"
        // both lead to ShowAD.
        IsLogin = true;
        DJPay.Instance.PlayerID= str;
        DJPay.Instance.Reload();
        if (PlayerPrefs.HasKey("hasShopItem3"))
        {
            if (!PlayerPrefs.GetString("hasShopItem3").Equals("True"))
            {
                ShowAD();

            }
        }
        else
        {
            ShowAD();

        }
    }
    //华为登录失败回调
    public void HuaWeiLoginFail(string str)
    {
        // Reopens the login flow through Title.
        Title.ShowLogin();
    }

    //使用SDK自带退出界面
    public void UseSDKQuit(string str)
    {
        isNeedSDKQuit = true;
    }

    public void NotUseYSZC(string str)
    {
        isNeedYSZC = false;
    }

    public void UseKFQQ(string str)
    {
        isNeedKFQQ = true;
    }

    public void NotUseADMove()
    {
        isNeedADMove = false;
    }

    public void AddLog(string log)
    {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                // Forwards the text to the activity's DebugLog method.
                jo.Call("DebugLog", new object[] { log });
            }
        }
    }


}
