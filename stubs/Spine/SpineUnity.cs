// Stand-in for spine-unity (Spine's Unity renderer): the members the Lua_Spine_Unity_*.cs bindings and
// LuaDelegation call. Nothing is drawn; the renderer holds a skeleton, the follower tracks a bone.
using UnityEngine;

namespace Spine.Unity {
	public static class SkeletonExtensions {
		public static Color GetColor(this Skeleton o) { return new Color(o.R, o.G, o.B, o.A); }
		public static Color GetColor(this RegionAttachment o) { return new Color(o.R, o.G, o.B, o.A); }
		public static Color GetColor(this MeshAttachment o) { return new Color(o.R, o.G, o.B, o.A); }

		static void Set(Color c, out float r, out float g, out float b, out float a) { r = c.r; g = c.g; b = c.b; a = c.a; }

		public static void SetColor(this Skeleton o, Color c) { Set(c, out o.R, out o.G, out o.B, out o.A); }
		public static void SetColor(this Skeleton o, Color32 c) { o.SetColor((Color)c); }
		public static void SetColor(this Slot o, Color c) { Set(c, out o.R, out o.G, out o.B, out o.A); }
		public static void SetColor(this Slot o, Color32 c) { o.SetColor((Color)c); }
		public static void SetColor(this RegionAttachment o, Color c) { Set(c, out o.R, out o.G, out o.B, out o.A); }
		public static void SetColor(this RegionAttachment o, Color32 c) { o.SetColor((Color)c); }
		public static void SetColor(this MeshAttachment o, Color c) { Set(c, out o.R, out o.G, out o.B, out o.A); }
		public static void SetColor(this MeshAttachment o, Color32 c) { o.SetColor((Color)c); }

		// Sets the bone's local position; z has no place in a skeleton.
		public static void SetPosition(this Bone bone, Vector2 p) { bone.X = p.x; bone.Y = p.y; }
		public static void SetPosition(this Bone bone, Vector3 p) { bone.X = p.x; bone.Y = p.y; }

		public static Vector2 GetSkeletonSpacePosition(this Bone bone) { return new Vector2(bone.WorldX, bone.WorldY); }

		// The skeleton lies in the z = 0 plane of the given (renderer's) transform.
		public static Vector3 GetWorldPosition(this Bone bone, Transform parentTransform) {
			return parentTransform.TransformPoint(new Vector3(bone.WorldX, bone.WorldY, 0));
		}

		public static Matrix4x4 GetMatrix4x4(this Bone bone) {
			float[] w = bone.World();
			Matrix4x4 m = Matrix4x4.identity;
			m.m00 = w[0]; m.m01 = w[1]; m.m03 = w[4];
			m.m10 = w[2]; m.m11 = w[3]; m.m13 = w[5];
			return m;
		}
	}

	public class SkeletonRenderer : MonoBehaviour {
		public delegate void SkeletonRendererDelegate(SkeletonRenderer skeletonRenderer);
		public event SkeletonRendererDelegate OnRebuild;
		public Skeleton skeleton;
		public bool valid;

		// Ready once (again when overwrite is set): an empty skeleton if none is held, then OnRebuild.
		public void Initialize(bool overwrite) {
			if (valid && !overwrite) return;
			if (skeleton == null) skeleton = new Skeleton();
			valid = true;
			if (OnRebuild != null) OnRebuild(this);
		}
	}

	public class SkeletonAnimator : SkeletonRenderer {
		// How a layer's animation goes on the skeleton: Animation.Apply or Animation.Mix.
		public enum MixMode { Apply, Mix }
		public MixMode[] layerMixModes = new MixMode[0];
		// Where the animations fire their events (pass it to Animation.Apply/Mix).
		public readonly ExposedList<Spine.Event> events = new ExposedList<Spine.Event>();
	}

	public class BoneFollower : MonoBehaviour {
		public SkeletonRenderer skeletonRenderer;
		public string boneName;
		public bool followZPosition = true, followBoneRotation = true, initializeOnAwake = true, valid;
		public bool followSkeletonFlip; // held only: the stand-in skeleton has no flip
		public Bone bone;

		public SkeletonRenderer SkeletonRenderer {
			get { return skeletonRenderer; }
			set { skeletonRenderer = value; Initialize(); }
		}

		public void Awake() { if (initializeOnAwake) Initialize(); }

		public void HandleRebuildRenderer(SkeletonRenderer skeletonRenderer) { Initialize(); }

		// Valid once the renderer holds a skeleton; finds the bone by name and rebinds on each rebuild.
		public void Initialize() {
			bone = null;
			valid = skeletonRenderer != null && skeletonRenderer.skeleton != null;
			if (!valid) return;
			skeletonRenderer.OnRebuild -= HandleRebuildRenderer;
			skeletonRenderer.OnRebuild += HandleRebuildRenderer;
			if (!string.IsNullOrEmpty(boneName)) bone = skeletonRenderer.skeleton.FindBone(boneName);
		}

		// Moves this transform onto the bone, through the renderer's transform.
		public void LateUpdate() {
			if (!valid) { Initialize(); if (!valid) return; }
			if (bone == null) {
				if (string.IsNullOrEmpty(boneName)) return;
				bone = skeletonRenderer.skeleton.FindBone(boneName);
				if (bone == null) return;
			}
			Transform rt = skeletonRenderer.transform, t = transform;
			Vector3 p = bone.GetWorldPosition(rt);
			if (!followZPosition) p.z = t.position.z;
			t.position = p;
			if (followBoneRotation) t.rotation = rt.rotation * Quaternion.Euler(0, 0, bone.WorldRotation);
		}
	}

	public abstract class SpineAttributeBase : PropertyAttribute {
		public string dataField = "";
		public string startsWith = "";
	}
}
