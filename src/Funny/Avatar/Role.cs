using UnityEngine;

namespace Funny.Avatar
{
    /// <summary>
    /// A role model: the points that effects hang on and the frame numbers of its actions.
    /// </summary>
    public class Role : MonoBehaviour
    {
        public Transform headNub;
        public Transform beaten;
        public Transform shadow;

        public int attackFrame;
        public int attack1Frame;
        public int auxiliary1Frame;
        public int auxiliary2Frame;
        public int magic1Frame;
        public int magic2Frame;
        public int magic3Frame;
        public int magic4Frame;
        public int physics1Frame;
        public int physics2Frame;
        public int physics3Frame;
        public int physics4Frame;
        public int physics5Frame;
        public int physics6Frame;
        public int physics7Frame;
        public int physics8Frame;
        public int physics9Frame;
        public int conjuration1Frame;
        public int useItemFrame;
    }
}
