/*
 * Computes a mask size from the mesh bounds of a child named ItemLocked, scaled by that child's
 * parent local scale. It returns a zero vector when the child, mesh filter or mesh is missing.
 */
using UnityEngine;

namespace Funny.Map
{    
	public static class MapClip
	{
		//掩码的尺寸
		public static Vector2 GetClipSize(Transform itemLockedParent)
		{
			var itemLockedTransform = itemLockedParent.FindChild("ItemLocked");
            if (itemLockedTransform == null) { return new Vector2(0, 0); }
            return GetItemLockedClipSize(itemLockedTransform);
        }

        public static Vector2 GetItemLockedClipSize(Transform itemLocked)
        {
            var meshFilter = (MeshFilter)itemLocked.GetComponent(typeof(MeshFilter));
            if (meshFilter != null && meshFilter.sharedMesh != null)
            {
                var size = meshFilter.sharedMesh.bounds.size;
                var parent = itemLocked.parent;
                
                // Only the parent's x and y local scale are applied. For bounds of 2x1 and a
                // parent scale of 3, the result is 6x3. Returning the Vector3 as a Vector2 drops
                // z.
                var scaleX = parent.localScale.x;
                var scaleY = parent.localScale.y;

                size.x = size.x * scaleX;
                size.y = size.y * scaleY;

                return size;
            }
            return new Vector2(0, 0);
        }
    }
}
