/*
 * Writes four fixed sample values to a binary file and reads them back in the same order, logging
 * each through Unity's Debug.Log; read only makes sense on a file laid out by write.
 */
using UnityEngine;
using System.IO;



public static class BinaryFile
{
    public static void write(string fileName)
    {
        //创建一个 FileStream
        FileStream fs = new FileStream(fileName, FileMode.Create);

        //创建一个BinaryWriter
        BinaryWriter binWriter = new BinaryWriter(fs);

        string str = "张三";
        int iAge = 102;
        float fHeight = 12000000000000f;
        bool isMale = true;

        // BinaryWriter writes the string with a length prefix, the int and the float as 4 bytes
        // each, and the bool as 1 byte.
        binWriter.Write(str);
        binWriter.Write(iAge);
        binWriter.Write(fHeight);
        binWriter.Write(isMale);

        binWriter.Flush();
        binWriter.Close();
        fs.Close();
    }

    public static void read(string fileName)
    {
        // FileMode.Open throws if the file does not exist.
        FileStream FILE1 = new FileStream(fileName, FileMode.Open);

        BinaryReader binReader = new BinaryReader(FILE1);

        // Reads must match the order and types used in write, or the bytes are misread.
        string name = binReader.ReadString();

        int age = binReader.ReadInt32();

        float height = binReader.ReadSingle();
        bool isMale = binReader.ReadBoolean();

        Debug.Log(name);
        Debug.Log(age);
        Debug.Log(height);
        Debug.Log(isMale);

        binReader.Close();
        FILE1.Close();
    }
}
