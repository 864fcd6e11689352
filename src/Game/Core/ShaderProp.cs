/*
 * Each property name is turned into its integer id once, when the class is first used, so callers
 * pass the cached int instead of looking up a string each time.
 */
using UnityEngine;

// the ids of the shader properties the game sets through MaterialPropertyBlock
public class ShaderProp
{
    public static readonly int LightPower = Shader.PropertyToID("_LightPower");
    public static readonly int LightColor = Shader.PropertyToID("_LightColor");
    public static readonly int FresnelColor = Shader.PropertyToID("_FresnelColor");
    public static readonly int FresnelPower = Shader.PropertyToID("_FresnelPower");
    public static readonly int FresnelSize = Shader.PropertyToID("_FresnelSize");
    public static readonly int MinX = Shader.PropertyToID("_MinX");
    public static readonly int MinY = Shader.PropertyToID("_MinY");
    public static readonly int MaxX = Shader.PropertyToID("_MaxX");
    public static readonly int MaxY = Shader.PropertyToID("_MaxY");
}
