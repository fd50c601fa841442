using UnityEngine;

public partial class Shuaguai
{
    // The wave table: each wave is a list of spawn groups and ends in a boss group.
    static readonly string[][] waves =
    {
        new string[] { "000", "0110", "-1-", "2012", "6" },
        new string[] { "1221", "3-3", "00400", "535", "7" },
        new string[] { "2-2-2", "4334", "12021", "545", "8" },
        new string[] { "333", "-012-", "45054", "5445", "9" },
    };

    /// <summary>
    /// Takes wave w of the table, cycling past its end; each full pass makes the enemies one level
    /// stronger.
    /// </summary>
    void WAVE(int w)
    {
        waveStr = waves[w % waves.Length];
        G_V_C.enemyLevel = 1 + w / waves.Length;
    }

    /// <summary>
    /// Spawns one enemy for each character of the group: a digit is the aiID, '-' a special enemy.
    /// The enemies of a group take distinct columns across the top; a boss comes at the top centre.
    /// </summary>
    void ShuaGuai(string group)
    {
        if (i == 0 && wa > 0)
        {
            // The last wave's boss is dead, so the next wave begins.
            G_V_C.waveCount = wa + 1;
            gamecontroller.WaveUIText(G_V_C.waveCount);
            PlayBgm(0);
        }
        aggAIID.Clear();
        foreach (char c in group)
        {
            aggAIID.Add(c == '-' ? -1 : c - '0');
        }
        for (int n = nums.Count - 1; n > 0; n--)
        {
            int r = Random.Range(0, n + 1);
            int swap = nums[n];
            nums[n] = nums[r];
            nums[r] = swap;
        }
        for (int n = 0; n < aggAIID.Count; n++)
        {
            aiID = aggAIID[n];
            Vector3 column = new Vector3(-2.7f + nums[n % nums.Count] * 0.6f, 5f, 0);
            if (aiID < 0)
            {
                currentEnemy = Instantiate(enemySpecail[Random.Range(0, enemySpecail.Length)], column, Quaternion.identity);
            }
            else if (aiID <= 2)
            {
                currentEnemy = Instantiate(enemySmall[aiID % enemySmall.Length], column, Quaternion.identity);
            }
            else if (aiID <= 5)
            {
                currentEnemy = Instantiate(enemyMid[(aiID - 3) % enemyMid.Length], column, Quaternion.identity);
            }
            else
            {
                currentEnemy = Instantiate(enemyBoss[(aiID - 6) % enemyBoss.Length], new Vector3(0, 4f, 0), Quaternion.identity);
                bossObj = currentEnemy;
                Instantiate(warningObj, Vector3.zero, Quaternion.identity);
                PlayBgm(1);
            }
        }
        if (i == waveStr.Length - 1)
        {
            // After the last group comes the next wave; Update's i++ starts it at its first group.
            wa++;
            WAVE(wa);
            i = -1;
        }
    }

    void PlayBgm(int n)
    {
        if (G_V_C.isSound)
        {
            bgmSource.clip = bgmClip[n];
            bgmSource.Play();
        }
    }
}
