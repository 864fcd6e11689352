using UnityEngine;

// the ids of the shader properties the game sets through MaterialPropertyBlock
public class ShaderProp
{
    public static readonly int LightPower = Shader.PropertyToID("_LightPower");
    public static readonly int LightColor = Shader.PropertyToID("_LightColor");
    public static readonly int FresnelColor = Shader.PropertyToID("_FresnelColor");
    public static readonly int FresnelPower = Shader.PropertyToID("_FresnelPower");
    public static readonly int FresnelSize = Shader.PropertyToID("_FresnelSize");
}
