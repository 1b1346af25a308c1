/*
 * In-battle HUD. Awake loads configuration and save data before Start decides how the battle
 * begins, and Update mirrors life, boss life and score each frame. The pause and bomb buttons
 * drive play through shared flags on GameDataManager.gameInfo. A bomb press consumes one stored
 * bomb (buff 4), starts a 31 second lockout with a visible countdown, clears enemy fire and plays
 * a timed skill sequence. isBoomWudi stays set until ShowSkill's delayed callback clears it.
 */
using UnityEngine;
using System.Collections;

public class GameSceneUI : MonoBehaviour
{
    public GameObject PauseBtn;
    public GameObject PauseWindow;

    public GameObject BoomBtn;
    public UILabel BoomNum;
    public UILabel ScoreLabel;

    public GameObject HeroSkill;

    public GameObject HeroSpeak;

    public GameObject HighScore;
    public UILabel HighScoreLabel;

    public UISlider hp_bar;
    public UISlider boss_bar;

    public GameObject CDlabel;
    public GameObject CDSprite;

    PassInfo Info;
    private Transform StrongEffect = null;
    private Transform HeroSkillBg = null;
    Transform HeroSkillBg1;
    void Awake()
    {
        ConfigManager.InitAllData();
        ConfigManager.InitEnemy();
        GameDataManager.Init();
    }

    // Use this for initialization
    void Start()
    {
        UIEventListener.Get(PauseBtn).onClick = OnPauseBtn;
        UIEventListener.Get(BoomBtn).onClick = OnBoomBtn;

        // Story mode plays the dialogue only when the saved Pass is at most the selected pass.
        // Otherwise the dialogue is skipped, and Endless unlocks hero, shots and enemies after 2
        // seconds.
        if (Global.IsEndless==false)
        {
            if (GameDataManager.getSaveData().Pass <= Global.SelectPass)
            {
                ShowSpeakWindow();
            }
            else
            {
                Invoke("Endless", 2.0f);
            }
        }
        else
        {
            HighScore.SetActive(true);
            HighScoreLabel.gameObject.SetActive(true);
            HighScoreLabel.text = GameDataManager.getSaveData().HighScore.ToString();

            // Endless mode only starts enemies after 2 seconds and leaves the hero flags as they
            // are here.
            System.Action cb = () =>
            {
                GameDataManager.gameInfo.isEnemyStart = true;
            };
            StartCoroutine(GeneralUtil.DelayToInvokeDo(cb, 2.0f));
        }

        SoundsManager.Instance.PlayFightMusic();

        ScoreLabel.text = "0";
        InitBoom();
        // HeroSkillBg must be loaded before a bomb press spawns it.
        HeroSkillBg = Resources.Load<Transform>("zhujiaojinengjiemian");
    }
    //****************************************
    void Endless()
    {
        GameDataManager.gameInfo.isHeroAction = true;
        Global.isHeroCanBullet = true;
        GameDataManager.gameInfo.isEnemyStart = true;
    }
    //****************************************
    void Update()
    {
        // Life is shown as life divided by maxlife, while bosslife is used directly as the slider
        // value.
        hp_bar.value = (float)GameDataManager.gameInfo.life / (float)GameDataManager.gameInfo.maxlife;
        if (GameDataManager.gameInfo.isBossstate)
        {
            boss_bar.value = GameDataManager.gameInfo.bosslife;
        }
        ScoreLabel.text = GameDataManager.gameInfo.score.ToString();

        // Once the running score reaches the saved best, the label shows the live score and starts
        // pulsing.
        if (GameDataManager.gameInfo.score >= GameDataManager.getSaveData().HighScore)
        {
            HighScoreLabel.text = GameDataManager.gameInfo.score.ToString();
            HighScoreLabel.GetComponent<TweenScale>().enabled = true;
        }


        // At 60 frames per second this forces a collection about every 0.8 seconds.
        if (Time.frameCount % 50 == 0)
        {
            System.GC.Collect();
        }
    }

    void OnPauseBtn(GameObject button)
    {
        PauseWindow.SetActive(true);
        PauseWindow.GetComponent<PauseWindow>().InitBtn();

        GameDataManager.gameInfo.isGamePause = true;
        // With timeScale at 0, WaitForSeconds and Invoke calls stall until PauseWindow sets it
        // back to 1.
        Time.timeScale = 0f;
    }

