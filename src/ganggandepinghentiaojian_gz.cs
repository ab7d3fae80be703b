/*
 * Plain component holding four Transform references assigned from outside, with no behaviour.
 */
using UnityEngine;

public class ganggandepinghentiaojian_gz : MonoBehaviour
{
	public Transform linkobj;
	public Transform parentobj;
	public Transform tft;
	public Transform tfb;
}
