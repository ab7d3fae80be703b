/*
 * Rebuilds a menu panel from the lab object's menu data and resizes the panel to fit. Existing
 * children are destroyed, and then each menu entry that passes the show-type filter is loaded from
 * Resources by name and parented here. The number of items created decides the panel's size.
 */
using UnityEngine;

public class Canvas3Script : MonoBehaviour
{
	public bool IsRerect;


	public LabObject labObj;


	private RectTransform RT;

	/// <summary>
	/// Object.Destroy is deferred to the end of the frame, so the index loop sees a stable child
	/// count. Only newly created items are counted.
	/// </summary>
	public void ReRect()
	{
		for (int i = 0; i < base.gameObject.transform.childCount; i++)
		{
			Object.Destroy(base.gameObject.transform.GetChild(i).gameObject);
		}
		int shownCount = 0;
		if (labObj != null)
		{
			for (int j = 0; j < labObj.labMenu.iCount; j++)
			{
				bool show = false;
				// Show type 1 accepts states 1 or 3, and show type 2 accepts states 1 or 2. Any
				// other show type creates no items.
				if (labObj.labMenu.iShowType == 1)
				{
					show = labObj.labMenu.iMenuState[j] == 1 || labObj.labMenu.iMenuState[j] == 3;
				}
				else if (labObj.labMenu.iShowType == 2)
				{
					show = labObj.labMenu.iMenuState[j] == 1 || labObj.labMenu.iMenuState[j] == 2;
				}
				if (show)
				{
					GameObject menuItem = (GameObject)Object.Instantiate(Resources.Load(labObj.labMenu.strMenu[j]), Vector3.zero, Quaternion.identity);
					menuItem.transform.SetParent(base.transform);
					menuItem.transform.localScale = new Vector3(1f, 1f, 1f);
					menuItem.GetComponent<RectTransform>().localRotation = Quaternion.identity;
					menuItem.transform.localPosition = new Vector3(menuItem.transform.localPosition.x, menuItem.transform.localPosition.y, 0f);
					shownCount++;
				}
			}
		}
		RT = base.gameObject.GetComponent<RectTransform>();
		// For up to 4 items the panel is one row of 50-unit cells, so 3 items give a size of
		// 150x50. For more than 12 items the size is left unchanged.
		if (shownCount <= 4)
		{
			RT.sizeDelta = new Vector2((float)(50 * shownCount), 50f);
		}
		else if (shownCount <= 8)
		{
			RT.sizeDelta = new Vector2(200f, 100f);
		}
		else if (shownCount <= 12)
		{
			RT.sizeDelta = new Vector2(200f, 150f);
		}
	}
}
