/*
 * Keeps the camera on the target object's X, clamped to the iMin to iMax range, while its Y and Z
 * stay fixed.
 */
using System;
using UnityEngine;

/// <summary>
/// 主摄像机的左右边界
/// </summary>
[Serializable]
public class CameraBoundary // main camera left-right boundary
{
    //摄像机锁定原点的情况下左右两侧的值可以识别不同设备的分辨率，但上下无法识别
    public float iMin = -1.2f;                        
    public float iMax = 1.2f;
}

public class MainCameraBoundary : MonoBehaviour
{
    /// <summary>
    /// 主摄像机的焦点主体
    /// </summary>
    public GameObject mainPlane;

    public CameraBoundary CameraBoundary;

    private void Update()
    {
        transform.position = new Vector3(mainPlane.transform.position.x, transform.position.y, transform.position.z);

        // e.g. a target at X 2.0 with iMax 1.2 leaves the camera at 1.2.
        transform.position = new Vector3(
            Mathf.Clamp(this.transform.position.x, this.CameraBoundary.iMin, this.CameraBoundary.iMax),
            this.transform.position.y, this.transform.position.z);
    }
}
