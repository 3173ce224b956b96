/*
 * Keeps a static registry of menus and switches between one full menu and one popup. Activate
 * hides what it replaces, shows every registered menu with the requested id, and reports old and
 * new ids to statistics. A newly shown popup grows its children from zero scale in Update. Menus
 * register and hide themselves in Awake and unregister on destroy. Init can build a textured
 * background quad, or a frame around a rectangular hole with a recessed back panel.
 */
using UnityEngine;
using System.Collections.Generic;

public class IF_Menu : MonoBehaviour {
	public static List<IF_Menu> all = new List<IF_Menu>();
	public IF_MENU_ID id = IF_MENU_ID.Null;
	/// <summary>
	/// Popup grow animation progress: 1 when shown, falling to 0 when settled.
	/// </summary>
	private float _isPopup;
	public Vector2 holeOffset = Vector2.zero;
	public Vector2 holeSize = Vector2.zero;
	public Material mat;
	public float backOffset;
	private MeshFilter _meshFilter;
	private Mesh _mesh;
	
	private static IF_Menu _active = null;
	public static IF_Menu active {
		get { return _active; }
	}
	private static IF_Menu _activePopup = null;
	public static IF_Menu activePopup {
		get { return _activePopup; }
	}
	
	public static void Add(IF_Menu menu) {all.Add(menu);}
	public static void Remove(IF_Menu menu) {all.Remove(menu);}
	
	public void Awake() {
		Add(this);
		gameObject.SetActive(false);
	}
	
	public void OnDestroy() {
		Remove(this);
	}
	
	/// <summary>
	/// The active and popup pointers are cleared only if at least one menu was active.
	/// </summary>
	public static void DeactivateAll() {
		foreach (IF_Menu menu in all) if (menu.gameObject.activeSelf) {
			menu.gameObject.SetActive(false);
			_active = null;
			_activePopup = null;
		}
	}
	
	public static void Activate(IF_MENU_ID menuID) {
		Activate(menuID, false);
	}
	
	public static void Activate(IF_MENU_ID menuID, bool popup) {
		// The previous ids are captured before any change, so statistics receive both the old and
		// the new state.
		IF_MENU_ID activeID = _active != null ? _active.id : IF_MENU_ID.Null;
		IF_MENU_ID activePopupID = _activePopup != null ? _activePopup.id : IF_MENU_ID.Null;
		if (menuID == IF_MENU_ID.MainMenu) FlurryBinding.LogEvent("Main_Menu");
		if (menuID == IF_MENU_ID.Null) return;
		InputManager.Reset(null);
		if (popup) {
			if (activePopup != null && activePopup.id != menuID) {
				activePopup.gameObject.SetActive(false);
			}
			// Asking again for the popup that is already shown does nothing. If several menus
			// share the id, all are shown and the last one found is recorded.
			foreach (IF_Menu menu in all) if (menu.id == menuID && _activePopup != menu) {
				menu.gameObject.SetActive(true);
				_activePopup = menu;
				// Popups sit at z -2, in front of full menus at z 0, and start with their children
				// at zero scale.
				menu.transform.localPosition = -2f * Vector3.forward;
				foreach (Transform child in menu.transform) child.localScale = Vector3.zero;
				menu._isPopup = 1f;
			}
		} else {
			if (active != null && active.id != menuID) {
				active.gameObject.SetActive(false);
			}
			// Opening a full menu always closes any popup.
			if (activePopup != null) {
				activePopup.gameObject.SetActive(false);
			}
			_activePopup = null;
			foreach (IF_Menu menu in all) if (menu.id == menuID && _active != menu) {
				menu.gameObject.SetActive(true);
				_active = menu;
				menu.transform.localPosition = Vector3.zero;
				menu._isPopup = 0f;
			}
		}
		if (menuID == IF_MENU_ID.WinPopup || menuID == IF_MENU_ID.WinCorrect || menuID == IF_MENU_ID.WinWrong) InterfaceLogicInGame.winCount = 0;
		ApplicationStatistics.OpenMenu(_active != null ? _active.id : IF_MENU_ID.Null, _activePopup != null ? _activePopup.id : IF_MENU_ID.Null, activeID, activePopupID);
	}
	
	public void Update() {
		if (_isPopup <= 0f) return;
		// The animation runs for 0.25 s. With t = 1 - _isPopup, the scale is (1-(1.3t-1)^2)/0.91:
		// 0 at t=0, peaking near 1.10 at t≈0.77, and exactly 1 at t=1, which gives a small
		// overshoot.
		_isPopup = Mathf.Max(0f, _isPopup - Time.deltaTime * 4f);
		float f = 1f - _isPopup;
		f = 1.3f * f - 1f;
		f = (1f - f * f) / 0.91f;
		foreach (Transform child in transform) child.localScale = Vector3.one * f;
	}
	
	public void SetColor(Color color) {
		// The colour is applied only to the plain four-vertex quad; the hole mesh is left
		// unchanged.
		if (holeSize == Vector2.zero) {
			_mesh.colors = new Color[] {color, color, color, color};
			_meshFilter.mesh = _mesh;
		}
	}
	
