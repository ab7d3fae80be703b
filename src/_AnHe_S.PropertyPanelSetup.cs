/*
 * Rebuilds the shared Lab3D property-panel description for this object and fills it from labObj's
 * current values. Lab3D.propertySets is emptied, the panel size is set, and twenty PropertySet
 * rows are appended in a fixed order. Header rows carry only strCenter and type key 6400. The
 * editable rows hold the name, eight numeric entries from labObj.intDates, the x0/y0/z0 values and
 * the rx0/ry0/rz0 values, each with its own bounds. labObj must be set, and intDates must hold at
 * least eight elements, before this runs.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public partial class _AnHe_S : MonoBehaviour
{
	/// <summary>
	/// NoInlining keeps this method as a separate frame rather than letting the JIT fold it into
	/// its caller.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void SetPropertyPanel()
	{
		// Clearing first keeps repeated calls from stacking a second copy of every row onto the
		// shared list.
		Lab3D.propertySets.Clear();
		// The panel is fixed at 450 by 356, with a content height of 300. Both init and BL button
		// flags are switched off, so this panel shows neither button.
		Lab3D.rectPropertyRect = new Rect(0f, 0f, 450f, 356f);
		Lab3D.PropertyContentHeight = 300f;
		Lab3D.isPropertySetsFormHasInitButton = false;
		Lab3D.isPropertySetsFormHasBLButton = false;

		// Row 0 is a header row. It has an empty strName, and its label comes from strCenter.
		PropertySet propertySet = new PropertySet();
		propertySet.strName = "";
		propertySet.strCenter = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(15326);
		propertySet.strType = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(6400);
		Lab3D.propertySets.Add(propertySet);

		// Row 1 is the only text row: type key 8154 instead of 8184, seeded from labObj.showName,
		// and marked non-empty. It is also the only row that sets isNameOrder.
		propertySet = new PropertySet();
		propertySet.strName = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(15346);
		propertySet.strEnd = "";
		propertySet.strType = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(8154);
		propertySet.strPlaceholder = "";
		propertySet.strProperty = labObj.showName;
		propertySet.isStrCannotEmpty = true;
		propertySet.isNameOrder = true;
		Lab3D.propertySets.Add(propertySet);

		// Row 2 is a header over the first group of four intDates entries, rows 3 to 6.
		propertySet = new PropertySet();
		propertySet.strName = "";
		propertySet.strCenter = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(15360);
		propertySet.strType = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(6400);
		Lab3D.propertySets.Add(propertySet);

		// Each intDates row is bounded to the range 0 to 5, with both ends marked inclusive. The
		// row cannot be left empty.
		propertySet = new PropertySet();
		propertySet.strName = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(15380);
		propertySet.strEnd = "";
		propertySet.strType = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(8184);
		propertySet.strPlaceholder = "";
		// The int is formatted with Lab3D.strNumberRule and parsed back to a double, so dProperty
		// holds the value as that rule renders it. A rule whose output double.Parse cannot read
		// would throw here.
		propertySet.dProperty = double.Parse(labObj.intDates[0].ToString(Lab3D.strNumberRule));
		propertySet.isStrCannotEmpty = true;
		propertySet.isdMinMax = true;
		propertySet.dmin = 0.0;
		propertySet.isdminInclude = true;
		propertySet.dmax = 5.0;
		propertySet.isdmaxInclude = true;
		Lab3D.propertySets.Add(propertySet);

		// Rows 4, 5 and 6 repeat row 3's settings, each changing only the label key and the
		// intDates index (1, 2, 3).
		propertySet = new PropertySet();
		propertySet.strName = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(15390);
		propertySet.strEnd = "";
		propertySet.strType = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(8184);
		propertySet.strPlaceholder = "";
		propertySet.dProperty = double.Parse(labObj.intDates[1].ToString(Lab3D.strNumberRule));
		propertySet.isStrCannotEmpty = true;
		propertySet.isdMinMax = true;
		propertySet.dmin = 0.0;
		propertySet.isdminInclude = true;
		propertySet.dmax = 5.0;
		propertySet.isdmaxInclude = true;
		Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet();
		propertySet.strName = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(15400);
		propertySet.strEnd = "";
		propertySet.strType = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(8184);
		propertySet.strPlaceholder = "";
		propertySet.dProperty = double.Parse(labObj.intDates[2].ToString(Lab3D.strNumberRule));
		propertySet.isStrCannotEmpty = true;
		propertySet.isdMinMax = true;
		propertySet.dmin = 0.0;
		propertySet.isdminInclude = true;
		propertySet.dmax = 5.0;
		propertySet.isdmaxInclude = true;
		Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet();
		propertySet.strName = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(15410);
		propertySet.strEnd = "";
		propertySet.strType = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(8184);
		propertySet.strPlaceholder = "";
		propertySet.dProperty = double.Parse(labObj.intDates[3].ToString(Lab3D.strNumberRule));
		propertySet.isStrCannotEmpty = true;
		propertySet.isdMinMax = true;
		propertySet.dmin = 0.0;
		propertySet.isdminInclude = true;
		propertySet.dmax = 5.0;
		propertySet.isdmaxInclude = true;
		Lab3D.propertySets.Add(propertySet);

		// Row 7 is a header over the second group of four, rows 8 to 11, which read intDates[4] to
		// intDates[7].
		propertySet = new PropertySet();
		propertySet.strName = "";
		propertySet.strCenter = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(15420);
		propertySet.strType = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(6400);
		Lab3D.propertySets.Add(propertySet);

		// The second group reuses the label keys 15380, 15390, 15400 and 15410 from the first
		// group. The two groups differ only in their header and in which intDates slots they read,
		// so label text alone cannot tell them apart.
		propertySet = new PropertySet();
		propertySet.strName = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(15380);
		propertySet.strEnd = "";
		propertySet.strType = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(8184);
		propertySet.strPlaceholder = "";
		propertySet.dProperty = double.Parse(labObj.intDates[4].ToString(Lab3D.strNumberRule));
		propertySet.isStrCannotEmpty = true;
		propertySet.isdMinMax = true;
		propertySet.dmin = 0.0;
		propertySet.isdminInclude = true;
		propertySet.dmax = 5.0;
		propertySet.isdmaxInclude = true;
		Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet();
		propertySet.strName = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(15390);
		propertySet.strEnd = "";
		propertySet.strType = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(8184);
		propertySet.strPlaceholder = "";
		propertySet.dProperty = double.Parse(labObj.intDates[5].ToString(Lab3D.strNumberRule));
		propertySet.isStrCannotEmpty = true;
		propertySet.isdMinMax = true;
		propertySet.dmin = 0.0;
		propertySet.isdminInclude = true;
		propertySet.dmax = 5.0;
		propertySet.isdmaxInclude = true;
		Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet();
		propertySet.strName = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(15400);
		propertySet.strEnd = "";
		propertySet.strType = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(8184);
		propertySet.strPlaceholder = "";
		propertySet.dProperty = double.Parse(labObj.intDates[6].ToString(Lab3D.strNumberRule));
		propertySet.isStrCannotEmpty = true;
		propertySet.isdMinMax = true;
		propertySet.dmin = 0.0;
		propertySet.isdminInclude = true;
		propertySet.dmax = 5.0;
		propertySet.isdmaxInclude = true;
		Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet();
		propertySet.strName = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(15410);
		propertySet.strEnd = "";
		propertySet.strType = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(8184);
		propertySet.strPlaceholder = "";
		// intDates[7] is the highest index read, which is why the array needs eight elements. With
		// seven, this line throws IndexOutOfRangeException.
		propertySet.dProperty = double.Parse(labObj.intDates[7].ToString(Lab3D.strNumberRule));
		propertySet.isStrCannotEmpty = true;
		propertySet.isdMinMax = true;
		propertySet.dmin = 0.0;
		propertySet.isdminInclude = true;
		propertySet.dmax = 5.0;
		propertySet.isdmaxInclude = true;
		Lab3D.propertySets.Add(propertySet);

		// Row 12 is a header over the three position rows, 13 to 15.
		propertySet = new PropertySet();
		propertySet.strName = "";
		propertySet.strCenter = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(15440);
		propertySet.strType = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(6400);
		Lab3D.propertySets.Add(propertySet);

		// The position rows share the unit key 15476 for strEnd and use the same format-and-parse
		// step on labObj's float fields.
		propertySet = new PropertySet();
		propertySet.strName = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(15460);
		propertySet.strEnd = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(15476);
		propertySet.strType = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(8184);
		propertySet.strPlaceholder = "";
		propertySet.dProperty = double.Parse(labObj.x0.ToString(Lab3D.strNumberRule));
		propertySet.isStrCannotEmpty = true;
		propertySet.isdMinMax = true;
		// x0 is allowed from -1 to 1 inclusive, a span of 2.
		propertySet.dmin = -1.0;
		propertySet.isdminInclude = true;
		propertySet.dmax = 1.0;
		propertySet.isdmaxInclude = true;
		Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet();
		propertySet.strName = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(15482);
		propertySet.strEnd = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(15476);
		propertySet.strType = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(8184);
		propertySet.strPlaceholder = "";
		propertySet.dProperty = double.Parse(labObj.y0.ToString(Lab3D.strNumberRule));
		propertySet.isStrCannotEmpty = true;
		propertySet.isdMinMax = true;
		// y0 gets the range 0 to 1 instead, so a negative y0 falls outside the row's bounds even
		// though x0 and z0 may go negative.
		propertySet.dmin = 0.0;
		propertySet.isdminInclude = true;
		propertySet.dmax = 1.0;
		propertySet.isdmaxInclude = true;
		Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet();
		propertySet.strName = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(15498);
		propertySet.strEnd = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(15476);
		propertySet.strType = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(8184);
		propertySet.strPlaceholder = "";
		propertySet.dProperty = double.Parse(labObj.z0.ToString(Lab3D.strNumberRule));
		propertySet.isStrCannotEmpty = true;
		propertySet.isdMinMax = true;
		// z0 is limited to -0.75 to 0.75 inclusive, a span of 1.5.
		propertySet.dmin = -0.75;
		propertySet.isdminInclude = true;
		propertySet.dmax = 0.75;
		propertySet.isdmaxInclude = true;
		Lab3D.propertySets.Add(propertySet);

		// Row 16 is the header over the three rotation rows, 17 to 19.
		propertySet = new PropertySet();
		propertySet.strName = "";
		propertySet.strCenter = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(15514);
		propertySet.strType = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(6400);
		Lab3D.propertySets.Add(propertySet);

		// The rotation rows share unit key 15548 and are bounded from -360 to 360 inclusive, so a
		// full turn either way is allowed. For example, both 360 and -360 lie within the range.
		propertySet = new PropertySet();
		propertySet.strName = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(15534);
		propertySet.strEnd = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(15548);
		propertySet.strType = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(8184);
		propertySet.strPlaceholder = "";
		propertySet.dProperty = double.Parse(labObj.rx0.ToString(Lab3D.strNumberRule));
		propertySet.isStrCannotEmpty = true;
		propertySet.isdMinMax = true;
		propertySet.dmin = -360.0;
		propertySet.isdminInclude = true;
		propertySet.dmax = 360.0;
		propertySet.isdmaxInclude = true;
		Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet();
		propertySet.strName = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(15554);
		propertySet.strEnd = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(15548);
		propertySet.strType = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(8184);
		propertySet.strPlaceholder = "";
		propertySet.dProperty = double.Parse(labObj.ry0.ToString(Lab3D.strNumberRule));
		propertySet.isStrCannotEmpty = true;
		propertySet.isdMinMax = true;
		propertySet.dmin = -360.0;
		propertySet.isdminInclude = true;
		propertySet.dmax = 360.0;
		propertySet.isdmaxInclude = true;
		Lab3D.propertySets.Add(propertySet);

		// Row 19, rz0, is the last row added, bringing the list to twenty entries. Any code that
		// reads propertySets by position depends on this order, so inserting a row here shifts
		// every later index.
		propertySet = new PropertySet();
		propertySet.strName = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(15568);
		propertySet.strEnd = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(15548);
		propertySet.strType = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(8184);
		propertySet.strPlaceholder = "";
		propertySet.dProperty = double.Parse(labObj.rz0.ToString(Lab3D.strNumberRule));
		propertySet.isStrCannotEmpty = true;
		propertySet.isdMinMax = true;
		propertySet.dmin = -360.0;
		propertySet.isdminInclude = true;
		propertySet.dmax = 360.0;
		propertySet.isdmaxInclude = true;
		Lab3D.propertySets.Add(propertySet);
	}
}
