/*
 * Simulates an analog multimeter as one circuit cell whose source value and internal resistance
 * follow the selected knob gear. InitCircuit builds the cell and registers the stored settings,
 * and Start restores them from labObj. Knob clicks and the property panel pass their changes
 * through UpdateData, which rewrites the cell and flags the circuit as changed. FixedUpdate fills
 * a time-stamped ring buffer of current samples on AC gears. AfterCircuitUpdate takes the cell
 * current, or the recent peak from that buffer, scales it to the gear's full-scale current and
 * moves the needle with a damped integration step. The gear, both internal resistances, the
 * zero-adjust factor and the parameter flag are mirrored in labObj lists at fixed indices that
 * InitCircuit, Start and AfterCircuitUpdate share.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Lab.Electrics.Kernel;
using System.Runtime.CompilerServices;

public class _YiBiao_ZhiZhengShi_DuoYongDianBiao_S : ElectricsDevice
{
    /// <summary>
    /// Current gear. Its integer value is also the knob's Y rotation in degrees and is the number
    /// stored in labObj.intDates[0].
    /// </summary>
    public XuanNiuGear xuanNiuGear;
    public GameObject gmeXuanNiuOuMuTiaoLing;
    public GameObject zhi_zhen;
    public GameObject xuan_niu;
    /// <summary>
    /// Only its -58..58 range is used here, to clamp the needle angle.
    /// </summary>
    private DampedVibrationMotion motion;
    /// <summary>
    /// The internal resistance last written to the cell by UpdateData; u below is the matching
    /// source value.
    /// </summary>
    private float r;
    private float u;
    /// <summary>
    /// Internal resistance on the current gears, stored in floatDates[0] and editable as A_Rg.
    /// </summary>
    private float r_A = 0.1f;
    /// <summary>
    /// Internal resistance on the voltage gears, stored in floatDates[1]. Voltage full-scale
    /// currents are the range divided by this value, e.g. 10 / 100000 = 1e-4 A.
    /// </summary>
    private float r_V = 100000f;
    /// <summary>
    /// The current that swings the needle fully; the needle formula divides by it.
    /// </summary>
    private float fIMaxg;
    /// <summary>
    /// Zero-adjust factor that multiplies the ohm-gear current. The knob handlers keep it within
    /// 0.937..1.063.
    /// </summary>
    private float fTiaoLing = 1f;
    private float over_i;
    private float offset;
    /// <summary>
    /// Needle angle in degrees about Z, integrated on each circuit update.
    /// </summary>
    private float angle_current;
    private float angle_stable;
    /// <summary>
    /// Needle angular velocity carried between updates by the damped integration.
    /// </summary>
    private float fSpeed;
    /// <summary>
    /// Ring buffer of current samples. gITimes holds each sample's fixedTime, and 0 there marks a
    /// slot that was never written.
    /// </summary>
    private float[] gIs = new float[1000];
    private float[] gITimes = new float[1000];
    /// <summary>
    /// Slot of the newest sample. FixedUpdate advances it before writing.
    /// </summary>
    private int index;

    /// <summary>
    /// Creates the meter's cell and menu and registers the persisted settings. The order of the
    /// labObj list adds defines the indices that Start and AfterCircuitUpdate use later.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void InitCircuit()
    {
        motion = new DampedVibrationMotion();
        motion.SetRange(-58, 58);

        // Clears the sample buffer, so the AC peak search meets a zero timestamp at once and
        // stops.
        int i = 0;
        while (i < 1000)
        {
            gIs[i] = 0;
            gITimes[i] = 0;
            i++;
        }
        index = 0;

        // Registers intDates[0], floatDates[0..2] and boolDates[0]. These positions are read back
        // by index elsewhere and must keep this order.
        labObj.intDates.Add((int)xuanNiuGear);
        labObj.floatDates.Add(r_A);
        labObj.floatDates.Add(r_V);
        labObj.floatDates.Add(fTiaoLing);
        labObj.boolDates.Add(isShowParam);

        // Two terminals joined by a single cell.
        nodes = new CircuitNode[2];

        nodes[0] = new() { };
        nodes[1] = new() { };
        cells = new CircuitCell[1];

        // The initial value and resistance are overwritten by UpdateData below, before the cell
        // joins the circuit.
        cells[0] = new(nodes[0], nodes[1], CircuitCellType.U, 0, -1.5f);

        // Starts in OFF with the knob turned to its 40° position.
        xuanNiuGear = XuanNiuGear.OFF;
        xuan_niu.transform.localEulerAngles = new Vector3(0, (float)xuanNiuGear, 0);

        // Applies the OFF values: zero source, 1e8 Ω and full scale 1. Practically no current
        // flows, so the needle target stays near 51.4°.
        UpdateData();

        UnityEngine.Debug.Log(cells[0].value + " " + cells[0].r);

        // Added after UpdateData, so the solver first sees the OFF values.
        RunElectrics.Circuit.AddCell(cells[0]);

        SetParamText();

        // Appends the part of labObj.name after its last space. With no space, LastIndexOf gives
        // -1 and the whole name is appended, so a name like "Meter 2" yields 多用电表2.
        labObj.showName = "多用电表" + labObj.name.Substring(labObj.name.LastIndexOf(" ") + 1, labObj.name.Length - labObj.name.LastIndexOf(" ") - 1);

        labObj.isMenuEnable = true;

        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(30, 30, 0);

        // Two menu entries, both given state 2.
        labObj.labMenu.iCount = 2;

        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.isShowing = false;

        labObj.labMenu.strMenu[0] = "调校";
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.strMenu[1] = "观测";
        labObj.labMenu.iMenuState[1] = 2;

        labObj.settingDialogName = "多用电表设置窗";
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void Start()
    {
        // base.Start runs first, then the gear is read back from intDates[0].
        base.Start();

        int i = labObj.intDates[0];
        // Each case matches the enum value of its gear: 20 for DA100, 40 for OFF, then steps of 20
        // up to 360 for DA10. An unknown value keeps the gear set by InitCircuit.
        switch (i)
        {
            case 20:
                xuanNiuGear = XuanNiuGear.DA100;
                break;
            case 40:
                xuanNiuGear = XuanNiuGear.OFF;
                break;
            case 60:
                xuanNiuGear = XuanNiuGear.Rx1K;
                break;
            case 80:
                xuanNiuGear = XuanNiuGear.Rx100;
                break;
            case 100:
                xuanNiuGear = XuanNiuGear.Rx10;
                break;
            case 120:
                xuanNiuGear = XuanNiuGear.Rx1;
                break;
            case 140:
                xuanNiuGear = XuanNiuGear.AV2_5;
                break;
            case 160:
                xuanNiuGear = XuanNiuGear.AV10;
                break;
            case 180:
                xuanNiuGear = XuanNiuGear.AV50;
                break;
            case 200:
                xuanNiuGear = XuanNiuGear.AV250;
                break;
            case 220:
                xuanNiuGear = XuanNiuGear.AV500;
                break;
            case 240:
                xuanNiuGear = XuanNiuGear.DV500;
                break;
            case 260:
                xuanNiuGear = XuanNiuGear.DV250;
                break;
            case 280:
                xuanNiuGear = XuanNiuGear.DV50;
                break;
            case 300:
                xuanNiuGear = XuanNiuGear.DV10;
                break;
            case 320:
                xuanNiuGear = XuanNiuGear.DV2_5;
                break;
            case 340:
                xuanNiuGear = XuanNiuGear.DA1;
                break;
            case 360:
                xuanNiuGear = XuanNiuGear.DA10;
                break;
            default:
                break;
        }

        //更新参数
        r_A = labObj.floatDates[0];
        r_V = labObj.floatDates[1];
        fTiaoLing = labObj.floatDates[2];
        isShowParam = labObj.boolDates[0];
        // Applies the restored gear and resistances to the cell and knob, then refreshes the
        // parameter text and its visibility.
        UpdateData();
        SetParamText();
        SetShowParam(isShowParam);
    }

    /// <summary>
    /// 记录交流挡的电流数据
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void FixedUpdate()
    {
        //电压电流数据记录刷新相关函数
        index++;
        // The index advances before writing, so it always names the newest slot. After 999 it
        // wraps to 0 and overwrites the oldest of the 1000 samples.
        if (index == 1000)
        {
            index = 0;
        }

        //设置电压电流数据记录
        if (xuanNiuGear == XuanNiuGear.AV2_5)
        {
            // Stores the negated cell current. The peak search uses only the magnitude, so the
            // sign does not matter.
            gIs[index] = -cells[0].i;
        }
        else if (xuanNiuGear == XuanNiuGear.AV10)
        {
            gIs[index] = -cells[0].i;
        }
        else if (xuanNiuGear == XuanNiuGear.AV50)
        {
            gIs[index] = -cells[0].i;
        }
        else if (xuanNiuGear == XuanNiuGear.AV250)
        {
            gIs[index] = -cells[0].i;
        }
        else if (xuanNiuGear == XuanNiuGear.AV500)
        {
            gIs[index] = -cells[0].i;
        }
        else
        {
            // Non-AC gears record zero current but still get a timestamp. Right after a switch to
            // an AC gear, the 0.3 s window therefore still contains these zeros.
            gIs[index] = 0;
        }

        // This timestamp is what limits the peak search to recent samples.
        gITimes[index] = Time.fixedTime;
    }

    /// <summary>
    /// 保存参数并刷新指针
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void AfterCircuitUpdate()
    {
        // Copies the live settings back into labObj on every update, so the stored values follow
        // the latest knob or panel edits.
        labObj.intDates[0] = (int)xuanNiuGear;
        labObj.floatDates[0] = r_A;
        labObj.floatDates[1] = r_V;
        labObj.floatDates[2] = fTiaoLing;
        labObj.boolDates[0] = isShowParam;

        // DC voltage, current and ohm gears use the cell current directly.
        float current = cells[0].i;

        //交流挡：取最近0.3秒内的最大电流，换算为有效值
        if (xuanNiuGear == XuanNiuGear.AV2_5 ||
            xuanNiuGear == XuanNiuGear.AV10 ||
            xuanNiuGear == XuanNiuGear.AV50 ||
            xuanNiuGear == XuanNiuGear.AV250 ||
            xuanNiuGear == XuanNiuGear.AV500)
        {
            // Walks backward from the newest sample, wrapping from slot 0 to 999. It stops at an
            // unwritten slot or at one more than 0.3 s older than the newest sample.
            float max = 0;
            float lastTime = gITimes[index];
            int k = index;
            // The loop makes at most 1001 reads. When the whole buffer fits in 0.3 s, the newest
            // slot is read twice, which cannot change the maximum.
            for (int m = 0; m <= 1000; m++)
            {
                if (k == -1)
                {
                    k = 999;
                }
                if (gITimes[k] == 0 || lastTime - gITimes[k] > 0.3f)
                {
                    break;
                }
                if (Mathf.Abs(gIs[k]) > max)
                {
                    max = Mathf.Abs(gIs[k]);
                }
                k--;
            }
            // The peak times 1/√2 is the RMS value of a sine, so a 0.002 A peak reads as about
            // 0.001414 A.
            current = max * 0.70710677f;
        }

        //欧姆挡
        if (xuanNiuGear == XuanNiuGear.Rx1 ||
            xuanNiuGear == XuanNiuGear.Rx10 ||
            xuanNiuGear == XuanNiuGear.Rx100 ||
            xuanNiuGear == XuanNiuGear.Rx1K)
        {
            // The zero-adjust factor lets the knob shift an ohm reading by up to 6.3% either way.
            current = -current * fTiaoLing;
        }

        // The target angle is 51.4 - 102.8 × current / fIMaxg: zero current gives 51.4°, full
        // scale gives -51.4° and half scale gives 0°. Subtracting angle_current turns the target
        // into the remaining error. For example, on DV10 with r_V 100000, fIMaxg is 1e-4, and 5e-5
        // A gives a target of 0°.
        float _offset = 51.4f - current / fIMaxg * 51.4f * 2f - angle_current;
        float _speed = fSpeed * 1f;
        float _e;
        // Shrinks the error by |fSpeed| against the direction of motion. This acts as damping that
        // grows with speed, so the needle settles instead of swinging on.
        if (fSpeed > 0)
        {
            _e = _offset - Mathf.Abs(_speed);
        }
        else if (fSpeed < 0)
        {
            _e = _offset + Mathf.Abs(_speed);
        }
        else
        {
            _e = _offset;
        }

        float _g = fSpeed;
        // The error accelerates the needle, scaled by frame time and a gain of 13.
        fSpeed += _e * Time.deltaTime * 13;
        // Advances the angle by the mean of the old and new speed (a trapezoidal step), using the
        // same gain of 13.
        angle_current += (_g + fSpeed) * 0.5f * Time.deltaTime * 13;

        // Clamps the angle to the motion range of -58..58. fSpeed keeps its value when the needle
        // hits a stop.
        if (angle_current > motion.RangeMax)
        {
            angle_current = motion.RangeMax;
        }
        if (angle_current < motion.RangeMin)
        {
            angle_current = motion.RangeMin;
        }

        //因为物体会被删除 这里检查是否物体被删，防止这里报错
        if (zhi_zhen)
        {
            // Only the Z angle comes from angle_current, set in the pointer's local frame.
            Quaternion temp = zhi_zhen.transform.localRotation;
            zhi_zhen.transform.localRotation = Quaternion.Euler(temp.x, temp.y, angle_current);
        }
    }

    /// <summary>
    /// 根据挡位设置电路参数
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void UpdateData()
    {
        // Each gear sets the source value u, the resistance r and the full-scale current fIMaxg. A
        // gear that matches no branch keeps the previous u, r and fIMaxg.
        if (xuanNiuGear == XuanNiuGear.OFF)
        {
            u = 0f;
            r = 1e8f;
            fIMaxg = 1f;
        }
        else if (xuanNiuGear == XuanNiuGear.Rx1K)
        {
            // Ohm gears put a source in series with r. Each lower range divides both u and r by
            // 10, so fIMaxg is -1.5 / 15000 = -1e-4 A on all four ohm gears.
            u = -1.5f;
            r = 15000f;
            fIMaxg = u / r;
        }
        else if (xuanNiuGear == XuanNiuGear.Rx100)
        {
            u = -0.15f;
            r = 1500f;
            fIMaxg = u / r;
        }
        else if (xuanNiuGear == XuanNiuGear.Rx10)
        {
            u = -0.015f;
            r = 150f;
            fIMaxg = u / r;
        }
        else if (xuanNiuGear == XuanNiuGear.Rx1)
        {
            u = -0.0015f;
            r = 15f;
            fIMaxg = u / r;
        }
        else if (xuanNiuGear == XuanNiuGear.AV2_5 || xuanNiuGear == XuanNiuGear.DV2_5)
        {
            // Voltage gears are a passive r_V. The AC and DC versions of a range share the same
            // values and differ only in how AfterCircuitUpdate reads the current.
            u = 0f;
            r = r_V;
            fIMaxg = 2.5f / r_V;
        }
        else if (xuanNiuGear == XuanNiuGear.AV10 || xuanNiuGear == XuanNiuGear.DV10)
        {
            u = 0f;
            r = r_V;
            fIMaxg = 10f / r_V;
        }
        else if (xuanNiuGear == XuanNiuGear.AV50 || xuanNiuGear == XuanNiuGear.DV50)
        {
            u = 0f;
            r = r_V;
            fIMaxg = 50f / r_V;
        }
        else if (xuanNiuGear == XuanNiuGear.AV250 || xuanNiuGear == XuanNiuGear.DV250)
        {
            u = 0f;
            r = r_V;
            fIMaxg = 250f / r_V;
        }
        else if (xuanNiuGear == XuanNiuGear.AV500 || xuanNiuGear == XuanNiuGear.DV500)
        {
            u = 0f;
            r = r_V;
            fIMaxg = 500f / r_V;
        }
        else if (xuanNiuGear == XuanNiuGear.DA1)
        {
            // Current gears are a passive r_A. Their full scale is fixed at 1 mA, 10 mA or 100 mA,
            // whatever r_A is.
            u = 0f;
            r = r_A;
            fIMaxg = 0.001f;
        }
        else if (xuanNiuGear == XuanNiuGear.DA10)
        {
            u = 0f;
            r = r_A;
            fIMaxg = 0.01f;
        }
        else if (xuanNiuGear == XuanNiuGear.DA100)
        {
            u = 0f;
            r = r_A;
            fIMaxg = 0.1f;
        }

        // The knob angle is taken straight from the enum value.
        xuan_niu.transform.localEulerAngles = new Vector3(0, (float)xuanNiuGear, 0);
        cells[0].value = u;
        cells[0].r = r;
        // Marks the circuit so the solver recomputes it with the new cell values.
        RunElectrics.Circuit.hasChanged = true;
    }

    /// <summary>
    /// Handles clicks on named hot areas. The two knob areas step the gear one position either way,
    /// and the two zero-adjust areas nudge fTiaoLing. Every call, matched or not, ends with
    /// UpdateData.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnMouseDownDeviceHotArea(string name)
    {
        //点击转动旋钮
        if (name == "转动旋钮")
        {
            // The forward order is OFF, DA100, DA10, DA1, DV2_5 up to DV500, AV500 down to AV2_5,
            // Rx1 up to Rx1K, then back to OFF. In enum values each step is -20° modulo 360, e.g.
            // 40 to 20 to 360 to 340.
            switch (xuanNiuGear)
            {
                case XuanNiuGear.OFF:
                    xuanNiuGear = XuanNiuGear.DA100;
                    break;
                case XuanNiuGear.DA100:
                    xuanNiuGear = XuanNiuGear.DA10;
                    break;
                case XuanNiuGear.DA10:
                    xuanNiuGear = XuanNiuGear.DA1;
                    break;
                case XuanNiuGear.DA1:
                    xuanNiuGear = XuanNiuGear.DV2_5;
                    break;
                case XuanNiuGear.DV2_5:
                    xuanNiuGear = XuanNiuGear.DV10;
                    break;
                case XuanNiuGear.DV10:
                    xuanNiuGear = XuanNiuGear.DV50;
                    break;
                case XuanNiuGear.DV50:
                    xuanNiuGear = XuanNiuGear.DV250;
                    break;
                case XuanNiuGear.DV250:
                    xuanNiuGear = XuanNiuGear.DV500;
                    break;
                case XuanNiuGear.DV500:
                    xuanNiuGear = XuanNiuGear.AV500;
                    break;
                case XuanNiuGear.AV500:
                    xuanNiuGear = XuanNiuGear.AV250;
                    break;
                case XuanNiuGear.AV250:
                    xuanNiuGear = XuanNiuGear.AV50;
                    break;
                case XuanNiuGear.AV50:
                    xuanNiuGear = XuanNiuGear.AV10;
                    break;
                case XuanNiuGear.AV10:
                    xuanNiuGear = XuanNiuGear.AV2_5;
                    break;
                case XuanNiuGear.AV2_5:
                    xuanNiuGear = XuanNiuGear.Rx1;
                    break;
                case XuanNiuGear.Rx1:
                    xuanNiuGear = XuanNiuGear.Rx10;
                    break;
                case XuanNiuGear.Rx10:
                    xuanNiuGear = XuanNiuGear.Rx100;
                    break;
                case XuanNiuGear.Rx100:
                    xuanNiuGear = XuanNiuGear.Rx1K;
                    break;
                case XuanNiuGear.Rx1K:
                    xuanNiuGear = XuanNiuGear.OFF;
                    break;
                default:
                    break;
            }
        }
        else if (name == "反转旋钮")
        {
            // Exactly the inverse of the forward cycle, so one click each way returns to the same
            // gear.
            switch (xuanNiuGear)
            {
                case XuanNiuGear.DA100:
                    xuanNiuGear = XuanNiuGear.OFF;
                    break;
                case XuanNiuGear.DA10:
                    xuanNiuGear = XuanNiuGear.DA100;
                    break;
                case XuanNiuGear.DA1:
                    xuanNiuGear = XuanNiuGear.DA10;
                    break;
                case XuanNiuGear.DV2_5:
                    xuanNiuGear = XuanNiuGear.DA1;
                    break;
                case XuanNiuGear.DV10:
                    xuanNiuGear = XuanNiuGear.DV2_5;
                    break;
                case XuanNiuGear.DV50:
                    xuanNiuGear = XuanNiuGear.DV10;
                    break;
                case XuanNiuGear.DV250:
                    xuanNiuGear = XuanNiuGear.DV50;
                    break;
                case XuanNiuGear.DV500:
                    xuanNiuGear = XuanNiuGear.DV250;
                    break;
                case XuanNiuGear.AV500:
                    xuanNiuGear = XuanNiuGear.DV500;
                    break;
                case XuanNiuGear.AV250:
                    xuanNiuGear = XuanNiuGear.AV500;
                    break;
                case XuanNiuGear.AV50:
                    xuanNiuGear = XuanNiuGear.AV250;
                    break;
                case XuanNiuGear.AV10:
                    xuanNiuGear = XuanNiuGear.AV50;
                    break;
                case XuanNiuGear.AV2_5:
                    xuanNiuGear = XuanNiuGear.AV10;
                    break;
                case XuanNiuGear.Rx1:
                    xuanNiuGear = XuanNiuGear.AV2_5;
                    break;
                case XuanNiuGear.Rx10:
                    xuanNiuGear = XuanNiuGear.Rx1;
                    break;
                case XuanNiuGear.Rx100:
                    xuanNiuGear = XuanNiuGear.Rx10;
                    break;
                case XuanNiuGear.Rx1K:
                    xuanNiuGear = XuanNiuGear.Rx100;
                    break;
                case XuanNiuGear.OFF:
                    xuanNiuGear = XuanNiuGear.Rx1K;
                    break;
                default:
                    break;
            }
        }
        //点击调零
        else if (name == "反调零")
        {
            // Each click moves the factor 0.003, so 21 clicks reach a limit from 1. The dial turns
            // 5° only when the value was not clamped, which makes it stop visibly at the limit.
            fTiaoLing -= 0.003f;
            if (fTiaoLing < 0.937f)
                fTiaoLing = 0.937f;
            else
                gmeXuanNiuOuMuTiaoLing.transform.localEulerAngles = new Vector3(339.2137f, -180, gmeXuanNiuOuMuTiaoLing.transform.localEulerAngles.z - 5);
        }
        else if (name == "调零")
        {
            fTiaoLing += 0.003f;
            if (fTiaoLing > 1.063f)
                fTiaoLing = 1.063f;
            else
                gmeXuanNiuOuMuTiaoLing.transform.localEulerAngles = new Vector3(339.2137f, -180, gmeXuanNiuOuMuTiaoLing.transform.localEulerAngles.z + 5);
        }

        // fTiaoLing itself is read by AfterCircuitUpdate. This call matters for the gear changes,
        // which must reach the cell and the knob.
        UpdateData();
    }

    /// <summary>
    /// Moves the AC gears to Rx1K and Rx1, Rx10 and Rx100 to AV2_5, and leaves the other gears
    /// unchanged. It calls neither UpdateData nor the knob transform, so the cell and knob keep
    /// their old state until UpdateData runs.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void XiuFu()
    {
        switch (xuanNiuGear)
        {
            case XuanNiuGear.AV50:
                xuanNiuGear = XuanNiuGear.Rx1K;
                break;
            case XuanNiuGear.AV10:
                xuanNiuGear = XuanNiuGear.Rx1K;
                break;
            case XuanNiuGear.AV2_5:
                xuanNiuGear = XuanNiuGear.Rx1K;
                break;
            case XuanNiuGear.AV250:
                xuanNiuGear = XuanNiuGear.Rx1K;
                break;
            case XuanNiuGear.AV500:
                xuanNiuGear = XuanNiuGear.Rx1K;
                break;
            case XuanNiuGear.DV500:
                break;
            case XuanNiuGear.DV250:
                break;
            case XuanNiuGear.DV50:
                break;
            case XuanNiuGear.DV10:
                break;
            case XuanNiuGear.DV2_5:
                break;
            case XuanNiuGear.DA1:
                break;
            case XuanNiuGear.DA10:
                break;
            case XuanNiuGear.DA100:
                break;
            case XuanNiuGear.Rx1:
                xuanNiuGear = XuanNiuGear.AV2_5;
                break;
            case XuanNiuGear.Rx10:
                xuanNiuGear = XuanNiuGear.AV2_5;
                break;
            case XuanNiuGear.Rx100:
                xuanNiuGear = XuanNiuGear.AV2_5;
                break;
            case XuanNiuGear.Rx1K:
                break;
            default://OFF
                return;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void SetParamText()
    {
        // The text is the display name followed by the two internal resistances, one per line.
        string str = labObj.showName;
        str += "A_Rg = " + r_A + "Ω" + "\nV_Rg = " + r_V + "Ω" + "\n";
        SetParamText(str);
    }

    /// <summary>
    /// 设置物件的属性面板
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void SetPropertyPanel()
    {
        // Builds six entries in a fixed order: name, gear, A_Rg, V_Rg, zero adjust and show flag.
        // ApplyPropertyPanel reads them back by that position, so both methods must change
        // together.
        Lab3D.propertySets.Clear();
        Lab3D.rectPropertyRect = new Rect(0, 0, 230, 205);
        Lab3D.isPropertySetsFormHasInitButton = true;

        PropertySet _property;

        _property = new PropertySet();
        _property.strName = "设备名";
        _property.strEnd = "";
        _property.strType = "[S]";
        _property.strPlaceholder = "";
        _property.strProperty = labObj.showName;
        _property.isStrCannotEmpty = true;
        _property.isNameOrder = true;
        Lab3D.propertySets.Add(_property);

        // The dropdown strings must match the comparisons in ApplyPropertyPanel exactly, or a
        // selection there leaves the gear unchanged.
        _property = new PropertySet();
        _property.strName = "挡位";
        _property.strEnd = "";
        _property.strType = "[S_D]";
        _property.strPlaceholder = "";
        _property.dropdownLists.Add("OFF");
        _property.dropdownLists.Add("Rx1K");
        _property.dropdownLists.Add("Rx100");
        _property.dropdownLists.Add("Rx10");
        _property.dropdownLists.Add("Rx1");
        _property.dropdownLists.Add("△_AV2_5");
        _property.dropdownLists.Add("△_AV10");
        _property.dropdownLists.Add("△_AV50");
        _property.dropdownLists.Add("△_AV250");
        _property.dropdownLists.Add("△_AV500");
        _property.dropdownLists.Add("▽_DV500");
        _property.dropdownLists.Add("▽_DV250");
        _property.dropdownLists.Add("▽_DV50");
        _property.dropdownLists.Add("▽_DV10");
        _property.dropdownLists.Add("▽_DV2_5");
        _property.dropdownLists.Add("▽_DA1");
        _property.dropdownLists.Add("▽_DA10");
        _property.dropdownLists.Add("▽_DA100");
        switch (xuanNiuGear)
        {
            case XuanNiuGear.OFF:
                _property.strProperty = "OFF";
                break;
            case XuanNiuGear.Rx1K:
                _property.strProperty = "Rx1K";
                break;
            case XuanNiuGear.Rx100:
                _property.strProperty = "Rx100";
                break;
            case XuanNiuGear.Rx10:
                _property.strProperty = "Rx10";
                break;
            case XuanNiuGear.Rx1:
                _property.strProperty = "Rx1";
                break;
            case XuanNiuGear.AV2_5:
                _property.strProperty = "△_AV2_5";
                break;
            case XuanNiuGear.AV10:
                _property.strProperty = "△_AV10";
                break;
            case XuanNiuGear.AV50:
                _property.strProperty = "△_AV50";
                break;
            case XuanNiuGear.AV250:
                _property.strProperty = "△_AV250";
                break;
            case XuanNiuGear.AV500:
                _property.strProperty = "△_AV500";
                break;
            case XuanNiuGear.DV500:
                _property.strProperty = "▽_DV500";
                break;
            case XuanNiuGear.DV250:
                _property.strProperty = "▽_DV250";
                break;
            case XuanNiuGear.DV50:
                _property.strProperty = "▽_DV50";
                break;
            case XuanNiuGear.DV10:
                _property.strProperty = "▽_DV10";
                break;
            case XuanNiuGear.DV2_5:
                _property.strProperty = "▽_DV2_5";
                break;
            case XuanNiuGear.DA1:
                _property.strProperty = "▽_DA1";
                break;
            case XuanNiuGear.DA10:
                _property.strProperty = "▽_DA10";
                break;
            case XuanNiuGear.DA100:
                _property.strProperty = "▽_DA100";
                break;
            default:
                break;
        }
        Lab3D.propertySets.Add(_property);

        // The reset value of 0.1 equals the r_A field initializer. Values from 0 upward are
        // accepted.
        _property = new PropertySet();
        _property.strName = "A_Rg";
        _property.strEnd = "Ω";
        _property.strType = "[F]";
        _property.strPlaceholder = "";
        _property.isCanInit = true;
        _property.fInitProperty = 0.1f;
        _property.fProperty = r_A;
        _property.isStrCannotEmpty = true;
        _property.isdMinMax = true;
        _property.dmin = 0;
        _property.isdminInclude = true;
        _property.dmax = float.MaxValue;
        _property.isdmaxInclude = true;
        Lab3D.propertySets.Add(_property);

        // The reset value of 100000 equals the r_V field initializer.
        _property = new PropertySet();
        _property.strName = "V_Rg";
        _property.strEnd = "Ω";
        _property.strType = "[F]";
        _property.strPlaceholder = "";
        _property.isCanInit = true;
        _property.fInitProperty = 100000f;
        _property.fProperty = r_V;
        _property.isStrCannotEmpty = true;
        _property.isdMinMax = true;
        _property.dmin = 0;
        _property.isdminInclude = true;
        _property.dmax = float.MaxValue;
        _property.isdmaxInclude = true;
        Lab3D.propertySets.Add(_property);

        _property = new PropertySet();
        _property.strName = "调零";
        _property.strEnd = "";
        _property.strType = "[F]";
        _property.strPlaceholder = "";
        _property.isStrCannotEmpty = true;
        _property.isCanInit = true;
        _property.fInitProperty = 1f;
        _property.fProperty = fTiaoLing;
        _property.isdMinMax = true;
        // Same bounds as the click handlers clamp to.
        _property.dmin = 0.937;
        _property.isdminInclude = true;
        _property.dmax = 1.063;
        _property.isdmaxInclude = true;
        Lab3D.propertySets.Add(_property);

        _property = new PropertySet();
        _property.strName = "是否显示内阻值";
        _property.strType = "[B]";
        _property.bProperty = isShowParam;
        Lab3D.propertySets.Add(_property);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void ApplyPropertyPanel()
    {
        // Reads the entries in the order SetPropertyPanel added them. A gear string that matches
        // no branch leaves the gear as it was.
        int cnt = 0;

        labObj.showName = Lab3D.propertySets[cnt++].strProperty;

        string s = Lab3D.propertySets[cnt++].strProperty;

        if (s == "OFF")
        {
            xuanNiuGear = XuanNiuGear.OFF;
        }
        else if (s == "Rx1K")
        {
            xuanNiuGear = XuanNiuGear.Rx1K;
        }
        else if (s == "Rx100")
        {
            xuanNiuGear = XuanNiuGear.Rx100;
        }
        else if (s == "Rx10")
        {
            xuanNiuGear = XuanNiuGear.Rx10;
        }
        else if (s == "Rx1")
        {
            xuanNiuGear = XuanNiuGear.Rx1;
        }
        else if (s == "△_AV2_5")
        {
            xuanNiuGear = XuanNiuGear.AV2_5;
        }
        else if (s == "△_AV10")
        {
            xuanNiuGear = XuanNiuGear.AV10;
        }
        else if (s == "△_AV50")
        {
            xuanNiuGear = XuanNiuGear.AV50;
        }
        else if (s == "△_AV250")
        {
            xuanNiuGear = XuanNiuGear.AV250;
        }
        else if (s == "△_AV500")
        {
            xuanNiuGear = XuanNiuGear.AV500;
        }
        else if (s == "▽_DV2_5")
        {
            xuanNiuGear = XuanNiuGear.DV2_5;
        }
        else if (s == "▽_DV10")
        {
            xuanNiuGear = XuanNiuGear.DV10;
        }
        else if (s == "▽_DV50")
        {
            xuanNiuGear = XuanNiuGear.DV50;
        }
        else if (s == "▽_DV250")
        {
            xuanNiuGear = XuanNiuGear.DV250;
        }
        else if (s == "▽_DV500")
        {
            xuanNiuGear = XuanNiuGear.DV500;
        }
        else if (s == "▽_DA1")
        {
            xuanNiuGear = XuanNiuGear.DA1;
        }
        else if (s == "▽_DA10")
        {
            xuanNiuGear = XuanNiuGear.DA10;
        }
        else if (s == "▽_DA100")
        {
            xuanNiuGear = XuanNiuGear.DA100;
        }

        // Entries two to five, in the same order they were added.
        r_A = Lab3D.propertySets[cnt++].fProperty;
        r_V = Lab3D.propertySets[cnt++].fProperty;
        fTiaoLing = Lab3D.propertySets[cnt++].fProperty;
        isShowParam = Lab3D.propertySets[cnt++].bProperty;

        SetParamText();
        SetShowParam(isShowParam);
        // Runs last so the cell and knob take the new gear and resistances. The zero-adjust factor
        // needs no cell change because AfterCircuitUpdate reads it directly.
        UpdateData();
    }

    /// <summary>
    /// Values are knob Y angles in degrees, 20 apart with OFF at 40. DA100 at 20 sits one step
    /// before OFF, and DA10 at 360 lies at the same angle as 0°.
    /// </summary>
    public enum XuanNiuGear
    {
        OFF = 0 * 20 + 40,
        Rx1K = 1 * 20 + 40,
        Rx100 = 2 * 20 + 40,
        Rx10 = 3 * 20 + 40,
        Rx1 = 4 * 20 + 40,
        AV2_5 = 5 * 20 + 40,
        AV10 = 6 * 20 + 40,
        AV50 = 7 * 20 + 40,
        AV250 = 8 * 20 + 40,
        AV500 = 9 * 20 + 40,
        DV500 = 10 * 20 + 40,
        DV250 = 11 * 20 + 40,
        DV50 = 12 * 20 + 40,
        DV10 = 13 * 20 + 40,
        DV2_5 = 14 * 20 + 40,
        DA1 = 15 * 20 + 40,
        DA10 = 16 * 20 + 40,
        DA100 = 20,
    }
}
