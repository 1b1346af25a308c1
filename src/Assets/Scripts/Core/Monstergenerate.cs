/*
 * Runs a stage's enemy waves and its boss fight. Each unpaused physics step checks the boss
 * trigger first, then advances the waves. In a wave, each generator spawns its enemy once the wave
 * timer passes its gentime. The next wave loads only when the static enemyCount, adjusted through
 * UpdateEnemyCount, is back to zero. After the last wave, a boss stage shows a warning and spawns
 * curBossInfo, while a stage without a boss plays the victory sequence. When Global.bossisdead is
 * set, Global.ModeIndex moves on and the waves restart with a random boss.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Monstergenerate : MonoBehaviour
{
    /// <summary>
    /// Shared live-enemy counter. Spawning, wave changes and the boss trigger all wait for it to be
    /// zero.
    /// </summary>
    public static int enemyCount = 0;
    public static Monstergenerate Instance = null;

    /// <summary>
    /// Number of waves in the current stage, read from GeneratorsData.
    /// </summary>
    private uint waveCount = 0;
    private uint waveIndex = 0;
    private uint bossIndex = 1;
    private bool waveEnd = false;
    private float generatorTimeMark = 0f;
    private float waveTimeMark = 0f;

    private GameObject bossObj;
    private bool bBossActived = false;
    private PassmonstermoveData curBossInfo;  //当前boss信息
    //Boss血条
    public GameObject BossLife;
    public UISlider BossBar;
    public GameObject BossName;
    private float i = 0.5f;

    private GameObject GWarning;


    private int EndlessWave;

    private List<PassmonstermoveData> enemys = new List<PassmonstermoveData>();
    private List<PassmonstermoveData> bosses = new List<PassmonstermoveData>();
    /// <summary>
    /// Indices into enemys whose enemy has already spawned this wave, so each generator fires only
    /// once per wave.
    /// </summary>
    private List<int> generatedEnemys = new List<int>();

    private int BossRand;    //boss种类随机

    void Awake()
    {
        // The data managers are set up here so that their tables and save data exist when Start
        // calls InitGenerator.
        GameDataManager.Init();
        ConfigManager.InitAllData();
        Instance = this;
    }

    // Use this for initialization
    void Start()
    {
        enemyCount = 0;
        if (!Global.IsEndless)
        {
            Global.ModeIndex = Global.SelectPass;
        }
        else
        {
            // bossIndex still holds its initial value of 1 here, so endless mode always begins
            // from stage 1.
            Global.ModeIndex = bossIndex;
        }
        InitGenerator();
    }

    // Update is called once per frame
    void Update()
    {

    }

    private void InitGenerator()
    {
        // Unity's integer Random.Range excludes the upper bound, so BossRand is 0 to 8 and picks
        // one of the first nine boss entries.
        BossRand = Random.Range(0, 9);
        waveCount = 0;
        waveIndex = 0;
        bossIndex = 1;
        waveEnd = false;
        bosses = GeneratorsData.BossGeneratorsList;
        enemys = GeneratorsData.getEnemyGenerators(Global.ModeIndex, waveIndex);
        waveCount = (uint)GeneratorsData.getWaveCount((int)Global.ModeIndex);
        if (!Global.IsEndless)
        {
            // Stage mode takes the boss entry indexed by Global.ReadSection, and endless mode
            // takes the random one.
            curBossInfo = bosses[(int)Global.ReadSection];
        }
        else
        {
            curBossInfo = bosses[BossRand];
        }
        generatedEnemys = new List<int>();
    }

    void FixedUpdate()
    {
        if (Time.timeScale == 0f)
            return;

        UpdateBoss();
        UpdateGenerators();
    }
    /// <summary>
    /// 生成敌机
    /// </summary>
    private void UpdateGenerators()
    {
        generatorTimeMark += Time.fixedDeltaTime;
        // While curWaveCount is still 0, nothing happens until Global.waveStartTime seconds have
        // passed on generatorTimeMark. A boss death resets that timer to zero.
        if (generatorTimeMark <= Global.waveStartTime && GameDataManager.gameInfo.curWaveCount == 0) //新手教程开始一段时间后怪物才出来
            return;

        // The wave timer only advances and generators only spawn on steps where enemyCount is zero
        // and enemies are enabled.
        if (enemyCount == 0 && GameDataManager.gameInfo.isEnemyStart)
        {
            if (!waveEnd)
            {
                if (waveIndex < waveCount) //总轮数
                {
                    waveTimeMark += Time.fixedDeltaTime;
                    for (int i = 0; i < enemys.Count; i++)
                    {
                        if (!generatedEnemys.Contains(i)) //检查该生成器是否已生成
                        {
                            PassmonstermoveData monsterGenInfo = enemys[i];
                            if (GeneratorEnemy(monsterGenInfo) != null)
                            {
                                generatedEnemys.Add(i);
                            }
                        }
                    }
                    // A generator whose monster type or prefab cannot be loaded never joins
                    // generatedEnemys, so its wave never reaches this point.
                    if (generatedEnemys.Count == enemys.Count) //本轮结束
                    {
                        waveEnd = true;
                    }
                }
            }
            else if (waveEnd && enemyCount <= 0) //全部敌机都已经打死
            {
                waveIndex++;
                // After the final wave, waveIndex equals waveCount and stays there. UpdateBoss
                // reads that state as the boss trigger.
                if (waveIndex < waveCount)
                {
                    // On a save whose FirstGame is 1, starting wave index 3 shows the bomb guide
                    // and stops hero actions.
                    if (GameDataManager.getSaveData().FirstGame == 1 && waveIndex == 3) //第一次游戏第三轮停止
                    {
                        PopWindowMgr.instance.ShowGuiBoomUI();
                        GameDataManager.gameInfo.isHeroAction = false;
                    }
                    waveEnd = false;
                    waveTimeMark = 0f;
                    enemys = GeneratorsData.getEnemyGenerators(Global.ModeIndex, waveIndex);
                    generatedEnemys = new List<int>();
                    EndlessWave++;
                    if (!Global.IsEndless)
                    {
                        // Stage mode shows waveIndex + 2, for example 3 when wave index 1 starts.
                        // Endless mode shows EndlessWave, which also grows each time the boss
                        // trigger is hit.
                        GameDataManager.gameInfo.curWaveCount = (int)waveIndex + 2;
                    }
                    else
                    {
                        GameDataManager.gameInfo.curWaveCount = EndlessWave;
                    }
                }
            }
        }
    }
    /// <summary>
    /// 生成BOSS
    /// </summary>
    private void UpdateBoss()
    {
        if (curBossInfo == null)
            return;

        if (enemyCount != 0)
            return;

        if (!waveEnd)
            return;

        // The trigger is the state left after the final wave is cleared: all waves done, waveEnd
        // set and no enemies alive.
        if (waveIndex == waveCount)
        {
            EndlessWave++;
            if (!Global.IsEndless)
            {
                PassMenuInfoData data = PassMenuInfoData.GetData(Global.ModeIndex);
                if (data.IsBossPass == 1)
                {
                    BossCome();
                }
                else
                {
                    Invoke("HeroSuccess", 2.0f);
                }

            }
            else
            {
                BossCome();
            }
        }

        // Global.bossisdead is set by other code. Clearing it here lets the next stage's waves
        // start from index 0 with a newly drawn boss.
        if (Global.bossisdead)
        {
            BossRand = Random.Range(0, 9);
            Global.ModeIndex++;
            //生成下一轮敌人
            GameDataManager.gameInfo.isEnemyCanBullet = true;
            waveIndex = 0;
            generatorTimeMark = 0;
            waveTimeMark = 0;
            waveCount = (uint)GeneratorsData.getWaveCount((int)Global.ModeIndex);
            enemys = GeneratorsData.getEnemyGenerators(Global.ModeIndex, waveIndex);
            generatedEnemys = new List<int>();
            waveEnd = false;
            
            curBossInfo = bosses[BossRand];
            Global.bossisdead = false;
        }
    }
    /// <summary>
    /// 生成敌机
    /// </summary>
    /// <param name="info"></param>
    /// <returns></returns>
    private GameObject GeneratorEnemy(PassmonstermoveData info)
    {
        // With gentime 2, the generator spawns on the first counted step at or after 2 seconds
        // into the wave.
        if (waveTimeMark < info.gentime)
            return null;
        GameObject _enemy;
        MosterinfoData monsterInfo = MosterinfoData.GetTypeData(info.Monstertype);
        if (monsterInfo != null)
        {
            Transform enemyTransformPrefab = Resources.Load<Transform>(monsterInfo.Monsterprefab);  //加载怪物prefab
            if (enemyTransformPrefab != null)
            {
                //初始化怪物
                _enemy = (GameObject)Instantiate(enemyTransformPrefab.gameObject, new Vector3(info.genposX, info.genposY, 0), Quaternion.identity);
                // The enemy is placed at genposX/genposY and then shifted further by GetGenPos.
                _enemy.transform.Translate(info.GetGenPos());//边界为标准
                Enemy enemyObj = _enemy.GetComponent<Enemy>();
                enemyObj.InitAttrib(monsterInfo.BaseLife, monsterInfo.BaseScore, monsterInfo.MonsterType, (int)info.dropId);
                // Monster type 4 marks a boss, and its name is written into the boss name label.
                if (monsterInfo.MonsterType == 4)//boss
                {
                    BossName.GetComponent<UILabel>().text = monsterInfo.BossName;
                }
                //生成移动路线
                MoveBase moveBase = _enemy.GetComponent<MoveBase>();
                moveBase.InitMovePathById((int)info.movePathId);
                return _enemy;
            }
        }
        // Null means either that the gentime has not been reached or that the monster data or
        // prefab is missing. UpdateGenerators treats both as not yet spawned.
        return null;
    }

    public static void UpdateEnemyCount(int value)
    {
        enemyCount += value;
    }

    /// <summary>
    /// Victory sequence for a stage without a boss. It spawns the loaded prefab, disables the bomb
    /// and pause controls, stops hero firing and actions, then calls BackGameStare three seconds
    /// later.
    /// </summary>
    void HeroSuccess()
    {
        Object prefab = Resources.Load("zhandoushengli");
        Instantiate(prefab, transform.position, transform.rotation);
        GameObject.Find("UI Root").GetComponent<GameSceneUI>().Boomdisable();
        GameObject.Find("UI Root").GetComponent<GameSceneUI>().Pausedisable();
        Global.isHeroCanBullet = false;
        GameDataManager.gameInfo.isHeroAction = false;
        Invoke("BackGameStare", 3f);
    }

    /// <summary>
    /// Plays the hero's leave, then after one second shows the success window. Saves with FirstGame
    /// below 3 also get the open-box guide.
    /// </summary>
    void BackGameStare()
    {
        Hero.Instance.HeroSuccessleave();
        StartCoroutine(GeneralUtil.DelayToInvokeDo(() =>
        {
            Global.isBullet = true;
            Global.IsHeroinUI = true;
            PopWindowMgr.instance.ShowSuccessUI();
            if (GameDataManager.getSaveData().FirstGame < 3)
            {
                PopWindowMgr.instance.ShowGuiOpenBoxUI();
            }
        }, 1f));
    }


    //Boss来临
    void BossCome()
    {
        // The warning object is only created when the hero is not rushing, and it is destroyed
        // when the boss spawns two seconds later. Hero firing is off for three seconds and comes
        // back only if the hero is still not rushing.
        Object prefab = Resources.Load("Warming");
        if (!Hero.Instance.IsRush)
        {
            GWarning = (GameObject)Instantiate(prefab, new Vector3(0, 0, 0), Quaternion.identity);
        }

        Global.isHeroCanBullet = false;
        SoundsManager.Instance.StopFightMusic();
        SoundsManager.Instance.PlaySound(Global.Warning);
        BossLife.SetActive(true);
        StartCoroutine(Bossfill());
        StartCoroutine(GeneralUtil.DelayToInvokeDo(() =>
        {
            SoundsManager.Instance.PlayBossMusic();
            bossObj = GeneratorEnemy(curBossInfo);
            BossName.SetActive(true);
            Destroy(GWarning);
        }, 2f));
        StartCoroutine(GeneralUtil.DelayToInvokeDo(() =>
        {
            if (!Hero.Instance.IsRush)
            {
                Global.isHeroCanBullet = true;
            }
        }, 3f));
    }

    /// <summary>
    /// Raises the boss bar by 0.05 up to 20 times, at least 0.01 seconds apart. From 0 it reaches 1
    /// after twenty steps, and it stops early if the bar is already exactly 1.
    /// </summary>
    IEnumerator Bossfill()
    {
        for (int i = 0; i < 20; i++)
        {
            if (BossBar.value == 1)
            {
                break;
            }
            BossBar.value += 0.05f;
            yield return new WaitForSeconds(0.01f);
        }
    }
}
