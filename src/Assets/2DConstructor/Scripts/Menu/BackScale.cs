/*
 * Scales the background by the cell size divided by 0.8, then starts loading the "02_game" scene
 * additively.
 */
using UnityEngine;

public class BackScale : MonoBehaviour {

    public void Awake() {
        transform.localScale = new Vector3(CONST.CELL_SIZE.x / 0.8f, CONST.CELL_SIZE.y / 0.8f, 1);
        Resources.UnloadUnusedAssets();
    }

    public void Start() {
        Application.LoadLevelAdditiveAsync("02_game");
    }
}
