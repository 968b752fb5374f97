/*
 * Sets the global shader keywords for water vertex displacement so that ON or OFF matches this
 * component's enabled state. GerstnerDisplace inherits this behaviour unchanged.
 */
using UnityEngine;

[ExecuteInEditMode]
[RequireComponent(typeof (WaterBase))]
public class Displace : MonoBehaviour
{
    public void Awake()
    {
        // Awake applies the initial enabled state at load, before any enable or disable event.
        if( enabled )
            OnEnable();
        else
            OnDisable();
    }

    public void OnEnable()
    {
        Shader.EnableKeyword("WATER_VERTEX_DISPLACEMENT_ON");
        Shader.DisableKeyword("WATER_VERTEX_DISPLACEMENT_OFF");
    }

    public void OnDisable()
    {
        Shader.EnableKeyword("WATER_VERTEX_DISPLACEMENT_OFF");
        Shader.DisableKeyword("WATER_VERTEX_DISPLACEMENT_ON");
    }
}


[ExecuteInEditMode]
[RequireComponent(typeof (WaterBase))]
public class GerstnerDisplace : Displace
{

}
