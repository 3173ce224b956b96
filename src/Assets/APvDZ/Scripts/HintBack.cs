/*
 * Grows a nine-slice hint background so it fits its text. The box always grows upward, and grows
 * leftward or rightward depending on isLeft; the text is then placed near that side. SetVisible
 * switches the background, text, arrow, hole and overlay renderers together.
 */
using UnityEngine;

public class HintBack : IF_Image3x3 {
	public IF_Text text;
	public IF_Image3x3Hole all;
	public IF_Image3x3 hole;
	public IF_Image1x1 arrow;
	public bool isLeft;
	
	public override void Init(Vector2 center, Vector2 size, int depth) {
		base.Init(center, size, depth);
		Vector2 textSize = text.GetSize();
		// diff is how much the text exceeds the current box. Width is compared with the vertex 0
		// to 11 span, and height with the vertex 1 to 8 span minus 0.3. For example, text 2.0 wide
		// over a 1.5 span gives diff.x 0.5.
		Vector2 diff = new Vector2(textSize.x - (_vertices[11].x - _vertices[0].x), textSize.y - (_vertices[1].y - _vertices[8].y - 0.3f));
		_vertices[0].y += diff.y;
		_vertices[1].y += diff.y;
		_vertices[2].y += diff.y;
		_vertices[3].y += diff.y;
		_vertices[4].y += diff.y;
		_vertices[5].y += diff.y;
		_vertices[6].y += diff.y;
		_vertices[7].y += diff.y;
		// Only one set of vertex columns moves in x: 0-3 and 8-11 when isLeft, otherwise 4-7 and
		// 12-15. The text is anchored 0.12 in from that side.
		if (isLeft) {
			_vertices[0].x -= diff.x;
			_vertices[1].x -= diff.x;
			_vertices[2].x -= diff.x;
			_vertices[3].x -= diff.x;
			_vertices[8].x -= diff.x;
			_vertices[9].x -= diff.x;
			_vertices[10].x -= diff.x;
			_vertices[11].x -= diff.x;
			text.transform.localPosition = new Vector3(-textSize.x * 0.5f + 0.12f, textSize.y * 0.5f - 0.24f, 0f);
		} else {
			_vertices[4].x += diff.x;
			_vertices[5].x += diff.x;
			_vertices[6].x += diff.x;
			_vertices[7].x += diff.x;
			_vertices[12].x += diff.x;
			_vertices[13].x += diff.x;
			_vertices[14].x += diff.x;
			_vertices[15].x += diff.x;
			text.transform.localPosition = new Vector3(textSize.x * 0.5f - 0.12f, textSize.y * 0.5f - 0.24f, 0f);
		}
		AssignMesh();
	}
	
	public void SetVisible(bool value) {
		renderer.enabled = arrow.renderer.enabled = hole.renderer.enabled = all.renderer.enabled = text.renderer.enabled = value;
	}
	
	public bool IsActive() {
		return renderer.enabled && gameObject.activeInHierarchy;
	}
}
