/*
 * Keeps a map backdrop aligned with the interface's locations container and shows only the tiles
 * near the camera. Awake snaps to the container by parenting, zeroing the local position and
 * scale, then unparenting, which keeps the world pose. Each LateUpdate copies the container's
 * position and active state, shows only tiles and decor within 9 units of the camera on x, and
 * loads a tile's texture the first time it is needed; OnDestroy clears those textures.
 */
using UnityEngine;

public class LocationMap : MonoBehaviour {
	private Transform	_followT;
	private GameObject	_followG;

	public GameObject		_toHide;

	public Material[]		mapMaterials;
	public Transform[]		mapTransforms;
	public Transform[]		decorTransforms;

	public void Awake() {
		_followT = ((InterfaceAPvDZ)InputManager.Interface).locationsContainer.transform;
		_followG = _followT.gameObject;
		transform.parent = _followT;
		transform.localPosition = Vector3.zero;
		transform.localScale = Vector3.one;
		transform.parent = null;
	}

	public void LateUpdate() {
		transform.position = _followT.position;
		_toHide.SetActive(_followG.activeInHierarchy);

		Vector3 pos = Camera.main.transform.position;

		for (int i = 0; i < mapMaterials.Length; i++) {
			// mapTransforms[i] pairs with mapMaterials[i], so it needs at least as many entries;
			// tile 3 loads maps/map_03.
			if (Mathf.Abs((mapTransforms[i].position - pos).x) < 9f) {
				if (mapMaterials[i].mainTexture == null) {
					mapMaterials[i].mainTexture = Resources.Load<Texture>("maps/map_"+i.ToString("00"));
				}
				mapTransforms[i].gameObject.SetActive(true);
			}
			else {
				mapTransforms[i].gameObject.SetActive(false);
			}
		}

		for (int i = 0; i < decorTransforms.Length; i++) {
			if (Mathf.Abs((decorTransforms[i].position - pos).x) < 9f) {
				decorTransforms[i].gameObject.SetActive(true);
			}
			else {
				decorTransforms[i].gameObject.SetActive(false);
			}
		}
	}

	public void OnDestroy() {
		for (int i = 0; i < mapMaterials.Length; i++) {
			mapMaterials[i].mainTexture = null;
		}
	}
}
