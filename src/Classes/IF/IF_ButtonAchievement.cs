/*
 * A collapsible achievement row. Init loads the icon, caption, description and progress for index
 * and starts collapsed at smallSize with inactiveRect as UV. Click toggles between that and full
 * size, resizing the mesh, swapping UVs and showing or hiding the description and share buttons.
 * OnEnable refreshes progress and text whenever the row becomes active.
 */
using UnityEngine;

public class IF_ButtonAchievement:IF_ButtonColor3x3 {
	
	public Rect				inactiveRect;
	public IF_Circle		progress;
	public IF_ImageMulti1x1	icon;
	public IF_Text			caption;
	public IF_Text			description;
	public IF_ButtonColor1x1	fButton;
	public IF_ButtonColor1x1	tButton;
	public IF_ImageMulti1x1	fCheck;
	public IF_ImageMulti1x1	tCheck;
	public IF_ImageMulti1x1	arrow;
	
	/// <summary>
	/// The value is 1 while expanded and 0 while collapsed, the opposite of _isSmall. The container
	/// reads it for row spacing and open state.
	/// </summary>
	public float			isSmall;
	public float			smallSize = 84;
	
	/// <summary>
	/// Must be set before Init. While it is -1, OnEnable does nothing.
	/// </summary>
	public int				index = -1;
	private bool				_isSmall = true;
	
	#region IF_ButtonColor3x3 implementation
	public override void Init (Vector2 center, Vector2 size, int depth) {
		base.Init (center, size, depth);
		// Scales in place, so each Init call multiplies smallSize again.
		smallSize *= IF_ElementSized.MAGIC_NUMBER;
		description.renderer.enabled = false;
		// Without social_link the share buttons are destroyed. Every later use of them checks
		// social_link first.
		if (APvDZ_Platform.social_link != null) {
			fButton.SetDisable (true);
			fButton.value = index;
			fButton.renderer.enabled = false;
			fCheck.renderer.enabled = false;
		
			tButton.SetDisable (true);
			tButton.value = index;
			tButton.renderer.enabled = false;
			tCheck.renderer.enabled = false;
		} else {
			Destroy (fButton.gameObject);
			Destroy (tButton.gameObject);
		}
		SetSize (smallSize);
		
		icon.SetIndex (AchievementDesc.list[index].iconIndex);
		string[] lines = AchievementDesc.list[index].description[(int)Localization_APvDZ.language].Split ('\n');
		caption.SetText (lines[0]);
		SetColor (colorDisabled);
		
		// Progress is a percentage. For example, 75 becomes a fill of 0.75 and keeps the icon
		// grey.
		float p = 0.01f*APvDZ_Progress.GetAchievementProgress (index);
		progress.SetFill (p);
		if (p < 1) icon.SetColor (new Color (0.6f, 0.592f, 0.608f));
		if (p >= 1 && lines.Length > 3) {
			description.SetText (lines[3]+"\n"+lines[4]);
		} else {
			description.SetText (lines[1]+"\n"+lines[2]);
		}
		
		SetRectUV (inactiveRect);
	}
	/// <summary>
	/// Sets the UVs of the four corner parts (0, 4, 8, 12) to matching corners of rect, each sized
	/// by the fraction outside the central band. With center.x 0.5 and centerSize.x 0.2, both side
	/// widths are 0.4 of rect.width, and the right ones are anchored at xMax.
	/// </summary>
	private void SetRectUV (Rect rect) {
		Rect r = rect;
		
		r.width *= center.x - centerSize.x*0.5f;
		r.height *= center.y - centerSize.y*0.5f;
		Set1x1MeshPartUV (r, 0);
		
		r = rect;
		r.width *= 1 - (center.x + centerSize.x*0.5f);
		r.x = rect.xMax - r.width;
		r.height *= center.y - centerSize.y*0.5f;
		Set1x1MeshPartUV (r, 4);
		
		r = rect;
		r.width *= center.x - centerSize.x*0.5f;
		r.height *= 1 - (center.y + centerSize.y*0.5f);
		r.y = rect.yMax - r.height;
		Set1x1MeshPartUV (r, 8);
		
		r = rect;
		r.width *= 1 - (center.x + centerSize.x*0.5f);
		r.x = rect.xMax - r.width;
		r.height *= 1 - (center.y + centerSize.y*0.5f);
		r.y = rect.yMax - r.height;
		Set1x1MeshPartUV (r, 12);
		
		AssignMesh ();
	}
	/// <summary>
	/// Buttons appear only when expanded, complete at 100 and social_link is set. An already-posted
	/// network shows a check with its button disabled. Otherwise the button is disabled only while
	/// that network's posting flag is set.
	/// </summary>
	public void SetupIcons () {
		if (!_isSmall && APvDZ_Progress.GetAchievementProgress (index) >= 100 && APvDZ_Platform.social_link != null) {
			fButton.renderer.enabled = true;
			if (APvDZ_Progress.WasPostedFacebook ((ACHIEVEMENT)index)) {
				fButton.SetDisable (true);
				fCheck.renderer.enabled = true;
			} else {
				fButton.SetDisable (InterfaceLogicMainMenu.fPosting);
			}
			tButton.renderer.enabled = true;
			if (APvDZ_Progress.WasPostedTwitter ((ACHIEVEMENT)index)) {
				tButton.SetDisable (true);
				tCheck.renderer.enabled = true;
			} else {
				tButton.SetDisable (InterfaceLogicMainMenu.tPosting);
			}
		}
	}
	
