/*
 * At start, loads Units.csv from the Res folder under Application.dataPath through the CSV
 * singleton. It then logs three cells from row 1.
 */
using UnityEngine;

public class FileController : MonoBehaviour {
	// Use this for initialization
	void Start ()
    {
        CSV.GetInstance().loadFile(Application.dataPath + "/Res", "Units.csv");

        Debug.Log("读取名称：" + CSV.GetInstance().getString(1, 1));
        Debug.Log("读取整型：" + CSV.GetInstance().getString(1, 2));
        Debug.Log("读取浮点数：" + CSV.GetInstance().getString(1, 8));
        
    }
	
}
