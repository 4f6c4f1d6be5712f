/*
 * Builds the achievement screen when the scene starts: one AchievementItem per entry of
 * AchivementManager's list is added under the grid, given a descending numeric name, bound to its
 * record, and the grid is then laid out. Escape or the exit button loads another scene.
 */
using Torronor;
using UnityEngine;
using DG.Tweening;

public class AchievementSceneManager : SingletonGame<AchievementSceneManager>
{
    public AchievementItem itemPref;
    public UIGrid gridMain;

    /// <summary>
    /// Static, so it survives scene reloads and the shared list is reversed only on the first Start
    /// of a run.
    /// </summary>
    private static bool isReverse = false;

    void Start()
    {
        // danh sach achievement
        var listAchievement = SingletonGame<AchivementManager>.Instance.achieList;

        if (!isReverse) { listAchievement.Reverse(); isReverse = true; }

        // Rows are named 99, 98, 97 and so on in list order; an item may rename itself afterwards
        // inside SetAchievement.
        int sizeSortName = 100;

        foreach (var achieveGame in listAchievement)
        {
            // khai bao prefab
            var go = NGUITools.AddChild(gridMain.gameObject, itemPref.gameObject);
            // decrease id
            go.name = (--sizeSortName).ToString();

            // get script holder
            var achievementItem = go.GetComponent<AchievementItem>();

            // assign score
            achievementItem.SetAchievement(achieveGame);
        }

        // Runs once, after every row is added and bound.
        gridMain.Reposition();

        // update coin
        UpdateCoin();

        // The same sound plays twice, at 0.05 and 0.55 seconds after Start.
        DOTween.Sequence().AppendInterval(0.05f).AppendCallback(() =>
        {
            SoundManager.Instance.PlaySound(EncryptManager.decode("IzxxFh0dWg4A"));
        });
        DOTween.Sequence().AppendInterval(0.55f).AppendCallback(() =>
        {
            SoundManager.Instance.PlaySound(EncryptManager.decode("IzxxFh0dWg4A"));
        });
    }

    public void OnClickExit()
    {
        SoundManager.Instance.PlaySound(EncryptManager.decode("IzxxFh0dWg4AWg=="));
        Application.LoadLevel(EncryptManager.decode("IRpcGAw6TQQADQ=="));
    }

    public void OnClickShowAchievement()
    {
        SoundManager.Instance.PlaySound(EncryptManager.decode("IzxxFh0dWg4AWg=="));
        SingletonGame<Torronor.GPSManager>.Instance.ShowAchievementUI();
    }

    public void UpdateCoin()
    {

    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.LoadLevel(EncryptManager.decode("IRpcGAw6TQQADQ=="));
        }
    }
}

public class AchivementGame
{
    public int id;
    public string title;
    public int currentNumber;
    public int maxNumber;
    public string description;
    public bool passed;
    public int coinReward;
    public string aGoogleGame;
}
