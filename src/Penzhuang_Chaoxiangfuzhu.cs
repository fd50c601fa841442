/*
 * Destroys itself after keeptime seconds. It also schedules a 0.5-second destruction when a
 * collider tagged tagString enters its trigger.
 */
using UnityEngine;

public class Penzhuang_Chaoxiangfuzhu : MonoBehaviour
{
    [Tooltip("输入对象物体tag名字")]
    public string tagString = "Enemys";
    [Tooltip("朝向的时长")]
    public float keeptime = 3;
    void Start ()
    {
        Destroy(gameObject, keeptime);
    }

    void Update ()
    {
    }

    public void OnTriggerEnter2D(Collider2D colliderObj)
    {
        if (colliderObj.tag == tagString)
        {
            Destroy(gameObject, 0.5f);
        }
    }
}
