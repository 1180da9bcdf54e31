/*
 * Handles string callbacks that change game state. One reads an underscore-separated flag into
 * Title.isShowAD, one passes a version string to Title, and one raises gameManager.setReward. Two
 * more turn background music on or off through the gameManager and soundManager scripts. Static
 * fields hold shared time values, flags and an error message, and the M_PayDataDIC dictionary
 * holds PayStruct records keyed by string.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class CYReceiver : MonoBehaviour
{
    public static long G_StartTime;
    public static long G_MechineStartTime;
    public static long G_NowTime;
    public static long G_NowStartTime;

    public static bool RealTimeDetla = false;
    public static bool RealTimeError = false;
    public static string RealTimeErrorMsg = string.Empty;
    public static bool IsKickOutByServer = false;

    public static string ADchannelStr = string.Empty;

    private bool isStartGetGameOptions = false;

    /// <summary>
    /// Payment-method codes stored as strings. Because they are readonly instance fields rather
    /// than const, they are read through a CYReceiver instance.
    /// </summary>
    public readonly string AliPay = "10";
    public readonly string vChatPay = "11";
    public readonly string GooglePay = "12";
    public readonly string ApplePay = "13";

    private string uploadAccesskeyId = string.Empty;
    /* Privates */
    private Dictionary<string, PayStruct> M_PayDataDIC = new Dictionary<string, PayStruct>();
    /// <summary>
    /// Plain data holder for one payment. Its string fields start as string.Empty rather than null,
    /// so a field that is never assigned reads as an empty string.
    /// </summary>
    public class PayStruct
    {
        public int status;
        public int appflag;
        public string orderID = string.Empty;
        public string roleID = string.Empty;
        public string productID = string.Empty;
        public string serverID = string.Empty;
        public string channelId = string.Empty;

        public string gPackageName = string.Empty;
        public string gPurchaseToken = string.Empty;
        public string gSignature = string.Empty;
        public string appReceipt = string.Empty;

        public PayStruct()
        {

        }


    }


    void Start()
    {

    }

    //从SDK获取是否显示广告
    void CY_IfUseSDKLogin(string use)
    {
        // Example: "sdk_true" splits into ["sdk","true"], so isShowAD becomes true. "sdk_True"
        // gives false because Equals is case-sensitive. Input with no '_' makes strs[1] throw
        // IndexOutOfRangeException.
        string[] strs = use.Split('_');
        Title.isShowAD = strs[1].Equals("true");
    }

    void SetGameShowVersion(string version)
    {
        Title.SetVersion(version);
        
    }
    
    /// <summary>
    /// 用户是否看完视频回调.. true false
    /// </summary>
    /// <param name="str"></param>
    public void CY_UserMovieAD(string str)
    {
        if ("true".Equals(str))
        {

        }
        else if ("false".Equals(str))
        {
            
        }
    }

    /// <summary>
    /// 获得奖励
    /// </summary>
    public void CY_ShowReward()
    {
        // Only raises the static flag; no reward is granted inside this method.
        gameManager.setReward = true;
    }

/// <summary>
/// 打开音乐
/// </summary>
    public void openSound()
    {
        // Checks the saved state first, so calling this while music is already on changes nothing
        // and the saved flag and playback stay in step.
        if (!scriptManager.gameManagerScript.GetIsBgm())
        {
            scriptManager.gameManagerScript.SetIsBgm(true);
            scriptManager.soundManagerScript.OnBGM();
        }
    }
    /// <summary>
    /// 关闭音乐
    /// </summary>
    public void stopSound()
    {
        // Mirror of openSound: it acts only when music is currently on.
        if (scriptManager.gameManagerScript.GetIsBgm())
        {
            scriptManager.gameManagerScript.SetIsBgm(false);
            scriptManager.soundManagerScript.OffBGM();
        }
    }
}
