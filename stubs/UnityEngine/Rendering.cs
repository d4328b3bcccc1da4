// Stand-in for UnityEngine (the engine): the render-side types the code names. Nothing is drawn: Mesh holds
// its bounds, MeshFilter its mesh; a Camera's object gets the render messages each frame (EngineStandIn);
// the rest only carry the delegate types src/SLua/LuaDelegation.cs converts Lua functions to.
namespace UnityEngine
{
    public sealed class Mesh : Object
    {
        public Bounds bounds { get; set; }
    }

    public sealed class MeshFilter : Component
    {
        public Mesh sharedMesh { get; set; }
    }

    public class RenderTexture : Object { }

    public sealed class Camera : Behaviour
    {
        public delegate void CameraCallback(Camera cam);

        RenderTexture target;

        // What the camera "rendered": the source OnRenderImage receives.
        internal RenderTexture Target { get { return target ? target : target = new RenderTexture { name = name }; } }

        internal override void DestroyNow()
        {
            base.DestroyNow();
            DestroyImmediate(target);
        }
    }

    public sealed class Canvas : Behaviour
    {
        public delegate void WillRenderCanvases();
    }

    public struct CullingGroupEvent { }

    public class CullingGroup
    {
        public delegate void StateChanged(CullingGroupEvent sphere);
    }

    public class Display
    {
        public delegate void DisplaysUpdatedDelegate();
    }

    public sealed class Font : Object
    {
        public delegate void FontTextureRebuildCallback();
    }

    public sealed class RectTransform : Transform
    {
        public delegate void ReapplyDrivenProperties(RectTransform driven);
    }
}
