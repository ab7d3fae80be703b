/*
 * Scrolls a water material's wave offset over time, also in edit mode, and reports the object's
 * world height.
 */
using UnityEngine;
namespace UnityStandardAssets.Water
{
    [ExecuteInEditMode]
    public class WaterBasic : MonoBehaviour
    {
        void Update()
        {
            Renderer myRend = GetComponent<Renderer>();
            if (!myRend)
                return;
            Material mat = myRend.sharedMaterial;
            if (mat)
            {
                float animationSpeed = mat.GetFloat("_AnimationSpeed");
                // At Time.time 40 this gives 2, which is then scaled by _AnimationSpeed and
                // _WaveSpeed.
                float animationTiling = Time.time / 20.0f;
                Vector4 waveSpeed = mat.GetVector("_WaveSpeed");
                Vector4 waveScale = waveSpeed * (animationTiling * animationSpeed);
                // Wraps each component into [0,1), so 2.3 becomes 0.3 and offsets stay small as
                // time grows.
                Vector4 offsetClamped = new Vector4(Mathf.Repeat(waveScale.x, 1.0f), Mathf.Repeat(waveScale.y, 1.0f), Mathf.Repeat(waveScale.z, 1.0f), Mathf.Repeat(waveScale.w, 1.0f));
                mat.SetVector("_WaveOffset", offsetClamped);
            }
        }

        public float GetWaterPostion()
        {
            return this.gameObject.transform.position.y;
        }

    }
}
