/*
 * Collects layer names, their indices and camera offsets, and adds a recursive helper that moves
 * an object and its whole hierarchy onto one layer.
 */
using UnityEngine;

namespace Funny.Map
{
    /// <summary>
    /// Map layer.
    /// </summary>
    public static class MapLayer
    {
        public const string MapLongShot  = "MapLongShot";
        public const string MapMidShot   = "MapMidShot";
        public const string MapGround    = "MapGround";
        public const string MapCloseShot = "MapCloseShot";
        public const string Role         = "Role";
        public const string MyUI         = "MyUI";
        public const string Skill        = "Skill";
        public const string Guide        = "Guide";
        public const string NGUI         = "NGUI";

        public const int OrderForPlayer  = 30000;

        /// <summary>
        /// These hold layer indices from NameToLayer, which returns -1 for a name not defined in
        /// the project's layer settings; they are read once, when the class is first used.
        /// </summary>
        public static readonly int  RoleMask      = LayerMask.NameToLayer(Role); 
		public static readonly int  MyUIMask      = LayerMask.NameToLayer(MyUI);
        public static readonly int  SkillMask     = LayerMask.NameToLayer(Skill); 
        public static readonly int  GuideMask     = LayerMask.NameToLayer(Guide); 
        public static readonly int  NGUIMask      = LayerMask.NameToLayer(NGUI);
        public static readonly int  MapCloseShotMask = LayerMask.NameToLayer(MapCloseShot);

        public static Vector3 CameraOffset = new Vector3(0.0f, 0.52f, 0.0f); // 相对角色相机偏移
        public static Vector3 NPCOffset    = new Vector3(0.0f, 0.1f, 0.4f);  // 相对NPC相机偏移

        /// <summary>
        /// layerMask is a layer index written to GameObject.layer; the recursion goes depth-first
        /// over every child, so deep hierarchies use more call stack.
        /// </summary>
        public static void SetLayer(Transform transform, int layerMask)
        {
            if (transform.gameObject.layer != layerMask)
            {
                transform.gameObject.layer = layerMask;
            }

            for (int i = 0, count = transform.childCount; i < count; ++i)
            {
                SetLayer(transform.GetChild(i), layerMask);
            }
        }
    }
}
