/*
 * Holds a title and two lists of property and operation items for a device panel. The getters
 * return the live list objects, so callers can also edit the lists directly.
 */
using System.Collections.Generic;
using UnityEngine;

public class ElectricsDevicePropertyPanel
{
	
	private string title;
	
	private List<ElecPropertyItem> propertyItems = new List<ElecPropertyItem>();
	
	private List<ElecOperationItem> operationItems = new List<ElecOperationItem>();

	public string Title
	{
		get
		{
			return this.title;
		}
		set
		{
			this.title = value;
		}
	}

	public List<ElecPropertyItem> PropertyItems
	{
		get
		{
			return this.propertyItems;
		}
		private set
		{
			this.propertyItems = value;
		}
	}

	public List<ElecOperationItem> OperationItems
	{
		get
		{
			return this.operationItems;
		}
		private set
		{
			this.operationItems = value;
		}
	}
	
	/// <summary>
	/// Appends each item in argument order and keeps duplicates; a null array is ignored.
	/// </summary>
	public void AddPropertyItems(params ElecPropertyItem[] items)
	{
		if (items == null)
		{
			return;
		}

		ElecPropertyItem[] array = items;
		for (int i = 0; i < array.Length; i++)
		{
			ElecPropertyItem item = array[i];
			this.PropertyItems.Add(item);
		}
	}
	
	/// <summary>
	/// Removes one matching occurrence per argument; items that are not present are skipped without
	/// error.
	/// </summary>
	public void RemovePropertyItems(params ElecPropertyItem[] items)
	{
		if (items == null)
		{
			return;
		}

		ElecPropertyItem[] array = items;
		for (int i = 0; i < array.Length; i++)
		{
			ElecPropertyItem item = array[i];
			this.PropertyItems.Remove(item);
		}
	}
}
