/*
 * Shows a briefing's first lecture. It fills the two level description labels, activates the
 * matching lecturer object and loads the lecture's desk icon into iconMaterial. The previous icon
 * is released, and unused assets are unloaded, before each load and on destroy.
 */
using UnityEngine;

public class BriefingCamera : MonoBehaviour {
	public GameObject[] lecturer;
	public Material iconMaterial;
	
	public void Setup(Briefing briefing) {
		foreach (GameObject obj in lecturer) obj.SetActive(false);
		
		InterfaceAPvDZ ui = (InterfaceAPvDZ)InputManager.Interface;
		if (briefing.lectures != null && briefing.lectures.Length > 0) {
			ui.levelDescription[0].SetText(briefing.lectures[0].caption);
			ui.levelDescription[1].SetText(briefing.lectures[0].text);
			// A negative lecturer value leaves every lecturer hidden.
			if ((int)briefing.lecturer >= 0) lecturer[(int)briefing.lecturer].SetActive(true);
			ReleaseIcon();
			iconMaterial.mainTexture = Resources.Load("novelty_on_map/icons/" + Briefing.TEXTURE_NAMES[(int)briefing.lectures[0].deskObject], typeof(Texture)) as Texture;
		}
		else {
			ui.levelDescription[0].SetText("NO CAPTION");
			ui.levelDescription[1].SetText("NO DESCRIPTION");
		}
	}
	
	public void OnDestroy() {
		ReleaseIcon();
	}
	
	void ReleaseIcon() {
		if (iconMaterial.mainTexture != null) {
			iconMaterial.mainTexture = null;
			Resources.UnloadUnusedAssets();
		}
	}
}
