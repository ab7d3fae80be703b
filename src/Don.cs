/*
 * Keeps every object listed in Donobj alive across later scene loads by marking each one once when
 * this component first starts.
 */
using UnityEngine;

public class Don : MonoBehaviour {
    public GameObject[] Donobj;
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void Start() {
        for (int i = 0; i < Donobj.Length; i++ )
        {
            DontDestroyOnLoad(Donobj[i]);
        }
	}
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	void Update () {
	}
}
