/*
 * Drives enemy spawning for a level: Start finds the scene's game controller, camera and music
 * objects and shows the wave number, then Update hands one waveStr entry to ShuaGuai every
 * shuaRate seconds once the level is four seconds old and no boss is alive. The field i indexes
 * the next waveStr entry and advances by one per spawn.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;

public partial class Shuaguai : MonoBehaviour
{
    int aiID;
    /* -1：特殊，0：基本小敌人，1-4：小敌人二，3-5：中BOSS，6-9 大BOSS
        wave "011 111 1111 1" 表示共3波，第一波一个小1中1大1，第二波3个1号一个6号，第三波4个7号BOSS一个8号BOSS
        wave "012" 表示第一波：2架1号，2波一架3号
        wave "011" 表示第一波：2架1号，2波一架1号
    */
    string[] waveStr;

    [Tooltip("设置刷怪间隔")]
    public float shuaRate = 8f;
    private GameObject currentEnemy;
    [Tooltip("小飞机类型的敌人")]
    public GameObject[] enemySmall;
    [Tooltip("特殊类型的敌人，如陨石，墙，金币怪")]
    public GameObject[] enemySpecail;
    [Tooltip("精英类型的敌人")]
    public GameObject[] enemyMid;
    [Tooltip("大BOSS")]
    public GameObject[] enemyBoss;

    private float shuaNext;
    int i;
    int wa;

    private GameObject bossObj;

    private List<int> nums;//储存列队生成物体索引的vector

    public GameObject warningObj;

    private List<int> aggAIID = new List<int>();

    private GameController gamecontroller; //计数、游戏失败控制
    private GameObject jingTou;
    private AudioSource bgmSource;
    private AudioClip[] bgmClip;

    static Dictionary<string, int> hm;

    void Start()
    {
        gamecontroller = GameObject.FindWithTag("GameController").GetComponent<GameController>();
        jingTou = GameObject.FindGameObjectWithTag("MainCamera");
        WAVE(wa);
        // The displayed wave number is one-based while wa counts from zero, so wa 0 shows as wave
        // 1.
        G_V_C.waveCount = wa+1;
        gamecontroller.WaveUIText(G_V_C.waveCount);
        Debug.Log("当前第" + G_V_C.waveCount + "波");
        nums = new List<int>() { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9};

        bgmSource = GameObject.FindGameObjectWithTag("Music").GetComponent<AudioSource>();
        bgmClip = GameObject.FindGameObjectWithTag("Music").GetComponent<MusicController>().bgm;//导入bgm素材库
    }

    void Update()
    {
        // The first 4 seconds of each level spawn nothing. A destroyed boss compares equal to null
        // in Unity, so spawning resumes once it dies.
        if (Time.timeSinceLevelLoad > 4 && Time.time > shuaNext && bossObj == null )
        {
            // The next deadline counts from now, so with shuaRate 8 a spawn at 10 s allows the
            // next from 18 s, or later if a boss still lives.
            shuaNext = Time.time + shuaRate;
            ShuaGuai(waveStr[i]);
            i++;
        }
    }
}
