/*
 * Scrolls the water material's wave offsets each frame from elapsed time, wave speed and wave
 * scale, also in edit mode. It does nothing when there is no renderer or shared material.
 */
using UnityEngine;

namespace UnityStandardAssets.Water
{
    [ExecuteInEditMode]
    public class WaterBasic : MonoBehaviour
    {
        void Update()
        {
            var renderer = GetComponent<Renderer>();
            if (!renderer)
            {
                return;
            }
            var mat = renderer.sharedMaterial;
            if (!mat)
            {
                return;
            }

            var v = mat.GetVector("WaveSpeed");
            var scale = mat.GetFloat("_WaveScale");

            var t = (Time.time/20.0f);
            var offsetX = t*v.x*scale;
            var offsetY = t*v.y*scale;
            var offsetZ = t*v.z*scale;
            var offsetW = t*v.w*scale;
            // Each offset wraps into [0,1). For example, time 24 with v.x 0.5 and scale 2 gives t
            // 1.2 and offsetX 1.2, which is stored as 0.2.
            var offsetClamped = new Vector4(Mathf.Repeat(offsetX,1.0f), Mathf.Repeat(offsetY,1.0f), Mathf.Repeat(offsetZ,1.0f), Mathf.Repeat(offsetW,1.0f));

			mat.SetVector("_WaveOffset" , offsetClamped);
        }
    }
}
