// Stand-in for UnityEngine (the engine): the attributes the code puts on its classes and fields (the editor's
// hints; nothing reads them here) and the KeyCode enum NGUI's key delegate names.
using System;

namespace UnityEngine
{
    public sealed class SerializeField : Attribute { }
    public sealed class HideInInspector : Attribute { }
    public sealed class ExecuteInEditMode : Attribute { }
    public abstract class PropertyAttribute : Attribute { }

    public enum KeyCode { None }
}
