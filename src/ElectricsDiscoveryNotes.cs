/*
 * Stores a title, six text entries, six matching note entries and a line-visibility flag, and
 * moves them between instances and binary streams. Init gives every string an empty value, Copy
 * transfers all fourteen fields from another instance, and Save and Load write and read the same
 * fourteen values in matching order. An instance should pass through Init, Load or Copy from a
 * filled instance before Save, because the string fields start as null.
 */
using System.IO;

public class ElectricsDiscoveryNotes
{
    public string strTitle;

    public string strText1;

    public string strText2;

    public string strText3;

    public string strText4;

    public string strText5;

    public string strText6;

    public string strText1_Notes;

    public string strText2_Notes;

    public string strText3_Notes;

    public string strText4_Notes;

    public string strText5_Notes;

    public string strText6_Notes;

    public bool isShowLine = false;

    /// <summary>
    /// BinaryWriter.Write(string) throws on null, so this reset is what lets a fresh instance be
    /// saved.
    /// </summary>
    public void Init()
    {
        this.strTitle = "";
        this.strText1 = "";
        this.strText2 = "";
        this.strText3 = "";
        this.strText4 = "";
        this.strText5 = "";
        this.strText6 = "";
        this.strText1_Notes = "";
        this.strText2_Notes = "";
        this.strText3_Notes = "";
        this.strText4_Notes = "";
        this.strText5_Notes = "";
        this.strText6_Notes = "";
        this.isShowLine = false;
    }

    /// <summary>
    /// Strings are immutable, so sharing the references leaves the two instances independent.
    /// </summary>
    public void Copy(ElectricsDiscoveryNotes from)
    {
        this.strTitle = from.strTitle;
        this.strText1 = from.strText1;
        this.strText2 = from.strText2;
        this.strText3 = from.strText3;
        this.strText4 = from.strText4;
        this.strText5 = from.strText5;
        this.strText6 = from.strText6;
        this.strText1_Notes = from.strText1_Notes;
        this.strText2_Notes = from.strText2_Notes;
        this.strText3_Notes = from.strText3_Notes;
        this.strText4_Notes = from.strText4_Notes;
        this.strText5_Notes = from.strText5_Notes;
        this.strText6_Notes = from.strText6_Notes;
        this.isShowLine = from.isShowLine;
    }

    /// <summary>
    /// Each string goes out with a length prefix, then the bool as one byte, and Load must keep
    /// this exact sequence of thirteen strings followed by one bool.
    /// </summary>
    public void Save(BinaryWriter bw)
    {
        bw.Write(this.strTitle);
        bw.Write(this.strText1);
        bw.Write(this.strText2);
        bw.Write(this.strText3);
        bw.Write(this.strText4);
        bw.Write(this.strText5);
        bw.Write(this.strText6);
        bw.Write(this.strText1_Notes);
        bw.Write(this.strText2_Notes);
        bw.Write(this.strText3_Notes);
        bw.Write(this.strText4_Notes);
        bw.Write(this.strText5_Notes);
        bw.Write(this.strText6_Notes);
        bw.Write(this.isShowLine);
    }

    public void Load(BinaryReader br)
    {
        this.strTitle = br.ReadString();
        this.strText1 = br.ReadString();
        this.strText2 = br.ReadString();
        this.strText3 = br.ReadString();
        this.strText4 = br.ReadString();
        this.strText5 = br.ReadString();
        this.strText6 = br.ReadString();
        this.strText1_Notes = br.ReadString();
        this.strText2_Notes = br.ReadString();
        this.strText3_Notes = br.ReadString();
        this.strText4_Notes = br.ReadString();
        this.strText5_Notes = br.ReadString();
        this.strText6_Notes = br.ReadString();
        this.isShowLine = br.ReadBoolean();
    }
}
