/*
 * Edit actions and palette handlers for the circuit-diagram panel. The edit methods find the
 * selected element by scanning the children of gmeElecObjs for gmeImageObjSelected. They then use
 * that child's index to reach the matching entry in labObjDianLuTu.elecObjs, so child order and
 * list order must stay aligned. Each change is made on the data model and then redrawn through
 * ReFreshDianLuTu. The palette handlers only store a creation key in strCreating.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public partial class _PanelDianLuTuGrid_S : MonoBehaviour
{

	/// <summary>
	/// Toggles the replacement flag of the selected element, but only when that element allows it.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void H_Change()
	{
		// This is the only edit method here that returns early when nothing is selected. The
		// others fall through their loop without a match.
		if (gmeImageObjSelected == null)
		{
			return;
		}
		// The child index found here is used directly as an index into elecObjs, which relies on
		// the two collections sharing order.
		for (int i = 0; i < gmeElecObjs.transform.childCount; i++)
		{
			if (gmeElecObjs.transform.GetChild(i).gameObject == gmeImageObjSelected)
			{
				if (labObjDianLuTu.elecObjs[i].isCanReplaceH)
				{
					labObjDianLuTu.elecObjs[i].isReplaceH = !labObjDianLuTu.elecObjs[i].isReplaceH;
					ReFreshDianLuTu(true);
					break;
				}
				// When the element cannot be replaced, the loop stops at the first match without
				// redrawing.
				break;
			}
		}
	}

	/// <summary>
	/// Rotates the selected element by raising iRotate, in steps of 1 or 2 depending on isCan45.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Turn_Left()
	{
		for (int i = 0; i < gmeElecObjs.transform.childCount; i++)
		{
			if (gmeElecObjs.transform.GetChild(i).gameObject == gmeImageObjSelected)
			{
				if (labObjDianLuTu.elecObjs[i].isCan45)
				{
					labObjDianLuTu.elecObjs[i].iRotate++;
				}
				else
				{
					labObjDianLuTu.elecObjs[i].iRotate += 2;
				}
				// The value wraps to 0 once it reaches plus or minus 8. For example, a step-2
				// element at 6 goes to 8 and then back to 0. A step-1 element at 7 also reaches 8
				// and becomes 0.
				if (labObjDianLuTu.elecObjs[i].iRotate == 8 || labObjDianLuTu.elecObjs[i].iRotate == -8)
				{
					labObjDianLuTu.elecObjs[i].iRotate = 0;
				}
				// Rotation and the flag toggle redraw with true, while both delete methods redraw
				// with false.
				ReFreshDianLuTu(true);
				break;
			}
		}
	}

	/// <summary>
	/// Mirrors Turn_Left by lowering iRotate, so a step-2 element at -6 goes to -8 and is reset to
	/// 0.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Turn_Right()
	{
		for (int i = 0; i < gmeElecObjs.transform.childCount; i++)
		{
			if (gmeElecObjs.transform.GetChild(i).gameObject == gmeImageObjSelected)
			{
				if (labObjDianLuTu.elecObjs[i].isCan45)
				{
					labObjDianLuTu.elecObjs[i].iRotate--;
				}
				else
				{
					labObjDianLuTu.elecObjs[i].iRotate -= 2;
				}
				if (labObjDianLuTu.elecObjs[i].iRotate == 8 || labObjDianLuTu.elecObjs[i].iRotate == -8)
				{
					labObjDianLuTu.elecObjs[i].iRotate = 0;
				}
				ReFreshDianLuTu(true);
				break;
			}
		}
	}

	/// <summary>
	/// Removes the selected element together with every wire attached to it at either end.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Delete()
	{
		for (int i = 0; i < gmeElecObjs.transform.childCount; i++)
		{
			if (gmeElecObjs.transform.GetChild(i).gameObject == gmeImageObjSelected)
			{
				// The wire list is walked from the end, so RemoveAt only shifts entries that have
				// already been checked.
				for (int j = labObjDianLuTu.wireObjs.Count - 1; j >= 0; j--)
				{
					// Wires are matched by reference to the element object, through their from and
					// to endpoints.
					if ((labObjDianLuTu.wireObjs[j].JXZ_From_ElecObj == labObjDianLuTu.elecObjs[i]) || (labObjDianLuTu.wireObjs[j].JXZ_To_ElecObj == labObjDianLuTu.elecObjs[i]))
					{
						labObjDianLuTu.wireObjs.RemoveAt(j);
					}
				}
				// The wires are removed before the element, while elecObjs[i] still refers to it
				// for the comparison above.
				labObjDianLuTu.elecObjs.RemoveAt(i);
				ReFreshDianLuTu(false);
				// Both context menus are hidden, because the element or wire they belonged to is
				// gone.
				this.gmePanelMenu.SetActive(false);
				this.gmePanelMenuWire.SetActive(false);
				break;
			}
		}
	}

	/// <summary>
	/// Removes only the first wire with isSelected set. The loop breaks right after RemoveAt, so
	/// the index shift causes no skipped entries.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void DeleteWire()
	{
		for (int i = 0; i < labObjDianLuTu.wireObjs.Count; i++)
		{
			if (labObjDianLuTu.wireObjs[i].isSelected)
			{
				labObjDianLuTu.wireObjs.RemoveAt(i);
				ReFreshDianLuTu(false);
				this.gmePanelMenu.SetActive(false);
				this.gmePanelMenuWire.SetActive(false);
				break;
			}
		}
	}

	/// <summary>
	/// Each palette handler below does nothing but store a string key in strCreating, and no
	/// element is created here. Selecting a new palette button overwrites the key stored by the
	/// previous one.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnBtns_DianYuan_DianChiDown()
	{
		this.strCreating = "var_class_string_dianchi";
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnBtns_DianYuan_DianChiZuDown()
	{
		this.strCreating = "var_class_string_dianchizu";
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnBtns_DianYuan_LiXiangDown()
	{
		this.strCreating = "var_class_string_lixiang";
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnBtns_DianYuan_DCDown()
	{
		this.strCreating = "var_class_string_dianyuan_dc";
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnBtns_DianYuan_ACDown()
	{
		// When a handler assigns strCreating twice, the field holds the second value once the
		// method returns.
		this.strCreating = "var_class_string_ac";
		this.strCreating = "var_class_string_jiaoliu";
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnBtns_DianYuan_SanXiangXingDown()
	{
		this.strCreating = "var_class_string_yiti";
		this.strCreating = "var_class_string_jiaoliu";
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnBtns_DianYuan_SanXiangSanJiaoDown()
	{
		this.strCreating = "var_class_string_sanjiao";
		this.strCreating = "var_class_string_jiaoliu";
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnBtns_DianZu_HDBZQ1Down()
	{
		this.strCreating = "var_class_string_hua1";
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnBtns_DianZu_HDBZQ2Down()
	{
		this.strCreating = "var_class_string_hua2";
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnBtns_DianZu_DingZhiDown()
	{
		this.strCreating = "var_class_string_dingzhi";
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnBtns_DianZu_DianZuXiang()
	{
		this.strCreating = "var_class_string_dianzuxiang";
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnBtns_DianZu_GuangMinDianZu()
	{
		this.strCreating = "var_class_string_guangmin";
		this.strCreating = "var_class_string_jiaoliu";
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnBtns_DianZu_ReMinDianZu()
	{
		this.strCreating = "var_class_string_re";
		this.strCreating = "var_class_string_jiaoliu";
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnBtns_KaiGuan_DDDZDown()
	{
		this.strCreating = "var_class_string_danduan";
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnBtns_KaiGuan_DDSZDown()
	{
		this.strCreating = "var_class_string_shuangduan";
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnBtns_KaiGuan_SDDZDown()
	{
		this.strCreating = "var_class_string_shuangdao";
		this.strCreating = "var_class_string_jiaoliu";
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnBtns_KaiGuan_SDSZDown()
	{
		this.strCreating = "var_class_string_shuangdao_shuangzhi";
		this.strCreating = "var_class_string_jiaoliu";
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnBtns_KaiGuan_BDKGDown()
	{
		this.strCreating = "var_class_string_budian";
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnBtns_KaiGuan_FWKGDown()
	{
		this.strCreating = "var_class_string_fanxiang";
		this.strCreating = "var_class_string_jiaoliu";
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnBtns_YiBiao_DianLiuBiaoDown()
	{
		this.strCreating = "var_class_string_dianliu";
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnBtns_YiBiao_DianYaBiaoDown()
	{
		this.strCreating = "var_class_string_dianya";
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnBtns_YiBiao_WeiAnBiaoDown()
	{
		this.strCreating = "var_class_string_weian";
		this.strCreating = "var_class_string_jiaoliu";
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnBtns_YiBiao_DianLiuJiDown()
	{
		this.strCreating = "var_class_string_dianliuji";
		this.strCreating = "var_class_string_jiaoliu";
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnBtns_YiBiao_OuMuBiaoDown()
	{
		this.strCreating = "var_class_string_oumu";
		this.strCreating = "var_class_string_jiaoliu";
	}

	/// <summary>
	/// Like every other palette handler, this one only sets strCreating.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnBtns_ShuVelverio_XiaoDengPaoDown()
	{
		this.strCreating = "var_class_string_xiaodeng";
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnBtns_DianRong_DingZhiDianRongDown()
	{
		this.strCreating = "var_class_string_fixed_dianrong";
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnBtns_DianRong_KeBianDianRongDown()
	{
		this.strCreating = "var_class_string_variable";
		this.strCreating = "var_class_string_jiaoliu";
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnBtns_DianGan_DingZhiDianGanDown()
	{
		this.strCreating = "var_class_string_inductor";
		this.strCreating = "var_class_string_jiaoliu";
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnBtns_DianGan_KeBianDianGanDown()
	{
		this.strCreating = "var_class_string_current_variable";
		this.strCreating = "var_class_string_jiaoliu";
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnBtns_DianCi_DianDongJiDown()
	{
		this.strCreating = "var_class_string_dianmagnetic_M";
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnBtns_QiTa_BaoXianSiDown()
	{
		this.strCreating = "var_class_string_baoxiansi";
		this.strCreating = "var_class_string_jiaoliu";
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnBtns_ErJiGuan_PuTongDown()
	{
		this.strCreating = "var_class_string_signal_diode";
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnBtns_ErJiGuan_FaGuangDown()
	{
		this.strCreating = "var_class_string_Light_Emitting";
		this.strCreating = "var_class_string_jiaoliu";
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnBtns_QiTa_DianLingDown()
	{
		this.strCreating = "var_class_string_diannao";
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnBtns_QiTa_FengMingQiDown()
	{
		// Like the other palette handlers, this is a single assignment that sets strCreating.
		this.strCreating = "var_class_string_Audible";
	}

}