    public void OnBoomBtn(GameObject button)
    {
        // All three checks must pass: at least one bomb, hero not rushing, and hero alive. This
        // count check stops presses once bombs run out, because the collider is re-enabled after
        // the lockout regardless.
        if (0 < GameDataManager.getSaveData().GetBuffNum(4))
        {
            if (!Hero.Instance.IsRush)
            {
                if (GameDataManager.gameInfo.life > 0)
                {
                    GameDataManager.gameInfo.isBoomWudi = true;
                    GameDataManager.getSaveData().SetUsed(4);
                    BoomNum.text = GameDataManager.getSaveData().GetBuffNum(4).ToString();
                    GameDataManager.SaveData();

                    // The 31 second lockout matches CDtime, which shows 30 down to 0 with a one
                    // second wait after each value.
                    BtnSpacingTime(BoomBtn, 31);

                    CDlabel.SetActive(true);
                    CDSprite.SetActive(true);

                    StartCoroutine(CDtime());

                    GameDataManager.gameInfo.isEnemyCanBullet = false;
                    Hero.Instance.XpDestroyBullet();
                    HeroSkill.SetActive(true);
                    HeroSkill.GetComponent<HeroSkillWindow>().InitItween();

                    // The skill background is taken from the Hero pool at the origin and returned
                    // after 1.5 seconds, before ShowSkill runs at 2 seconds.
                    HeroSkillBg1 = PoolManager.Pools["Hero"].Spawn(HeroSkillBg,
                    new Vector3(0, 0, 0),
                    Quaternion.identity);

                    Invoke("ShowSkill", 2.0f);

                    System.Action cb = () =>
                    {
                        PoolManager.Pools["Hero"].Despawn(HeroSkillBg1);
                    };

                    StartCoroutine(GeneralUtil.DelayToInvokeDo(cb, 1.5f));
                }
            }
        }
    }

    private void BtnSpacingTime(GameObject button, float Times)
    {
        button.GetComponent<BoxCollider>().enabled = false;
        System.Action cb = () =>
        {
            button.GetComponent<BoxCollider>().enabled = true;
        };
        StartCoroutine(GeneralUtil.DelayToInvokeDo(cb, Times));
    }

    void ShowSpeakWindow()
    {
        Info = PassInfo.GetData(Global.SelectPass);
        if (Info.SpeakNum != 0)
        {
            HeroSpeak.SetActive(true);

            GameDataManager.gameInfo.isHeroAction = false;
            Global.isHeroCanBullet = false;
            GameDataManager.gameInfo.isEnemyStart = false;
        }
        else
        {
            GameDataManager.gameInfo.isHeroAction = true;
            Global.isHeroCanBullet = true;
            GameDataManager.gameInfo.isEnemyStart = true;
            HeroSpeak.SetActive(false);
        }
    }

    void ShowSkill()
    {
        // Relies on InitBoom having loaded StrongEffect. The effect lasts 4 seconds before
        // isBoomWudi is cleared, so the flag stays set for about 6 seconds after the press.
        HeroSkill.SetActive(false);

        SoundsManager.Instance.PlaySound(Global.SkillBomb);

        Transform Strong = PoolManager.Pools["Hero"].Spawn(StrongEffect,
            new Vector3(0, 0, 0),
            Quaternion.identity);

        System.Action cb = () =>
        {
            PoolManager.Pools["Hero"].Despawn(Strong);
            GameDataManager.gameInfo.isBoomWudi = false;
        };

        StartCoroutine(GeneralUtil.DelayToInvokeDo(cb, 4.0f));
    }

    void InitBoom()
    {
        uint tag = GameDataManager.getSaveData().CurHero;
        HeroTypeData Info = HeroTypeData.GetData(tag);
        StrongEffect = Resources.Load<Transform>(Info.SkillPreform);
        BoomNum.text = GameDataManager.getSaveData().GetBuffNum(4).ToString();
        // With no bombs, the cooldown sprite covers the button and its collider starts disabled.
        if (0 >= GameDataManager.getSaveData().GetBuffNum(4))
        {
            CDSprite.SetActive(true);
            BoomBtn.GetComponent<BoxCollider>().enabled = false;
        }
    }

    IEnumerator CDtime()
    {
        // Trace: shows 30, waits 1 s, and so on down to showing 0 and waiting 1 s. Only then are
        // the label and sprite hidden, 31 scaled seconds in all.
        int i = 30;
        while (i >= 0)
        {
            CDlabel.GetComponent<UILabel>().text = i.ToString();
            yield return new WaitForSeconds(1);
            if (i == 0)
            {
                CDlabel.SetActive(false);
                CDSprite.SetActive(false);
            }
            i--;
        }
    }

    /// <summary>
    /// Lets other code lock the bomb or pause button for 30 seconds through the same timed
    /// re-enable.
    /// </summary>
    public void Boomdisable()
    {
        BtnSpacingTime(BoomBtn, 30);
    }

    public void Pausedisable()
    {
        BtnSpacingTime(PauseBtn, 30);
    }
}
