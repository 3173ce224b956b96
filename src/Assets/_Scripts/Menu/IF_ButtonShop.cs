/*
 * Drives one shop entry chosen by index. Init fills price and texts from ShopDesc.list, sets lock,
 * sold-out and arrow images from Upgrade and progress data, then collapses the mesh to smallSize.
 * OnEnableM repeats the state refresh and resets the open state. Click toggles between collapsed
 * and expanded through SetSize and SetRectUV, and the public isSmall value lets the owning
 * container lay out the list. HitTest, Press and PressIn decide which touches reach the entry or
 * its child controls.
 */
using System;
using UnityEngine;

 [AddComponentMenu("Interface/Button3x3/ShopButton")]
 public class IF_ButtonShop : IF_ButtonColor3x3
 {
	 /// <summary>
	 /// Collapsed look; the expanded look uses the inherited rect, and OnEnableM switches locked or
	 /// sold-out entries to disabledRect.
	 /// </summary>
	 public Rect inactiveRect;
	 public Rect disabledRect;
	 public IF_ImageMulti1x1 icon;
	 public IF_ImageMulti1x1[] icons;

	 public IF_Text caption;
	 public IF_Text description;
	 public IF_Text descriptionFull;
	 public IF_Text price;
	 public IF_ImageMulti1x1 arrow;
	 public IF_ImageMulti1x1 locked;
	 public IF_ButtonColor3x1 button;
	 public IF_Text buttonText;
	 public IF_ImageMulti1x1 soldOut;
	 /// <summary>
	 /// 1 while expanded and 0 while collapsed; the container multiplies it by the extra height
	 /// when it stacks entries.
	 /// </summary>
	 public float isSmall = 0.0f;
	
	 public float smallSize = 94.0f;
	 /// <summary>
	 /// 0..6 are upgrades, 7..13 are gated by specs, and 26 and 27 are special; 14..25 and 28
	 /// upward never expand.
	 /// </summary>
	 public int index = -1;
	 private bool _isSmall = true;

	 /// <summary>
	 /// Maps button index 0..6 to the UPGRADE_ENTITY queried for it, holding each of 0..6 once.
	 /// </summary>
	 public static int[] ue_list = new int[] { 0, 1, 5, 3, 4, 2, 6 };

 	 public override void  Init(Vector2 center, Vector2 size, int depth)
 	 {
		// Upgrade entries own two ShopDesc rows each: index*2 while the value is 0 or below, and
		// index*2+1 once it is above 0; e.g. index 3 reads row 6, or row 7 once its value is above
		// 0.
		if (index < 7)
		{
			int n = index*2;
			int l = ue_list[index];			
			int v = Upgrade.GetValue((UPGRADE_ENTITY)l);
			if (v >= 0)
			{
				if (icon != null)
					icon.SetIndex(v);
				if (icons != null)
				{
					icons[0].SetIndex(v);
					icons[2].SetIndex(v);
				}
			}
			else
			{
				if (icon != null)
					icon.SetIndex(0);
				if (icons != null)
				{
					icons[0].SetIndex(0);
					icons[2].SetIndex(0);
				}
			}
			if (v > 0)
			{
				n += 1;
				// A value above 1 shows the sold-out image, which makes Press refuse the entry.
				if (v > 1)
				{
					soldOut.index = 1;
					arrow.index = 2;
				}
			}
			else if(v < 0)
			{
				locked.index = 0;
				arrow.index = 2;
			}
			price.text = ShopDesc.list[n].price;
			// Part 0 is the caption, part 1 the short text, and parts 2 onward are rejoined as the
			// full text, so at least three parts are needed.
			string[] d = ShopDesc.list[n].description[(int)Localization_APvDZ.language].Split(new char[] { '\n' });
			caption.text = d[0];
			description.text = d[1];
			string t = d[2];
			for (int i = 3; i < d.Length; ++i)
			{
				t += "\n" + d[i];
			}
			descriptionFull.text = t;
			// Height drops 32 for each text part short of six: a four-part text removes 64, and a
			// seven-part one adds 32.
			this.size.y -= 32 * (4 - d.Length + 2);
			stretchSize.y -= 32 * (4 - d.Length + 2);
		}
		else if (index < 26)
		{
			// Rows 0..13 belong to the upgrade entries, so index 7 reads row 14.
			price.text = ShopDesc.list[index + 7].price;
			string[] d = ShopDesc.list[index + 7].description[(int)Localization_APvDZ.language].Split(new char[] { '\n' });
			caption.text = d[0];
			description.text = d[1];
			if (descriptionFull != null)
			{
				string t = d[2];
				for (int i = 3; i < d.Length; ++i)
				{
					t += "\n" + d[i];
				}
				descriptionFull.text = t;
			}
			this.size.y -= 32 * (4 - d.Length + 2);
			stretchSize.y -= 32 * (4 - d.Length + 2);
			if (index < 13)
			{
				// Index 7 and 8 check spec 2, 9 and 10 check spec 1, and 11 and 12 check spec 0;
				// frame 0 of locked makes Press refuse the entry.
				locked.SetIndex((Upgrade.GetSpec(2 - (index - 7) / 2) >= 0) ? 1 : 0);
			}
			else if (index == 13)
			{
				locked.SetIndex((Upgrade.GetSpec(0) >= 0 && Upgrade.GetSpec(1) >= 0 && Upgrade.GetSpec(2) >= 0) ? 1 : 0);
			}
		}
		else if (index >= 28)
		{
			price.text = ShopDesc.list[index].price;
			string[] d = ShopDesc.list[index].description[(int)Localization_APvDZ.language].Split(new char[] { '\n' });
			caption.text = d[0];
			description.text = d[1];
			if (descriptionFull != null)
			{
				string t = d[2];
				for (int i = 3; i < d.Length; ++i)
				{
					t += "\n" + d[i];
				}
				descriptionFull.text = t;
			}
			this.size.y -= 32 * (4 - d.Length + 2);
			stretchSize.y -= 32 * (4 - d.Length + 2);
		}
		else
		{
			price.text = ShopDesc.list[index].price;
			string[] d = ShopDesc.list[index].description[(int)Localization_APvDZ.language].Split(new char[] { '\n' });
			caption.text = d[0];
			description.text = d[1];
			if (descriptionFull != null)
			{
				string t = d[2];
				for (int i = 3; i < d.Length; ++i)
				{
					t += "\n" + d[i];
				}
				descriptionFull.text = t;
			}
			this.size.y -= 32 * (4 - d.Length + 2);
			stretchSize.y -= 32 * (4 - d.Length + 2);
			if (index == 26)
			{
				// Index 26 stays locked until GetLevelPoints(0, 2) is positive, and shows sold out
				// once all seven upgrade values reach 2.
				if (APvDZ_Progress.GetLevelPoints(0, 2) <= 0)
				{
					locked.SetIndex(0);
				}
				else
				{
					locked.SetIndex(1);
					bool upgradeLeft = false;
					for (int i = 0; i < 7; ++i)
					{
						if (Upgrade.GetValue((UPGRADE_ENTITY)i) < 2)
						{
							upgradeLeft = true;
							break;
						}
					}
					if (!upgradeLeft)
					{
						soldOut.index = 1;
						arrow.index = 2;
					}
				}
			}
		}

 		base.Init(center, size, depth);

		smallSize *= IF_ElementSized.MAGIC_NUMBER;
		if (descriptionFull != null)
			descriptionFull.renderer.enabled = false;
		SetSize(smallSize);
		// Only expandable entries (0..13, 26, 27) hide the action button until Click opens them.
		if (index < 14 || index > 25)
		{
			if (index < 28)
			{
				button.SetDisable(true);
				buttonText.renderer.enabled = false;
			}
		}

		SetRectUV(inactiveRect);
 	 }

	/// <summary>
	/// Cuts rect into four corner pieces sized by the fractions outside the centre band given by
	/// center and centerSize; e.g. center.x 0.5 and centerSize.x 0.2 give each side 0.4 of the
	/// width, with the right piece ending at xMax. The pieces go to the quads at 0, 4, 8 and 12.
	/// </summary>
	private void SetRectUV(Rect rect)
	{
		Rect xMinYMin = rect;
		xMinYMin.width *= center.x - centerSize.x * 0.5f;
		xMinYMin.height *= center.y - centerSize.y * 0.5f;

		Set1x1MeshPartUV(xMinYMin, 0);

		Rect xMaxYMin = rect;
		xMaxYMin.width *= 1 - (center.x + centerSize.x * 0.5f);
		xMaxYMin.x = rect.xMax - xMaxYMin.width;
		xMaxYMin.height *= center.y - centerSize.y * 0.5f;
		Set1x1MeshPartUV(xMaxYMin, 4);

		Rect xMinYMax = rect;
		xMinYMax.width *= center.x - centerSize.x * 0.5f;
		xMinYMax.height *= 1 - (center.y + centerSize.y * 0.5f);
		xMinYMax.y = rect.yMax - xMinYMax.height;
		Set1x1MeshPartUV(xMinYMax, 8);

		Rect xMaxYMax = rect;
		xMaxYMax.width *= 1 - (center.x + centerSize.x * 0.5f);
		xMaxYMax.x = rect.xMax - xMaxYMax.width;
		xMaxYMax.height *= 1 - (center.y + centerSize.y * 0.5f);
		xMaxYMax.y = rect.yMax - xMaxYMax.height;
		Set1x1MeshPartUV(xMaxYMax, 12);

		AssignMesh();
	}

	 public void OnEnableM()
	 {
		 // Does nothing while smallSize exceeds 1, as with its default of 94 before Init scales
		 // it.
		 if(smallSize > 1.0f)
		 {
			 return;
		 }
		 // While specHint[4] is shown, the first entry is forced open; otherwise an open entry is
		 // collapsed.
		 if (index == 0 && InputManager.Interface.specHint[4].renderer.enabled)
		 {
			 if(_isSmall)
				Click();
		 }
		 else if (!_isSmall)
		 {
			 Click();
		 }
		 SetRectUV(inactiveRect);
		 if (index < 7)
		 {
			 int n = index*2;
			 int l = ue_list[index];
			 // Resets the images first, since this runs repeatedly and the checks below only set
			 // the exceptions.
			 soldOut.SetIndex(0);
			 arrow.SetIndex(0);
			 locked.SetIndex(1);
			 int v = Upgrade.GetValue((UPGRADE_ENTITY)l);
			 if (v >= 0)
			 {
				 if (icon != null)
					 icon.SetIndex(v);
				 if (icons != null)
				 {
					 icons[0].SetIndex(v);
					 icons[2].SetIndex(v);
				 }
			 }
			 else
			 {
				 if (icon != null)
					 icon.SetIndex(0);
				 if (icons != null)
				 {
					 icons[0].SetIndex(0);
					 icons[2].SetIndex(0);
				 }
			 }
			 if (v > 0)
			 {
				 n += 1;
				 if (v > 1)
				 {
					 soldOut.SetIndex(1);
					 arrow.SetIndex(2);
					SetRectUV(disabledRect);
				 }
			 }
			 else if(v < 0)
			 {
				 locked.SetIndex(0);
				 arrow.SetIndex(2);
				 SetRectUV(disabledRect);
			 }
			 price.SetText(ShopDesc.list[n].price);
			 string[] d = ShopDesc.list[n].description[(int)Localization_APvDZ.language].Split(new char[] { '\n' });
			caption.SetText(d[0]);
			description.SetText(d[1]);
			string t = d[2];
			for (int i = 3; i < d.Length; ++i)
			{
				t += "\n" + d[i];
			}
			if (descriptionFull != null)
			{
				descriptionFull.SetText(t);
			}
		 }
		 else if (index < 13)
		 {
			 if (Upgrade.GetSpec(2 - (index - 7) / 2) < 0)
			 {
				 locked.SetIndex(0);
				SetRectUV(disabledRect);
				 arrow.SetIndex(2);
			 }
			 else
			 {
				 locked.SetIndex(1);
				 arrow.SetIndex(0);
			 }
		 }
		 else if (index == 13)
		 {
			 if (Upgrade.GetSpec(0) < 0 || Upgrade.GetSpec(1) < 0 || Upgrade.GetSpec(2) < 0)
			 {
				 locked.SetIndex(0);
				SetRectUV(disabledRect);
				 arrow.SetIndex(2);
			 }
			 else
			 {
				 locked.SetIndex(1);
				 arrow.SetIndex(0);
			 }
		 }
		 else if (index == 26)
		 {
			 if (APvDZ_Progress.GetLevelPoints(0, 2) <= 0)
			 {
				locked.SetIndex(0);
				SetRectUV(disabledRect);
				arrow.SetIndex(2);
			 }
			else
			{
				locked.SetIndex(1);
				bool upgradeLeft = false;
				for (int i = 0; i < 7; ++i)
				{
					if (Upgrade.GetValue((UPGRADE_ENTITY)i) < 2)
					{
						upgradeLeft = true;
						break;
					}
				}
				if (!upgradeLeft)
				{
					soldOut.SetIndex(1);
					arrow.SetIndex(2);
					SetRectUV(disabledRect);
				}
				else
				{
					soldOut.SetIndex(0);
					arrow.SetIndex(0);
				}
			 }
		 }
		 else if (index == 27)
		 {
			 if (Upgrade.IsAddDamage())
			 {
				 soldOut.SetIndex(1);
				 arrow.SetIndex(2);
				 SetRectUV(disabledRect);
			 }
			 else
			 {
				 soldOut.SetIndex(0);
				 arrow.SetIndex(0);
			 }
		 }
		 else if (index > 13 && index <= 18)
		 {
			 price.SetText(ShopDesc.list[index + 7].price);
		 }
	 }

 	 private void SetSize(float value)
 	 {
		 // Adding dif - value to vertices 8..15 leaves vertex 8 exactly value below vertex 1; e.g.
		 // with v1.y 0, v8.y -2 and value 0.94, each vertex moves up by 1.06.
		 float dif = (_vertices[1].y - _vertices[8].y);
 	 	_vertices[8].y += dif - value;
 	 	_vertices[9].y += dif - value;
 	 	_vertices[10].y += dif - value;
 	 	_vertices[11].y += dif - value;
 	 	_vertices[12].y += dif - value;
 	 	_vertices[13].y += dif - value;
 	 	_vertices[14].y += dif - value;
 	 	_vertices[15].y += dif - value;
 	 	AssignMesh();
 	 }

 	 public override void  Click()
 	 {
		 if (index > 13 && index < 26 || index >= 28)
		 {
			 return;
		 }
 	 	if(_isSmall)
 	 	{
 	 		_isSmall = false;
			button.SetDisable(false);
			buttonText.renderer.enabled = true;
			if (descriptionFull != null)
				descriptionFull.renderer.enabled = true;
			arrow.SetIndex(1);
			SetSize(size.y);
			isSmall = 1.0f;
		SetRectUV(rect);
 	 	}
 	 	else
 	 	{
 	 		_isSmall = true;
			button.SetDisable(true);
			buttonText.renderer.enabled = false;
 	 		if (descriptionFull != null)
 	 		    descriptionFull.renderer.enabled = false;
			arrow.SetIndex(0);
			SetSize(smallSize);
			isSmall = 0.0f;
		SetRectUV(inactiveRect);
 	 	}

 	 	base.Click();
 	 }

 	 public override bool HitTest(Vector2 position)
 	 {
 	 	Vector2 delta = new Vector2(transform.position.x + _center.x, transform.position.y - _center.y) - position;
 	 	// delta.y grows below the centre, so when collapsed only the top smallSize band counts;
 	 	// e.g. size.y 3 and smallSize 0.94 accept delta.y between -1.5 and -0.56.
 	 	return (delta.x < size.x*0.5f && delta.x > -size.x*0.5f && delta.y < size.y*0.5f - (_isSmall ? (size.y - smallSize) : 0.0f) && delta.y > -size.y*0.5f);
 	 }

	 public override InputElementBase Press(Vector2 position)
 	 {
		 // Locked (frame 0) or sold-out entries, and any press while specHint[4] is shown, are
		 // refused.
		 if (locked.index == 0)
		 {
			return null;
		 }
		 else if (soldOut != null && soldOut.index == 1)
		 {
			 return null;
		 }
		 else if (InputManager.Interface.specHint[4].renderer.enabled)
		 {
			 return null;
		 }
		 else
 	 		return base.Press (position);
 	 }

	 /// <summary>
	 /// Returns the first child element that accepts the press, so inner controls win over the
	 /// container's own handling.
	 /// </summary>
	 public InputElementBase PressIn(Vector2 position)
	 {
		 foreach (Transform t in transform)
		 {
			 InputElementBase element = t.GetComponent<InputElementBase>();
			 if (element != null)
			 {
				 element = element.Press(position);
				 if (element != null)
				 {
					 return element;
				 }
			 }
		 }
		 return null;
	 }
 }
