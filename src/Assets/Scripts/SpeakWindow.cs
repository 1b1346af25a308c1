/*
 * Plays the selected pass's dialogue before battle, one line per PlayNum up to Info.SpeakNum.
 * SpeakRole slides the speaker in, SpeakPlay reveals the panel and sets Can, and OnClick advances
 * once the typewriter has finished. LeaveSpeak then slides the speaker out and loads the next
 * line, and after the last line Clean unlocks the battle and destroys the window. With three
 * lines, taps move PlayNum from 0 to 1 and then to 2. The third tap reaches 3, and that line's
 * exit tween calls Clean.
 */
using UnityEngine;

public class SpeakWindow : MonoBehaviour
{
    public GameObject HeroSpeakLabel;
    public GameObject HeroNameLabel;

    public GameObject HeroSprite;
    public GameObject HeroBgSprite;
    public GameObject HeroTalk;

    public GameObject MonsterSprite;

    private UILabel HeroName;
    private UILabel HeroSpeak;

    private UISprite Monster;

    PassPlayData PlayData;
    HeroTypeData TypeData;
    PassInfo Info;
    /// <summary>
    /// Index of the current line. It equals Info.SpeakNum once the last line has been left.
    /// </summary>
    uint PlayNum = 0;
    /// <summary>
    /// Set only after the panel is fully revealed, so taps during slides or right after an accepted
    /// tap are ignored.
    /// </summary>
    bool Can = false;
    int Click = 1;

    void Awake()
    {
        GameDataManager.Init();
        ConfigManager.InitAllData();
    }

    void Start()
    {

        // Stays false until Clean runs after the last line.
        Global.IsSpeakover = false;

        PlayData = PassInfo.GetPassPlayData(Global.SelectPass, PlayNum);
        Info = PassInfo.GetData(Global.SelectPass);
        TypeData = HeroTypeData.GetData(GameDataManager.getSaveData().CurHero);
        HeroName = HeroNameLabel.GetComponent<UILabel>();
        HeroSpeak = HeroSpeakLabel.GetComponent<UILabel>();

        Monster = MonsterSprite.GetComponent<UISprite>();

        InitSpeakSprite();
        SpeakRole();
    }

    void InitSpeakSprite()
    {
        HeroInfo Info = HeroTypeData.GetHeroInfo(GameDataManager.getSaveData().CurHero,GameDataManager.getSaveData().heroGrade);
        HeroSprite.GetComponent<UISprite>().spriteName = Info.heroLook;
    }
    //******************************************************************
    //第一句话说完，换人继续，如果到了最后一句话则处理进入游戏
    public void LeaveSpeak()
    {
        // PlayData still holds the finished line here, so its SpeakManType decides which sprite
        // slides out.
        System.Action cb = () =>
        {
            PlayNum++;
            if (PlayData.SpeakManType == 1)
            {

                TweenPosition TweenPos = TweenPosition.Begin(HeroSprite, 0.2f, new Vector3(-800, -200, 0));
                // TweenPosition.Begin reuses the tween component from the entrance, so the
                // SpeakPlay handler that SpeakRole added is removed here. Without this, the exit
                // would reveal the panel again.
                EventDelegate.Remove(TweenPos.onFinished, SpeakPlay);

                // Only the last line's exit tween gets Clean.
                if (PlayNum == Info.SpeakNum)
                {
                    EventDelegate.Add(TweenPos.onFinished, Clean);
                }
            }
            else
            {
                TweenPosition TweenPos = TweenPosition.Begin(MonsterSprite, 0.2f, new Vector3(500, -200, 0));
                EventDelegate.Remove(TweenPos.onFinished, SpeakPlay);

                if (PlayNum == Info.SpeakNum)
                {
                    EventDelegate.Add(TweenPos.onFinished, Clean);
                }
            }
            // Otherwise the next line is loaded, and its speaker slides in while the previous
            // speaker leaves.
            if (PlayNum < Info.SpeakNum)
            {
                PlayData = PassInfo.GetPassPlayData(Global.SelectPass, PlayNum);
                SpeakRole();
            }
        };

        StartCoroutine(GeneralUtil.DelayToInvokeDo(cb, 0.2f));
    }

