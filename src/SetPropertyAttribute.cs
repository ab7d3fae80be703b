/*
 * An inspector attribute holding a name that only this class can set, plus a public dirty flag.
 */
using UnityEngine;

public class SetPropertyAttribute : PropertyAttribute
{
    private string name;
    private bool isDirty;

    public string Name
    {
        get { return name; }
        private set { name = value; }
    }

    public bool IsDirty
    {
        get { return isDirty; }
        set { isDirty = value; }
    }
}
