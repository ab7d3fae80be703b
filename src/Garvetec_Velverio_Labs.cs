/// <summary>
/// Holds a fixed table of 15 labs as parallel arrays, where one index links a scene name in
/// strUnityNO to a display name in strLabName and an entry in strLabNode. The static constructor
/// only allocates the arrays and leaves labCount at 0, so init must run before SceneNameToLabName
/// and SceneNameToIndex, which scan only the first labCount entries. Each lookup is a linear scan
/// by exact string match, and the first match wins. currentNode, currentScene and
/// ScrollbarVerticalValue are public static state that callers share.
/// </summary>
public static class Garvetec_Velverio_Labs
{
    public static string[] strUnityNO;
    public static string[] strLabName;
    public static string[] strLabNode;
    public static int labCount;
    private static string target, source;
    public static string currentNode;
    public static string currentScene;
    public static float ScrollbarVerticalValue;
    
    static Garvetec_Velverio_Labs()
    {
        strUnityNO = new string[15];
        strLabName = new string[15];
        // strLabNode has 111 slots, but init fills only indices 0 to 14, so labCount, not this
        // array's length, bounds the lab list.
        strLabNode = new string[111];
        labCount = 0;

        target = "0x004_GARVETEC09_An_Optional_Arm";
        source = "0x004_GARVETEC09_An_Optional_Arm";
        currentNode = "";
        currentScene = "";
        ScrollbarVerticalValue = 1.0f;
    }
    
    public static string GetLabNameFromUnityNO( string unityNO )
    {
        // Scans every slot of strUnityNO, whatever labCount is, so it does not depend on labCount
        // being set.
        for (int i = 0; i < strUnityNO.Length; i++) {
            if(strUnityNO[ i ] == unityNO)
            {
                // Drops the first three characters: "001_Upper Limb" (14 chars) becomes
                // Substring(3, 11), which is "_Upper Limb", keeping the underscore. A name shorter
                // than 3 characters would throw.
                return strLabName[ i ].Substring (3 , strLabName[ i ].Length - 3 );
            }
        }
        // Reached only when no slot matches; unlike SceneNameToLabName, this miss is logged as an
        // error before returning an empty string.
        UnityEngine.Debug.LogError( "Cannot find " + unityNO );

        return "";
    }

    public static void init()
    {

        strUnityNO[0] = "0x000_Introduction";
        strLabName[0] = "000_Introduction";
        strLabNode[0] = "";

        strUnityNO[1] = "0x001_TracingBonesWithMuscles_2";
        strLabName[1] = "001_Upper Limb";
        strLabNode[1] = "";

        strUnityNO[2] = "0x002_GARVETEC01_Spinal_Cord_Introduction";
        strLabName[2] = "002_Spinal Cord";
        strLabNode[2] = "";


        strUnityNO[3] = "0x003_GARVETEC_Dorsal_Column";
        strLabName[3] = "003_Dorsal Column";
        strLabNode[3] = "";


        strUnityNO[4] = "0x004_GARVETEC09_An_Optional_Arm";
        strLabName[4] = "004_Upper Limb";
        strLabNode[4] = "";



        strUnityNO[5] = "0x005_Cerebrum";
        strLabName[5] = "005_Cerebrum";
        strLabNode[5] = "";


        strUnityNO[6] = "0x006_Tableau 7";
        strLabName[6] = "006_Musculoskeletal + CNS";
        strLabNode[6] = "";


        strUnityNO[7] = "0x007_Venous_Circulation_Global";
        strLabName[7] = "007_Venous Circulation";
        strLabNode[7] = "";


        strUnityNO[8] = "0x008_ANOS Homunculus";
        strLabName[8] = "008_ANOS Homunculus";
        strLabNode[8] = "";


        strUnityNO[9] = "0x009_DMS_Foot_Unwrapping";
        strLabName[9] = "009_Dermatome & Musculoskeletal + Foot";
        strLabNode[9] = "";


        strUnityNO[10] = "0x010_Global_Chordae";
        strLabName[10] = "010_Global Chordae";
        strLabNode[10] = "";



        strUnityNO[11] = "0x011_GARVETEC04_Cranial_Nerve_3";
        strLabName[11] = "011_Cranial Nerve";
        strLabNode[11] = "";


        strUnityNO[12] = "0x012_Tableau 11";
        strLabName[12] = "012_Integumentary System + Ventral Aspects of Limbs";
        strLabNode[12] = "";


        strUnityNO[13] = "0x013_Tableau 12";
        strLabName[13] = "013_Musculoskeletal + Integumentary System + Ganglions";
        strLabNode[13] = "";


        strUnityNO[14] = "0x014_Cranial Nerve Tree";
        strLabName[14] = "014_Cranial Nerve 09-12";
        strLabNode[14] = "";

        // A new lab needs the next index here and a matching labCount; past 15 labs, strUnityNO
        // and strLabName must also be allocated larger.
        labCount = 15;

    }

    public static string SceneNameToLabName( string strSceneName )
    {
        for (int i = 0; i < labCount; i++) {
            if(strUnityNO[ i ] == strSceneName)
            {
                return strLabName[ i ].Substring (3 , strLabName[ i ].Length - 3 );
            }
        }

        // Before init, labCount is 0, so every name ends here.
        return "";
    }

    public static int SceneNameToIndex( string strSceneName )
    {
        for (int i = 0; i < labCount; i++) {
            if(strUnityNO[ i ] == strSceneName)
            {
                return i;
            }
        }

        // -1 means no match, which includes every call made before init.
        return -1;
    }
} 