    //****************************************************
    //出场动画
    void SpeakPlay()
    {
        // Staggered reveal at 0.2, 0.3 and 0.4 seconds: background, then name, then text, with Can
        // set last.
        System.Action cb = () =>
        {
            HeroBgSprite.SetActive(true);
        };
        StartCoroutine(GeneralUtil.DelayToInvokeDo(cb, 0.2f));

        System.Action cb1 = () =>
        {
            HeroNameLabel.SetActive(true);
        };
        StartCoroutine(GeneralUtil.DelayToInvokeDo(cb1, 0.3f));

        System.Action cb2 = () =>
        {
            HeroSpeakLabel.SetActive(true);
            Can = true;
        };
        StartCoroutine(GeneralUtil.DelayToInvokeDo(cb2, 0.4f));
    }
    //******************************************************
    //对话
    void SpeakRole()
    {

        // Type 1 is the hero, named from HeroTypeData. Any other type is a monster, whose name,
        // atlas and sprite come from the line data.
        if (PlayData.SpeakManType == 1)
        {
            TweenPosition TweenPos = TweenPosition.Begin(HeroSprite, 0.5f,new Vector3(-100, -200, 0));
            EventDelegate.Add(TweenPos.onFinished, SpeakPlay);

            HeroName.text = TypeData.HeroName;
            HeroSpeak.text = PlayData.SpeakPlay;
        }
        else
        {
            TweenPosition TweenPos = TweenPosition.Begin(MonsterSprite, 0.5f, new Vector3(100, -200, 0));
            EventDelegate.Add(TweenPos.onFinished, SpeakPlay);

            HeroName.text = PlayData.SpeakName;
            HeroSpeak.text = PlayData.SpeakPlay;

            Monster.atlas = (UIAtlas)Resources.Load(PlayData.BossAtlas, typeof(UIAtlas));
            Monster.spriteName = PlayData.MonsterShowName;
        }
    }
    //******************************************************
    //******************************************************
    //触控事件
    void OnClick()
    {
        // A tap first speeds the typewriter to 200 characters per second. The rate drops back to 2
        // only after an accepted tap, so a tap mid-line makes the rest of that line appear
        // quickly.
        HeroSpeakLabel.GetComponent<TypewriterEffect>().charsPerSecond = 200;
            if (HeroSpeakLabel.GetComponent<TypewriterEffect>().isActive == false && Can)
            {
                Can = false;
                // IsEnd 1 with another line left keeps the same speaker on screen, swaps the text
                // and restarts the typewriter. In every other case the panel is hidden and
                // LeaveSpeak takes over.
                if (PlayData.IsEnd == 1 && PlayNum + 1 < Info.SpeakNum)
                {
                    PlayNum++;
                    if (PlayNum < Info.SpeakNum)
                    {
                        PlayData = PassInfo.GetPassPlayData(Global.SelectPass, PlayNum);
                        HeroSpeak.text = PlayData.SpeakPlay;
                        HeroSpeakLabel.GetComponent<TypewriterEffect>().ResetToBeginning();
                        Can = true;
                    }
                }
                else
                {
                    HeroBgSprite.SetActive(false);
                    HeroNameLabel.SetActive(false);
                    HeroSpeakLabel.SetActive(false);
                    LeaveSpeak();
                }
                HeroSpeakLabel.GetComponent<TypewriterEffect>().charsPerSecond = 2;
            }
    }

    void Clean()
    {
        Global.IsSpeakover = true;
        GameDataManager.gameInfo.isHeroAction = true;
        Global.isHeroCanBullet = true;
        GameDataManager.gameInfo.isEnemyStart = true;

        // In the first game, the item tutorial window opens with hero control off and time frozen.
        // GuiGameItemWindow.OnClosed undoes both.
        if (GameDataManager.getSaveData().FirstGame == 1 )
        {
            PopWindowMgr.instance.ShowGuiGameItemUI();
            GameDataManager.gameInfo.isHeroAction = false;
            Time.timeScale = 0;
        }

        Destroy(gameObject);
    }
}
