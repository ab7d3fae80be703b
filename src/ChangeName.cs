/*
 * Renames each direct child of this object Submesh0, Submesh1 and so on, in child order, during
 * Awake.
 */
using UnityEngine;

public class ChangeName : MonoBehaviour
{
    int Num;
    void Awake()
    {
        // Only direct children are visited, so grandchildren keep their names.
        foreach (Transform child in gameObject.transform)
        {
            child.name = "Submesh" + Num;
            Num++;
        }
    }
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }
}
