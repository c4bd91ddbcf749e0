/*
 * Declares a sealed Cloth component tied to a native class; Unity requires a Transform and a
 * SkinnedMeshRenderer on the same GameObject before it can be added.
 */
using System.Diagnostics;
using System.Runtime.CompilerServices;
using UnityEngine.Bindings;
using UnityEngine.Scripting;

namespace UnityEngine
{
  [NativeHeader("Modules/Cloth/Cloth.h")]
    [NativeClass("Unity::Cloth")]
  [RequireComponent(typeof(Transform))]
    [RequireComponent(typeof(SkinnedMeshRenderer))]
  public sealed class Cloth : Component
  {
    /// <summary>
    /// Hidden from debugger variable views, like the field below.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private float m_StretchingStiffness;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly bool m_Enabled;

    public bool enabled
    {
            get
            {
                return false;
            }
            set
            {
            }
    }
  }
}
