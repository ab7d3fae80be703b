using UnityEngine;

/// <summary>
/// The scene of air blown between two sheets of paper (071): isChuiQi is on while air is blown,
/// and the flow lines (LineCtrl071, LineText071) move only then.
/// </summary>
public class liangzhangzhiyinggaizhenyangyundong : MonoBehaviour
{
    public static bool isChuiQi;
}
