// Stand-in for Spine (the skeletal animation runtime): the members the Lua_Spine_*.cs bindings call,
// holding plain values. A bone's world transform is computed from its parent chain when read.
using System;
using System.Collections.Generic;

namespace Spine {
	public class ExposedList<T> {
		public T[] Items = new T[4];
		public int Count;
		public void Add(T item) {
			if (Count == Items.Length) Array.Resize(ref Items, Count * 2);
			Items[Count++] = item;
		}
		public void Clear() { Array.Clear(Items, 0, Count); Count = 0; }
	}

	// What an Animation applies; alpha is 1 for Apply and the mix weight for Mix.
	public interface Timeline {
		void Apply(Skeleton skeleton, float lastTime, float time, ExposedList<Event> events, float alpha);
	}

	public class Event {
		public readonly string Name;
		public readonly float Time;
		public Event(string name, float time) { Name = name; Time = time; }
	}

	public class Skeleton {
		public float R = 1, G = 1, B = 1, A = 1;
		public readonly ExposedList<Bone> Bones = new ExposedList<Bone>();
		public readonly ExposedList<Slot> Slots = new ExposedList<Slot>();
		// The skin: setup attachments are found here by name.
		public readonly Dictionary<string, Attachment> Attachments = new Dictionary<string, Attachment>();

		public Bone FindBone(string name) {
			for (int i = 0; i < Bones.Count; i++)
				if (Bones.Items[i].Name == name) return Bones.Items[i];
			return null;
		}
	}

	public class Bone {
		public readonly string Name;
		public readonly Skeleton Skeleton;
		public readonly Bone Parent;
		public float X, Y, Rotation, ScaleX = 1, ScaleY = 1; // local, rotation in degrees

		public Bone(string name, Skeleton skeleton, Bone parent) {
			if (name == null) throw new ArgumentNullException("name");
			Name = name; Skeleton = skeleton; Parent = parent;
			if (skeleton != null) skeleton.Bones.Add(this);
		}

		// {a, b, c, d, x, y}: skeleton space point = (a*px + b*py + x, c*px + d*py + y).
		internal float[] World() {
			double r = Rotation * Math.PI / 180;
			float cos = (float)Math.Cos(r), sin = (float)Math.Sin(r);
			float la = cos * ScaleX, lb = -sin * ScaleY, lc = sin * ScaleX, ld = cos * ScaleY;
			if (Parent == null) return new[] { la, lb, lc, ld, X, Y };
			float[] p = Parent.World();
			return new[] {
				p[0] * la + p[1] * lc, p[0] * lb + p[1] * ld,
				p[2] * la + p[3] * lc, p[2] * lb + p[3] * ld,
				p[0] * X + p[1] * Y + p[4], p[2] * X + p[3] * Y + p[5] };
		}
		public float WorldX { get { return World()[4]; } }
		public float WorldY { get { return World()[5]; } }
		public float WorldRotation { get { float[] w = World(); return (float)(Math.Atan2(w[2], w[0]) * 180 / Math.PI); } }
	}

	public class SlotData {
		public readonly string Name;
		public float R = 1, G = 1, B = 1, A = 1;
		public string AttachmentName;
		public SlotData(string name) {
			if (name == null) throw new ArgumentNullException("name");
			Name = name;
		}
	}

	public class Slot {
		public readonly SlotData Data;
		public readonly Bone Bone;
		public Skeleton Skeleton { get { return Bone.Skeleton; } }
		public float R, G, B, A, AttachmentTime;
		public ExposedList<float> AttachmentVertices = new ExposedList<float>();
		Attachment attachment;

		public Slot(SlotData data, Bone bone) {
			if (data == null) throw new ArgumentNullException("data");
			if (bone == null) throw new ArgumentNullException("bone");
			Data = data; Bone = bone;
			if (bone.Skeleton != null) bone.Skeleton.Slots.Add(this);
			SetToSetupPose();
		}

		// A new attachment starts its time at 0 and drops the old one's vertices.
		public Attachment Attachment {
			get { return attachment; }
			set {
				if (attachment == value) return;
				attachment = value;
				AttachmentTime = 0;
				if (AttachmentVertices != null) AttachmentVertices.Clear();
			}
		}

		public void SetToSetupPose() {
			this.SetColorToSetupPose();
			this.SetAttachmentToSetupPose();
		}
	}

	public abstract class Attachment {
		public readonly string Name;
		protected Attachment(string name) {
			if (name == null) throw new ArgumentNullException("name");
			Name = name;
		}
	}

	public class RegionAttachment : Attachment {
		public float R = 1, G = 1, B = 1, A = 1;
		public RegionAttachment(string name) : base(name) { }
	}

	public class MeshAttachment : Attachment {
		public float R = 1, G = 1, B = 1, A = 1;
		public MeshAttachment(string name) : base(name) { }
	}

	public class Animation {
		public readonly string Name;
		public ExposedList<Timeline> Timelines;
		public float Duration;

		public Animation(string name, ExposedList<Timeline> timelines, float duration) {
			if (name == null) throw new ArgumentNullException("name");
			if (timelines == null) throw new ArgumentNullException("timelines");
			Name = name; Timelines = timelines; Duration = duration;
		}

		public void Apply(Skeleton skeleton, float lastTime, float time, bool loop, ExposedList<Event> events) {
			Mix(skeleton, lastTime, time, loop, events, 1);
		}

		// Calls every timeline; with loop set, times past the duration wrap around it.
		public void Mix(Skeleton skeleton, float lastTime, float time, bool loop, ExposedList<Event> events, float alpha) {
			if (skeleton == null) throw new ArgumentNullException("skeleton");
			if (loop && Duration != 0) {
				time %= Duration;
				if (lastTime > 0) lastTime %= Duration;
			}
			for (int i = 0; i < Timelines.Count; i++)
				Timelines.Items[i].Apply(skeleton, lastTime, time, events, alpha);
		}
	}

	public static class SkeletonExtensions {
		// A stand-in timeline doesn't say what it keys, so every slot (the items with a setup pose) is reset.
		public static void SetKeyedItemsToSetupPose(this Animation animation, Skeleton skeleton) {
			for (int i = 0; i < skeleton.Slots.Count; i++) skeleton.Slots.Items[i].SetToSetupPose();
		}

		public static void SetColorToSetupPose(this Slot slot) {
			SlotData d = slot.Data;
			slot.R = d.R; slot.G = d.G; slot.B = d.B; slot.A = d.A;
		}

		public static void SetAttachmentToSetupPose(this Slot slot) {
			Attachment a = null;
			if (slot.Data.AttachmentName != null && slot.Skeleton != null)
				slot.Skeleton.Attachments.TryGetValue(slot.Data.AttachmentName, out a);
			slot.Attachment = a;
		}
	}
}
