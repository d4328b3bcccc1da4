// Stand-in for NGUI (the UI kit): only the delegate types that src/SLua/LuaDelegation.cs converts Lua functions to.
// Argument counts and return types follow the lambdas LuaDelegation builds; argument types follow the names.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Unlike NGUI, where all of these but EventDelegate are MonoBehaviour components with many
/// members, the classes here are plain and hold only their delegate types, so none can be added to
/// a GameObject.
/// </summary>
public class EventDelegate { public delegate void Callback(); }
public class SpringPanel { public delegate void OnFinished(); }
public class SpringPosition { public delegate void OnFinished(); }

public class UICamera
{
    public delegate void OnCustomInput();
    public delegate void OnScreenResize();
}

public class UICenterOnChild { public delegate void OnCenterCallback(GameObject centeredObject); }

public class UIEventListener
{
    public delegate void VoidDelegate(GameObject go);
    public delegate void BoolDelegate(GameObject go, bool state);
    public delegate void FloatDelegate(GameObject go, float delta);
    public delegate void VectorDelegate(GameObject go, Vector2 delta);
    public delegate void ObjectDelegate(GameObject go, GameObject obj);
    public delegate void KeyCodeDelegate(GameObject go, KeyCode key);
}

public class UIGrid { public delegate void OnReposition(); }
public class UITable { public delegate void OnReposition(); }
public class UIInput { public delegate char OnValidate(string text, int charIndex, char addedChar); }

public class UIPanel
{
    public delegate void OnClippingMoved(UIPanel panel);
    public delegate void OnGeometryUpdated();
}

public class UIPopupList { public delegate void LegacyEvent(string val); }
public class UIProgressBar { public delegate void OnDragFinished(); }
public class UIScrollView { public delegate void OnDragNotification(); }

public class UIWidget
{
    public delegate bool HitCheck(Vector3 worldPos);
    public delegate void OnDimensionsChanged();
    public delegate void OnPostFillCallback(UIWidget widget, int bufferOffset, List<Vector3> verts, List<Vector2> uvs, List<Color32> cols);
}

public class UIWrapContent { public delegate void OnInitializeItem(GameObject go, int wrapIndex, int realIndex); }