	public void Init(Vector2 size) {
		// Scales the serialized hole values in place, so every call scales them again. This
		// happens even when there is no material.
		holeSize *= IF_ElementSized.MAGIC_NUMBER;
		holeOffset *= IF_ElementSized.MAGIC_NUMBER;
		if (mat == null) return;
		_meshFilter = gameObject.AddComponent<MeshFilter>();
		MeshRenderer renderer = gameObject.AddComponent<MeshRenderer>();
		_mesh = new Mesh();
		// UV v runs from 0 to f so the texture keeps the panel's aspect ratio; for a 16x9 panel
		// the top edge samples v 0.5625.
		float f = size.y / size.x;
		if (holeSize == Vector2.zero) {
			_mesh.vertices = new Vector3[] {
				new Vector3(-size.x, size.y, 0f) * 0.5f,
				new Vector3(-size.x, -size.y, 0f) * 0.5f,
				new Vector3(size.x, -size.y, 0f) * 0.5f,
				new Vector3(size.x, size.y, 0f) * 0.5f
			};
			_mesh.uv = new Vector2[] {
				new Vector2(0f, f),
				new Vector2(0f, 0f),
				new Vector2(1f, 0f),
				new Vector2(1f, f)
			};
			_mesh.triangles = new int[] {0, 3, 2, 2, 1, 0};
		} else {
			// Vertices 0-3 are the outer corners and 4-7 the hole corners in the front plane.
			// Vertices 8-11 repeat the hole corners pushed to z backOffset.
			_mesh.vertices = new Vector3[] {
				new Vector3(-size.x, size.y, 0f) * 0.5f,
				new Vector3(-size.x, -size.y, 0f) * 0.5f,
				new Vector3(size.x, -size.y, 0f) * 0.5f,
				new Vector3(size.x, size.y, 0f) * 0.5f,

				new Vector3(-holeSize.x, holeSize.y, 0f) * 0.5f + new Vector3(holeOffset.x, holeOffset.y, 0f),
				new Vector3(-holeSize.x, -holeSize.y, 0f) * 0.5f + new Vector3(holeOffset.x, holeOffset.y, 0f),
				new Vector3(holeSize.x, -holeSize.y, 0f) * 0.5f + new Vector3(holeOffset.x, holeOffset.y, 0f),
				new Vector3(holeSize.x, holeSize.y, 0f) * 0.5f + new Vector3(holeOffset.x, holeOffset.y, 0f),

				new Vector3(-holeSize.x, holeSize.y, 0f) * 0.5f + new Vector3(holeOffset.x, holeOffset.y, backOffset),
				new Vector3(-holeSize.x, -holeSize.y, 0f) * 0.5f + new Vector3(holeOffset.x, holeOffset.y, backOffset),
				new Vector3(holeSize.x, -holeSize.y, 0f) * 0.5f + new Vector3(holeOffset.x, holeOffset.y, backOffset),
				new Vector3(holeSize.x, holeSize.y, 0f) * 0.5f + new Vector3(holeOffset.x, holeOffset.y, backOffset)
			};
			// Hole corners sample the same UV they would have on the plain panel. For example,
			// with size.x 10, holeSize.x 4 and holeOffset.x 1, the hole's left edge is at x -1,
			// giving u 0.4.
			_mesh.uv = new Vector2[] {
				new Vector2(0f, f),
				new Vector2(0f, 0f),
				new Vector2(1f, 0f),
				new Vector2(1f, f),

				new Vector2(0.5f * (1f - holeSize.x / size.x) + holeOffset.x / size.x, f * (0.5f * (1f + holeSize.y / size.y) + holeOffset.y / size.y)),
				new Vector2(0.5f * (1f - holeSize.x / size.x) + holeOffset.x / size.x, f * (0.5f * (1f - holeSize.y / size.y) + holeOffset.y / size.y)),
				new Vector2(0.5f * (1f + holeSize.x / size.x) + holeOffset.x / size.x, f * (0.5f * (1f - holeSize.y / size.y) + holeOffset.y / size.y)),
				new Vector2(0.5f * (1f + holeSize.x / size.x) + holeOffset.x / size.x, f * (0.5f * (1f + holeSize.y / size.y) + holeOffset.y / size.y)),

				new Vector2(0.5f * (1f - holeSize.x / size.x) + holeOffset.x / size.x, f * (0.5f * (1f + holeSize.y / size.y) + holeOffset.y / size.y)),
				new Vector2(0.5f * (1f - holeSize.x / size.x) + holeOffset.x / size.x, f * (0.5f * (1f - holeSize.y / size.y) + holeOffset.y / size.y)),
				new Vector2(0.5f * (1f + holeSize.x / size.x) + holeOffset.x / size.x, f * (0.5f * (1f - holeSize.y / size.y) + holeOffset.y / size.y)),
				new Vector2(0.5f * (1f + holeSize.x / size.x) + holeOffset.x / size.x, f * (0.5f * (1f + holeSize.y / size.y) + holeOffset.y / size.y))
			};
			// Four strips join each outer edge to its hole edge, leaving the hole open. The last
			// two triangles cover the recessed back panel.
			_mesh.triangles = new int[] {
				4, 0, 3, 3, 7, 4,
				7, 3, 2, 2, 6, 7,
				6, 2, 1, 1, 5, 6,
				5, 1, 0, 0, 4, 5,
				8, 11, 10, 10, 9, 8
			};
		}
		_mesh.RecalculateBounds();
		_meshFilter.mesh = _mesh;
		renderer.material = mat;
	}
}
