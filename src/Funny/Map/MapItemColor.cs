/*
 * Asset holding an index and a keyed set of four-colour entries. Each Color4 stores four colours
 * plus a count. Color4Dictionary gives MyDictionary<Color4> a concrete serializable type.
 */
using System;
using Funny.Utility;
using UnityEngine;

namespace Funny.Map
{
    public class MapItemColor : ScriptableObject
    {
        [SerializeField]
        public int index = 0;

        //元素颜色
        [SerializeField]
        public Color4Dictionary colors = new Color4Dictionary();
    }

    [Serializable]
    public class Color4Dictionary : MyDictionary<Color4>
    {
        public Color4Dictionary() : base() { }
    }

    [Serializable]
    public class Color4
    {
        [SerializeField]
        public Color color0;
        [SerializeField]
        public Color color1;
        [SerializeField]
        public Color color2;
        [SerializeField]
        public Color color3;

        [SerializeField]
        public int count;

        /// <summary>
        /// The count is not set here, so it stays 0.
        /// </summary>
        public Color4(Color color0, Color color1, Color color2, Color color3)
        {
            this.color0 = color0;
            this.color1 = color1;
            this.color2 = color2;
            this.color3 = color3;
        }
    }
}
