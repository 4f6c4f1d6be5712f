/*
 * Turns one achievement record into a list row and handles claiming its reward. SetAchievement
 * picks one of three states from the record's counters and AchivementManager's claimed record:
 * reached but unclaimed shows the claim button, claimed shows the tick, and unreached shows the
 * coin reward. OnClickReward then pays the coins, records the claim, refreshes the scene's coins
 * and reports the event, so it relies on SetAchievement having set achieveGame first.
 */
using Torronor;
using UnityEngine;

public class AchievementItem : MonoBehaviour
{
    public UILabel txtDescription;
    public GameObject buttonGetReward;
    public UISprite iconTick;
    public UILabel txtReward;
    public UILabel txtCoinReward;

    public AchivementGame achieveGame { get; set; }
    private bool passed = false;

    public void SetAchievement(AchivementGame achieveGame)
    {
        this.achieveGame = achieveGame;

        // Greater-or-equal, so 10 of 10 already counts as reached.
        if (achieveGame.currentNumber >= achieveGame.maxNumber)
        {
            passed = true;
        }
        iconTick.gameObject.SetActive(false);

        if (passed && !SingletonGame<AchivementManager>.Instance.IsPassed(this.achieveGame.title, this.achieveGame.id))
        {
            buttonGetReward.SetActive(true);
            txtCoinReward.gameObject.SetActive(false);
            // sort this achievement to top of bar
            gameObject.name = "-1";
        }
        else
        {
            buttonGetReward.SetActive(false);
            if (SingletonGame<AchivementManager>.Instance.IsPassed(this.achieveGame.title, this.achieveGame.id))
            {
                txtCoinReward.gameObject.SetActive(false);

                iconTick.gameObject.SetActive(true);
                gameObject.name = EncryptManager.decode("T0wX");
            }
            else
            {
                txtCoinReward.text = achieveGame.coinReward + "$";
            }
        }

        // Clamped only after the state check above, so a record at 12 of 10 is still seen as
        // reached and the text reads 10/10 rather than 12/10; this writes back into the shared
        // record.
        if (achieveGame.currentNumber > achieveGame.maxNumber)
        {
            achieveGame.currentNumber = achieveGame.maxNumber;
        }

        txtDescription.text = SingletonGame<AchivementManager>.Instance.GetDescription(achieveGame.title).Replace(EncryptManager.decode("LQdz"), achieveGame.currentNumber + "/" + achieveGame.maxNumber);
        txtReward.text = achieveGame.coinReward + "$";
    }

    public void OnClickReward()
    {
        SoundManager.Instance.PlaySound(EncryptManager.decode("IzxxFh0dWg4A"));

        GameSharedPref.SetCoin(achieveGame.coinReward);

        // The popup's confirm action is empty; the claim itself is done by the surrounding lines.
        PopupConfirm.Instance.Show(EncryptManager.decode("JQBNFw0aXQ=="), EncryptManager.decode("LxpbVBoMTQQHHhMRDg==") + achieveGame.coinReward + EncryptManager.decode("VhZBHQYa"), () =>
        {
        });

        // Recording the claim is what makes a later SetAchievement show the tick instead of the
        // button.
        SingletonGame<AchivementManager>.Instance.SetPassedAchievement(achieveGame.title, achieveGame.id);

        SingletonGame<AchievementSceneManager>.Instance.UpdateCoin();

        buttonGetReward.SetActive(false);

        iconTick.gameObject.SetActive(true);

        // The analytics title is the shown description with two decoded tokens removed.
        var title = txtDescription.text.Replace(EncryptManager.decode("LRMXEg5dTzw="), string.Empty).Replace(EncryptManager.decode("LVhz"), string.Empty);

        GoogleAnalyticManager.Instance.ReportEvent(EventCategory.AchievementSuccess, EncryptManager.decode("NxZGHQ0fSwwLBgJVFFQ=") + title + EncryptManager.decode("VgkOFwcAQBJOUlY=") + txtReward.text);

        // put achievement to game network
        SingletonGame<Torronor.GPSManager>.Instance.UnLockAchievement(achieveGame.aGoogleGame, null);
    }
}
