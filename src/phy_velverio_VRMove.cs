/*
 * Keeps a set of movable parts, and the Cp transforms attached to them, in step with the
 * CameraMain_S.IsChange flag. Start records each part's starting pose. While the flag is set,
 * Update retags the parts and raises isSelectLookMove when the mouse state is 1 and a part is on
 * layer 8. Once the mouse state changes, the parts ease back and snap home. While the flag is
 * clear, the parts are retagged and put back at once.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using static vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il;
public partial class phy_velverio_VRMove : MonoBehaviour
{
    [Header("需要移动的所有器件")]
    public MoveObjects[] moveObjs;

    /// <summary>
    /// Filled in Start in the same order as moveObjs, so entry i belongs to moveObjs[i].
    /// </summary>
    public List<Quaternion> resetRotList;

    /// <summary>
    /// Set when the mouse state is 1 and a part is on layer 8; cleared once every part has been
    /// snapped back to its recorded pose.
    /// </summary>
    public bool isSelectLookMove;
    
    private float moveSpeed = 5;

    [System.Serializable]
    public class MoveObjects
    {
        [Header("需要移动物体的Tra")]
        public Transform moveTra;
        private Quaternion resetRot;
        [Header("需要移动物体上连着的需要移动的Cp")]
        public Transform[] moveCp;
        /// <summary>
        /// Read by the same index as moveCp, so it needs at least as many entries as moveCp.
        /// </summary>
        [Header("需要移动物体上Cp需要跟着动的Tra")]
        public Transform[] moveFollow;
    }
    void Start()
    {
        resetPosList = new List<Vector3>();
        resetRotList = new List<Quaternion>();
        #region 获取移动物体的初始位置用于提升机恢复
        // Runs before any movement, so the recorded pose is the starting pose. moveObjs must have
        // at least one entry because Update reads moveObjs[0].
        for (int i = 0; i < moveObjs.Length; i++)
        {
            resetPosList.Add(moveObjs[i].moveTra.position);
            resetRotList.Add(moveObjs[i].moveTra.rotation);
        }
        #endregion
    }

    void Update()
    {
        #region 移动判断
        if (CameraMain_S.IsChange)
        {
            // Only the first part's tag is tested, because every tag change in this class retags
            // all parts together.
            if (moveObjs[0].moveTra.tag == KX0HrYNeb(34152))
            {
                #region 恢复移动物体的标签
                for (int i = 0; i < moveObjs.Length; i++)
                {
                    moveObjs[i].moveTra.tag = KX0HrYNeb(962);
                }
                Lab3D.UpdatePlayerAndPlayerControl();
                #endregion
            }

            if (isSelectLookMove && Lab3D.mouseState != 1)
            {
                #region 移动物体缓慢移动到初始位置
                for (int i = 0; i < moveObjs.Length; i++)
                {
                    // With moveSpeed 5 and a 0.02 s frame the factor is 0.1, so each frame closes
                    // a tenth of the remaining gap and the part never lands exactly.
                    moveObjs[i].moveTra.position = Vector3.Lerp(moveObjs[i].moveTra.position, resetPosList[i], moveSpeed * Time.deltaTime);
                    moveObjs[i].moveTra.rotation = Quaternion.Lerp(moveObjs[i].moveTra.rotation, resetRotList[i], moveSpeed * Time.deltaTime);
                }
                #endregion

                #region 全部到达初始位置后归位
                for (int i = 0; i < moveObjs.Length; i++)
                {
                    // Only position is tested; the loop stops at the first part farther than
                    // 0.001, so the snap below runs only when all parts are within range.
                    if ((moveObjs[i].moveTra.position - resetPosList[i]).magnitude > 0.001f)
                    {
                        break;
                    }

                    //最后一个
                    if (i == moveObjs.Length - 1)
                    {
                        for (int j = 0; j < moveObjs.Length; j++)
                        {
                            moveObjs[j].moveTra.position = resetPosList[j];
                            moveObjs[j].moveTra.rotation = resetRotList[j];
                            for (int k = 0; k < moveObjs[j].moveCp.Length; k++)
                            {
                                moveObjs[j].moveCp[k].position = moveObjs[j].moveFollow[k].position;
                            }
                            isSelectLookMove = false;
                        }
                    }
                }
                #endregion
            }

            if (Lab3D.mouseState == 1)
            {
                for (int i = 0; i < moveObjs.Length; i++)
                {
                    if (moveObjs[i].moveTra.gameObject.layer == 8)
                    {
                        isSelectLookMove = true;
                        break;
                    }
                }
            }

            #region Cp跟随移动物体
            // Runs every frame in this mode, so each Cp tracks its follow point while its part
            // moves or eases back.
            for (int i = 0; i < moveObjs.Length; i++)
            {
                for (int j = 0; j < moveObjs[i].moveCp.Length; j++)
                {
                    moveObjs[i].moveCp[j].position = moveObjs[i].moveFollow[j].position;
                }
            }
            #endregion
        }
        else if (!CameraMain_S.IsChange)
        {
            // Reached once per switch, since the retag below stops this block from running again
            // until the tags are flipped back.
            if (moveObjs[0].moveTra.tag == KX0HrYNeb(962))
            {
                #region 移动物体归位
                for (int i = 0; i < moveObjs.Length; i++)
                {
                    moveObjs[i].moveTra.tag = KX0HrYNeb(34152);
                    moveObjs[i].moveTra.position = resetPosList[i];
                    moveObjs[i].moveTra.rotation = resetRotList[i];
                    for (int j = 0; j < moveObjs[i].moveCp.Length; j++)
                    {
                        moveObjs[i].moveCp[j].position = moveObjs[i].moveFollow[j].position;
                    }
                    isSelectLookMove = false;
                }
                Lab3D.UpdatePlayerAndPlayerControl();
                #endregion
            }
        }
        #endregion
    }
}
