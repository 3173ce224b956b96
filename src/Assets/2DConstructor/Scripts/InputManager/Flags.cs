/*
 * Keeps four 30-slot arrays of flag objects, one per location, reached through one flat index from
 * 0 to 119. ShowFlag hides every direct child, then turns on the first flag after the given index
 * whose level has no points and was never played. It also loads that flag's icon into the shared
 * material. Awake registers the component with the locations container, and OnDestroy releases the
 * loaded texture.
 */
using UnityEngine;

public class Flags : MonoBehaviour {
    public Material iconMaterial;
    public GameObject[] location1 = new GameObject[30];
    public GameObject[] location2 = new GameObject[30];
    public GameObject[] location3 = new GameObject[30];
    public GameObject[] location4 = new GameObject[30];

    /// <summary>
    /// Splits the flat index into location and level, so index 65 gives location3[5]; indexes from
    /// 120 up return null.
    /// </summary>
    public GameObject this[int index]{
        get{
            int id = index / 30;
            int lev = index % 30;
            switch (id) {
                case 0:
                    return location1[lev];
                case 1:
                    return location2[lev];
                case 2:
                    return location3[lev];
                case 3:
                    return location4[lev];
                default:
                    return null;
            }
        }
    }

    public void ShowFlag(int loc_lev) {
        foreach(Transform t in transform) {
            t.gameObject.SetActive(false);
        }

        // The search starts one past loc_lev, so the given level itself never gets a flag.
        for (int i = loc_lev + 1; i < 120; ++i) {
            if (this[i] != null && APvDZ_Progress.GetLevelPoints(i / 30, i % 30) <= 0 && !APvDZ_Progress.WasPlayed(i / 30, i % 30)) {
                this[i].SetActive(true);
                // Drops the previous icon and unloads unused assets before loading the next one.
                if (iconMaterial.mainTexture != null) {
                    iconMaterial.mainTexture = null;
                    Resources.UnloadUnusedAssets();
                }
                // The icon name is picked by the flag's position among its siblings, used as an
                // index into Briefing.TEXTURE_NAMES.
                iconMaterial.mainTexture = Resources.Load("novelty_on_map/icons/" + Briefing.TEXTURE_NAMES[this[i].transform.GetSiblingIndex()], typeof(Texture)) as Texture;
                break;
            }
        }
    }
    public void Awake() {
        ((InterfaceAPvDZ)InputManager.Interface).locationsContainer.flags = this;
    }

    public void OnDestroy() {
        if (iconMaterial.mainTexture != null) {
            iconMaterial.mainTexture = null;
            Resources.UnloadUnusedAssets();
        }
    }
}
