/*
 * Serializable enum naming common shader texture properties, plus a final Other member.
 */
using UnityEngine;

namespace GARRITIX
{
    [System.Serializable]
    public enum CommonShaderProperties
    {
        _MainTex,
        _BumpMap,
        _Cube,
        _DecalTex,
        _Detail,
        _ParallaxMap,
		Other
    }
}