	/// <summary>
	/// Unlike Init, this also turns the icon white once complete, so state changed while hidden is
	/// shown again.
	/// </summary>
	public void OnEnable () {
		if (index < 0) {
			return;
		}
		
		float p = 0.01f*APvDZ_Progress.GetAchievementProgress (index);
		progress.SetFill (p);
		if (p < 1) icon.SetColor (new Color (0.6f, 0.592f, 0.608f));
		else icon.SetColor (Color.white);
		
		string[] lines = AchievementDesc.list[index].description[(int)Localization_APvDZ.language].Split ('\n');
		if (p >= 1 && lines.Length > 3) {
			description.SetText (lines[3]+"\n"+lines[4]);
		} else {
			description.SetText (lines[1]+"\n"+lines[2]);
		}
		
		SetupIcons ();
	}
	
	/// <summary>
	/// Moves vertices 8–15 by sy - value so that vertex 1 ends up exactly value above vertex 8. For
	/// example, sy 2 and value 0.84 move them up by 1.16.
	/// </summary>
	private void SetSize (float value) {
		float sy = _vertices[1].y - _vertices[8].y;
		
		_vertices[8].y += sy - value;
		_vertices[9].y += sy - value;
		_vertices[10].y += sy - value;
		_vertices[11].y += sy - value;
		_vertices[12].y += sy - value;
		_vertices[13].y += sy - value;
		_vertices[14].y += sy - value;
		_vertices[15].y += sy - value;
		
		AssignMesh ();
	}
	
	/// <summary>
	/// base.Click runs after the size, UV and visibility are switched.
	/// </summary>
	public override void Click () {
		if (_isSmall) {
			_isSmall = false;
			description.renderer.enabled = true;
			SetupIcons ();
			arrow.SetIndex (1);
			SetSize (size.y);
			isSmall = 1;
			SetRectUV (rect);
		} else {
			_isSmall = true;
			description.renderer.enabled = false;
			if (APvDZ_Platform.social_link != null) {
				fButton.SetDisable (true);
				fButton.renderer.enabled = false;
				fCheck.renderer.enabled = false;
				
				tButton.SetDisable (true);
				tButton.renderer.enabled = false;
				tCheck.renderer.enabled = false;
			}
			arrow.SetIndex (0);
			SetSize (smallSize);
			isSmall = 0;
			SetRectUV (inactiveRect);
		}
		base.Click ();
	}
	
	public override bool HitTest (Vector2 position) {
		Vector2 d = new Vector2 (transform.position.x + _center.x,
							transform.position.y - _center.y) - position;
		// When collapsed, the top limit drops by size.y - smallSize, so only the visible strip is
		// hit.
		return d.x < size.x*0.5f && d.x > -size.x*0.5f && d.y < size.y*0.5f - (_isSmall ? size.y-smallSize : 0) && d.y > -size.y*0.5f;
	}
	
	/// <summary>
	/// Returns the first child, in transform order, whose Press accepts the position. The container
	/// calls this before treating the press as a row drag or tap.
	/// </summary>
	public InputElementBase PressIn (Vector2 position) {
		foreach (Transform c in transform) {
			InputElementBase element = c.GetComponent<InputElementBase> ();
			if (element != null) {
				element = element.Press (position);
				if (element != null) {
					return element;
				}
			}
		}
		return null;
	}
	
	#endregion
}
