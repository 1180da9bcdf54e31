/*
 * Handles the options screen. Start sets each toggle button's image from the saved BGM, SE and
 * push flags, and the tap handlers flip those flags through gameManagerScript, with
 * soundManagerScript switching the audio. A redeem code is sent to a DJPay coroutine, which
 * answers through DuiHuanSuc or DuiHuanFail. On success the item ID is mapped to a shop index,
 * owned items are refused, the matching multiplier is copied to gameManager, and the item is
 * added. The link buttons open addresses supplied by gameManagerScript.
 */
using UnityEngine;
using UnityEngine.UI;

public class OptionButton : MonoBehaviour {

	/* ゲームオブジェクト */
	public GameObject helpPrefab;
	public GameObject bgmButtonObj;
	public GameObject seButtonObj;
    public GameObject pushButtonObj;
    public GameObject PrivacyPolicyButtonObj;
    public GameObject KFQQ;
    public InputField DuiHuanMa;

    public int XpRate = 2;
    public float recoverLifeSpeed = 2;
    public float feverSpeedRate = 2;
    



    void Start () {

		/* ボタンの表示形態を初期化する */
        // bgmのセーブデータを見てオンオフのボタンを変える
        if (!scriptManager.gameManagerScript.GetIsBgm()) {
            // Start only switches buttons to their off image; the on image is whatever the button
            // shows initially.
            bgmButtonObj.GetComponent<switchImage>().SetOffImage();
        }
        // seのセーブデータを見てオンオフのボタンを変える
        if (!scriptManager.gameManagerScript.GetIsSe()) {
            seButtonObj.GetComponent<switchImage>().SetOffImage();
        }
        // pushのセーブデータを見てオンオフのボタンを変える
        if (!scriptManager.gameManagerScript.GetIsPush()) {
            pushButtonObj.GetComponent<switchImage>().SetOffImage();
        }
        // Shown only if MrN.isNeedKFQQ was set before Start; this script never hides it.
        if (MrN.isNeedKFQQ)
        {
            KFQQ.SetActive(true);
        }

    }

    void Update()
    {
        // Checked every frame, so the button appears as soon as Title.isPrivacyPolicy turns true;
        // it is never hidden here.
        if (Title.isPrivacyPolicy)
        {
            PrivacyPolicyButtonObj.SetActive(true);
        }
    }

	/* BGMボタンをタップ時 */
	public void TapBgmButton() {
		// サウンド再生
		scriptManager.soundManagerScript.PlaySE(SoundManager.SE.BUTTON_OK);

        if (scriptManager.gameManagerScript.GetIsBgm()) {
            scriptManager.gameManagerScript.SetIsBgm(false);
            scriptManager.soundManagerScript.OffBGM();
        } else {
            scriptManager.gameManagerScript.SetIsBgm(true);
            scriptManager.soundManagerScript.OnBGM();
        }
        
	}

	/* SEボタンをタップ時 */
	public void TapSeButton() {
		// サウンド再生
		scriptManager.soundManagerScript.PlaySE(SoundManager.SE.BUTTON_OK);

        // The click sound plays before the toggle, so when SE is being switched off the click
        // still plays, and when SE is being switched on the click plays while SE is still off.
        if (scriptManager.gameManagerScript.GetIsSe()) {
        	scriptManager.gameManagerScript.SetIsSe(false);
            scriptManager.soundManagerScript.OffSE();
        } else {
            scriptManager.gameManagerScript.SetIsSe(true);
            scriptManager.soundManagerScript.OnSE();
        }
	}

	/* PUSHボタンをタップ時 */
	public void TapPushButton() {
		// サウンド再生
		scriptManager.soundManagerScript.PlaySE(SoundManager.SE.BUTTON_OK);

        // Only the saved push flag changes; the sound manager is not called.
        if (scriptManager.gameManagerScript.GetIsPush()) {
            scriptManager.gameManagerScript.SetIsPush(false);
        } else {
            scriptManager.gameManagerScript.SetIsPush(true);
        }
    }

	/* HELPボタンをタップ時 */
	public void TapHelpButton() {
		// The window is parented to the object named "Canvas". If no active object has that name,
		// Find returns null and SetParent throws.
		GameObject helpWindow = Instantiate(helpPrefab) as GameObject;
		helpWindow.transform.SetParent (GameObject.Find ("Canvas").transform);
	}

    public void TapDuiHuanMa()
    {
        // The raw input text is sent; the outcome arrives later through the two callbacks.
        StartCoroutine (DJPay.Instance._DuiHuanMa(DuiHuanMa.text,DuiHuanSuc,DuiHuanFail));
    }

    public void DuiHuanSuc(string GoodsID)
    {
        // Example: "3" gives index 2, which sets feverSpeedRate. "4" gives index 3 and closes ads
        // before the ownership check, so ads close even if the item is already owned.
        int goodIndex = 0;
        if (GoodsID.Equals("1"))
        {
             goodIndex = 0;

        }
        else if (GoodsID.Equals("2"))
        {
            goodIndex = 1;
        }
        else if (GoodsID.Equals("3"))
        {
            goodIndex = 2;
        }
        else if (GoodsID.Equals("4"))
        {
            goodIndex = 3;
            MrN.CloseAD();
        }
        else
        {
            scriptManager.gameManagerScript.AddTip("兑换物品有误，未找到可兑换的物品。");
            return;
        }

        // Refuses the redemption when the shop item at that index is already owned.
        if (gameManager.hasShopItem[goodIndex])
        {
            scriptManager.gameManagerScript.AddTip("兑换物品已存在。");
            return;
        }


        // Index 3 has no multiplier; it only goes through AddItemByDuiHuanMa.
        switch (goodIndex)
        {
            case 0:
                gameManager.recoverLifeSpeed = recoverLifeSpeed;
                break;
            case 1:
                gameManager.XpRate = XpRate;
                break;
            case 2:
                gameManager.feverSpeedRate = feverSpeedRate;
                break;
        }
        // Refreshes the displayed text after the multiplier changes.
        scriptManager.cookPointManagerScript.setText();

        scriptManager.gameManagerScript.AddItemByDuiHuanMa(goodIndex);

    }

    public void DuiHuanFail(string str)
    {
        scriptManager.gameManagerScript.AddTip(str);
    }
   
    //TOS链接
    public void TapTOSButton()
    {
        scriptManager.soundManagerScript.PlaySE(SoundManager.SE.BUTTON_OK);
        Application.OpenURL(scriptManager.gameManagerScript.GetTosUrl());
    }

    //特定商取引
    public void TapSctButton()
    {
        scriptManager.soundManagerScript.PlaySE(SoundManager.SE.BUTTON_OK);
        Application.OpenURL(scriptManager.gameManagerScript.GetSctUrl());
    }

    //隐私政策链接
    public void TapPrivacyPolicyButton()
    {
        scriptManager.soundManagerScript.PlaySE(SoundManager.SE.BUTTON_OK);
        Application.OpenURL(scriptManager.gameManagerScript.GetPrivacyPolicyUrl());
    }
    //隐私政策弹窗
    public void ClickPrivacyPolicyButton()
    {  
        Debug.LogWarning("点击了隐私政策按钮======");
        TalkingDataGA.JumpToPrivacyPolicy();
    }
    public void YSZCClick()
    {
        // Opens a fixed address written here, unlike the other link buttons, which read theirs
        // from gameManagerScript.
        Application.OpenURL("http://www.studio.example/yxys2019123.html");
    }
}
