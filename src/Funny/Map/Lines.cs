/*
 * Indexes lines by x so a lookup only returns nearby candidates. Each line is stored in every
 * bucket its x range touches, and each bucket is 1/_scale = 2 units wide. getLines returns the
 * bucket list for an x and reuses it while queries stay in the same bucket. minX and maxX track
 * the overall extent.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;

namespace Funny.Map
{
    public class Lines
    {
        //######################################为了加速
        private int _lastBucket;
        private List<Line> _lines;
        private Dictionary<int, List<Line>> _dict = new Dictionary<int, List<Line>>();
        private float _scale = 0.5f;

        public Lines()
        {
            // These are sentinels, so the first AddLine replaces both bounds.
            minX = 100000.0f;
            maxX = -100000.0f;
        }

        public float minX { get; private set; }
        public float maxX { get; private set; }

        public void AddLine(Line line)
        {
            minX = Mathf.Min(minX, line.minX);
            maxX = Mathf.Max(maxX, line.maxX);

            // For a line with minX 3.1 and maxX 6, the buckets run from floor(1.55) = 1 to
            // floor(3) = 3. The line is added to buckets 1, 2 and 3.
            int minBucket = Mathf.FloorToInt(line.minX * _scale);
            int maxBucket = Mathf.FloorToInt(line.maxX * _scale);
            for (int i = minBucket; i <= maxBucket; ++i)
            {
                if (!_dict.ContainsKey(i)) { _dict[i] = new List<Line>(); }
                _dict[i].Add(line);
            }
        }

        public void Print()
        {
            StringBuilder stringBuilder = new StringBuilder();
            foreach(KeyValuePair<int, List<Line>> item in _dict)
            {
                stringBuilder.Append("key: " + item.Key + "\n");
                for (int i = 0; i < item.Value.Count; ++i)
                {
                    stringBuilder.Append(item.Value[i].minX + "," +item.Value[i].maxX + "," + item.Value[i].minY + "," + item.Value[i].maxY + "\n");
                }
                stringBuilder.Append("=======\n");
            }
            Debug.Log(stringBuilder.ToString());
        }

        public List<Line> getLines(float x)
        {
            int bucket = Mathf.FloorToInt(x * _scale);
            // A null cached list forces a fresh lookup, so a missing bucket is looked up again on
            // every call. The returned list is the dictionary's own list, not a copy.
            if(_lastBucket != bucket || _lines == null)
            {
                _lastBucket = bucket;
                _lines = _dict.ContainsKey(bucket) ? _dict[bucket] : null;
            }
            return _lines;
        }
    }    
}
