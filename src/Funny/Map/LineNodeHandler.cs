/*
 * Edit-mode Unity component storing left and right edge-in-map flags.
 */
using UnityEngine;

namespace Funny.Map
{
    [ExecuteInEditMode]
    public class LineNodeHandler : MonoBehaviour
    {
        public bool isLeftEdgeInMap;
        public bool isRightEdgeInMap;
    }
}
