// Stand-in for the Chinar mirror asset: the mirror components a plane mirror carries; the reflection itself is not rendered.
using UnityEngine;

public class ChinarMirror : MonoBehaviour { }

public class ChinarMirrorPlane : MonoBehaviour { }
