/*
 * Declares the option sets for vector lines: end caps, brightness, joins, visibility, and a line
 * type of continuous or discrete.
 */
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.UI;

namespace Vectrosity
{
	public enum EndCap
	{
		Front,
		Both,
		Mirror,
		Back,
		None
	}

	public enum Brightness
	{
		Fog,
		None
	}

	public enum Joins
	{
		Fill,
		Weld,
		None
	}

	public enum Visibility
	{
		Dynamic,
		Static,
		Always,
		None
	}

	public enum LineType
	{
		Continuous,
		Discrete
	}
}
