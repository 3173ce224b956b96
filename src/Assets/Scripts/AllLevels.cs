/*
 * Holds level text assets assigned in the Inspector: one intro level and four per-location arrays,
 * reached by number through the indexer.
 */
using UnityEngine;

public class AllLevels : MonoBehaviour
{
    /// <summary>
    /// Index 0 to 3 returns location1 to location4 in order; any other index, including a negative
    /// one, returns null.
    /// </summary>
    public TextAsset[] this[int index]
    {
        get
        {
            if (_this == null) _this = this;
            TextAsset[] values = null;
            switch (index)
            {
                case 0:
                    values = location1;
                    break;
                case 1:
                    values = location2;
                    break;
                case 2:
                    values = location3;
                    break;
                case 3:
                    values = location4;
                    break;
            }
            return values;
        }
    }
    public TextAsset introLevel;

    public TextAsset[] location1;
    public TextAsset[] location2;
    public TextAsset[] location3;
    public TextAsset[] location4;

    private static AllLevels _this = null;
}
