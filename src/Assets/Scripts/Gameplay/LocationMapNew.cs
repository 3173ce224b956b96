/*
 * Slides the map strip along x and shows only the map tiles and decorations near world x = 0,
 * loading each tile's texture the first time it comes near. Scroll works through the Awake-cached
 * transform, and OnDestroy clears the textures it loaded.
 */
using UnityEngine;

public class LocationMapNew : MonoBehaviour {
	public Material[] mapMaterials;

	public Transform[] mapTransforms;

	public Transform[] decorTransforms;

	private Transform _transform;

	public void Awake() {
		_transform = transform;
	}

	public void Scroll(float position) {
		_transform.position = Vector3.right*position;
		for (int i = 0; i < mapMaterials.Length; i++) {
			// mapMaterials[i] pairs with mapTransforms[i] by index, so mapTransforms needs at
			// least as many entries. Index 7 loads "maps/map_07", and only when the material has
			// no texture yet.
			if (Mathf.Abs(mapTransforms[i].position.x) < 15) {
				if (mapMaterials[i].mainTexture == null) {
					mapMaterials[i].mainTexture = Resources.Load<Texture>("maps/map_" + i.ToString("00"));
				}

				mapTransforms[i].gameObject.SetActive(true);
			}
			else {
				mapTransforms[i].gameObject.SetActive(false);
			}
		}

		for (int i = 0; i < decorTransforms.Length; i++) {
			// Decorations use a narrower window (11) than map tiles (15).
			if (Mathf.Abs(decorTransforms[i].position.x) < 11) {
				decorTransforms[i].gameObject.SetActive(true);
			}
			else {
				decorTransforms[i].gameObject.SetActive(false);
			}
		}
	}

	public void OnDestroy() {
		// Clearing mainTexture makes the next Scroll reload each texture from Resources.
		for (int i = 0; i < mapMaterials.Length; i++) {
			mapMaterials[i].mainTexture = null;
		}
	}
}
