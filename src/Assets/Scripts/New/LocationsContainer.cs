/*
 * Drives the world-map screen, where levels are numbered location*30 + level. OnEnable rebuilds
 * every button's lock state and stars, places the player, friend and boss avatars, sets the
 * location-lock visuals and centres the scroll. When progress calls for it, OnEnable arms a timer
 * that Update runs down over 2.75 seconds of popup-free time. During that time Update moves the
 * avatar from the previous level to the current one, walks or shrinks a boss and opens a newly
 * unlocked location. OpenLocation reruns OnEnable and then arms that location's lock animation;
 * SetFriends places friend avatars by level index.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using P31.RestKit;

public class LocationsContainer : IF_Container {
	public LocationContainer[]		locations;
	public IF_Image1x1				myAvatar;
	public List<IF_Image1x1>		friendAvatars;
	public IF_ImageMulti1x1[]		bossAvatars;
	public ScrollContainer			scrollContainer;
	public Flags					flags;
	public IF_Container				hole;

	/// <summary>
	/// Shared animation clock: OnEnable sets it to 1, Update lowers it to 0, and every tween in
	/// Update reads it.
	/// </summary>
	private float					_time;

	/// <summary>
	/// Target level of the step animation; null when the avatar should not move to a new button.
	/// </summary>
	private LevelButton				currButton;
	/// <summary>
	/// Level before currButton; null for the very first level.
	/// </summary>
	private LevelButton				prevButton;
	/// <summary>
	/// Root of the boss avatar that Update animates, or null.
	/// </summary>
	private Transform				_bossMove;
	/// <summary>
	/// Level index the boss walks to, or -1 when it shrinks away instead.
	/// </summary>
	private int						_bossMoveTo;

	/// <summary>
	/// Balloon and table of a location being opened, tweened by Update; null when no opening runs.
	/// </summary>
	private Transform[]				_openLocation;
	private Renderer				_openLocationDark;

	/// <summary>
	/// When true on entry to OnEnable, asks for the step animation from the previous level;
	/// OnEnable leaves it true only while the timer runs.
	/// </summary>
	public static bool				needMove = false;

	/// <summary>
	/// OnEnable clears _openLocation, so it must run before the lock parts are stored here;
	/// location 0 never gets the opening animation. The dark offset of 0 matches Update's pose at
	/// _time 1.
	/// </summary>
	public void OpenLocation(int locationNumber, bool hideBoss = true) {
		OnEnable();
		
		// With hideBoss true, any boss the nested OnEnable chose to animate is hidden and dropped,
		// so Update will not move it.
		if (_bossMove != null && hideBoss) {
			_bossMove.gameObject.SetActive(false);
			_bossMove = null;		
		}
		
		if (locationNumber > 0) {
			LocationLock locationLock = locations[locationNumber].locationLock;
			_openLocation = new Transform[]{
				locationLock.baloon,
				locationLock.table
			};
			_openLocationDark = locationLock.dark;
			locationLock.baloon.gameObject.SetActive(true);
			locationLock.table.gameObject.SetActive(false);
			locationLock.dark.gameObject.SetActive(true);
			locationLock.dark.material.mainTextureOffset = Vector2.right * 0f;
		}
	}

	public void OnEnable() {
		hole.gameObject.SetActive(false);

		// Handlers of this click see needMove as false; the caller's value is restored afterwards.
		bool prevNeedMove = needMove;
		needMove = false;
		if (IF_Interface.Click != null) {
			IF_Interface.Click(IF_ACTION.CLICKED, 512);
		}
		needMove = prevNeedMove;

		_openLocation = null;

		// Разлочиваем уровни, выставляем звёзды, подготавливаем положение и скейл.
		for (int i = 0; i < locations.Length; i++) {
			// Each location is read as 30 buttons, so levelButtons needs at least 30 entries.
			for (int j = 0; j < 30; j++) {
				LevelButton button = locations[i].levelButtons[j];
				// A level opens if it is the first of all, has points, or its predecessor has
				// points; for j 0 the predecessor is level 29 of the previous location, so i 1, j
				// 0 gives n 30 and checks location 0, level 29.
				int n = i*30 + j;
				// Рассчитываем - сколько открыто.
				if (n == 0 || APvDZ_Progress.GetLevelPoints(i, j) > 0 || (n > 0 && ((j > 0 && APvDZ_Progress.GetLevelPoints(i, j-1) > 0) || (j == 0 && APvDZ_Progress.GetLevelPoints(i-1, 29) > 0))) ) {
					if (i < 3) {
						GameLogic.SetLevelLocationNumber(j, i);
					}
					// The shown number is n+1; played levels pass their stars and open unplayed
					// ones pass 4.
					button.Unlock(n+1, APvDZ_Progress.GetLevelPoints(i, j) > 0 ? APvDZ_Progress.GetLevelStars(i, j) : 4);
				}
				else {
					button.Lock(n+1, 0);
				}

				// Cancels the container's x and y scale: a container scale of 2 gives buttons 0.5.
				button.transform.localScale = new Vector3(1f/transform.localScale.x, 1f/transform.localScale.y, 1f);
			}
		}

		// Avatar roots get the same inverse scale; friends and bosses copy it from the player's
		// root.
		myAvatar.transform.parent.localScale = new Vector3(1f/transform.localScale.x, 1f/transform.localScale.y, 1f);
		foreach (IF_Image1x1 f in friendAvatars) {
			f.transform.parent.localScale = myAvatar.transform.parent.localScale;
		}

		foreach (IF_ImageMulti1x1 b in bossAvatars) {
			b.transform.parent.localScale = myAvatar.transform.parent.localScale;
		}
		
		currButton = locations[GameLogic.locationNumber].levelButtons[GameLogic.levelNumber];
		// Global index of the previous level: location 1, level 0 gives 29, and the very first
		// level gives -1, which leaves prevButton null.
		int pN = GameLogic.locationNumber*30 + GameLogic.levelNumber - 1;
		prevButton = pN >= 0 ? locations[pN/30].levelButtons[pN%30] : null;

		// Рассчитываем - когда показывать флаг.
		if (flags != null) {
			flags.ShowFlag(pN);
		}

		// Если нужно - разлочиваем.
		int nL = (pN + 1)/30;

		// nL is the current level's location. If it is among the first three, still locked, and
		// the stars reach its price, the next location is unlocked and OpenLocation reruns this
		// method, so the rest of the setup happens in that nested call and this one stops.
		if (!Upgrade.WasLocationUnlocked(nL) && nL < 3 && APvDZ_Progress.GetStarCount() >= CONST.LOCATION_START_PRICE[nL]) {
			needMove = true;
			((InterfaceAPvDZ)InputManager.Interface).locationsContainer.OpenLocation(Upgrade.UnlockNextLocation(true), false);
			return;
		}
		else {
			Upgrade.CheckUnlock();
		}

		// Current location still locked: the avatar stays on the previous button and the current
		// one is drawn locked; with needMove the timer still runs but with no target button, so
		// Update ends it early.
		if (!Upgrade.WasLocationUnlocked((pN + 1)/30)) {
			currButton.Lock(0, -1);
			myAvatar.transform.parent.position = prevButton.transform.position;
			if (needMove) {
				_time = 1f;
				currButton = null;
				pN--;
			}
		}
		else if (needMove && prevButton != null) {
			// Step animation: the current button is drawn locked and the previous one with no
			// stars until Update reveals them while sliding the avatar over.
			_time = 1f;

			currButton.Lock(0, -1);
			prevButton.Unlock(0, 0);
			myAvatar.transform.parent.position = prevButton.transform.position;

			// Decrementing pN here and above makes the boss search start at the level just played
			// rather than the next one.
			pN--;
		}
		else {
			myAvatar.transform.parent.position = currButton.transform.position;
		}



		_bossMove = null;
		_bossMoveTo = -1;
		// Index i here matches bossAvatars[i], so bossAvatars needs five entries.
		BOSS_TYPE[] bosses = new BOSS_TYPE[]{
			BOSS_TYPE.DEFAULT,
			BOSS_TYPE.DRACULA,
			BOSS_TYPE.ZOMBOPOLEON,
			BOSS_TYPE.DYSON,
			BOSS_TYPE.KING
		};
		for (int i = 0; i < 5; i++) {
			// MUST_BOSS_DIE or MUST_BOSS_RETIRE marks a level where boss i appears.
			int j = pN + 1;

			if (CONST.MUST_BOSS_DIE(bosses[i],j/30,j%30) || CONST.MUST_BOSS_RETIRE(bosses[i],j/30,j%30)) {
				// If the boss's level j has been played and j is below 88, the boss is placed
				// there as _bossMove, and its next appearance before level 120 becomes
				// _bossMoveTo; with none, _bossMoveTo stays -1 and Update shrinks it away.
				if (APvDZ_Progress.GetLevelPoints(j/30, j%30) > 0 && j < 88) {
					bossAvatars[i].transform.parent.gameObject.SetActive(true);
					bossAvatars[i].transform.parent.position = locations[j/30].levelButtons[j%30].transform.position;
					_bossMove = bossAvatars[i].transform.parent;
					j++;
					for (; j < 120; j++) {
						if (CONST.MUST_BOSS_DIE(bosses[i],j/30,j%30) || CONST.MUST_BOSS_RETIRE(bosses[i],j/30,j%30)) {
							_bossMoveTo = j;
							break;
						}
					}
					continue;
				}
			}

			// Otherwise the boss stands on its first appearance at or after j.
			for (; j < 120; j++) {
				if (CONST.MUST_BOSS_DIE(bosses[i],j/30,j%30) || CONST.MUST_BOSS_RETIRE(bosses[i],j/30,j%30)) {
					bossAvatars[i].transform.parent.gameObject.SetActive(true);
					bossAvatars[i].transform.parent.position = locations[j/30].levelButtons[j%30].transform.position;
					break;
				}
			}
			// Hidden when that appearance is at index 90 or above, when none was found (j ends at
			// 120, and the first test stops GetLevelPoints being called with location 4), or when
			// its level is already played.
			if (j >= 30*3 || APvDZ_Progress.GetLevelPoints(j/30, j%30) > 0) {
				bossAvatars[i].transform.parent.gameObject.SetActive(false);
			}
		}
		
		for (int k = 1; k < locations.Length; k++) {
			LocationLock locationLock = locations[k].locationLock;
			// Shown once the last level of the previous location has points.
			locationLock.unlockButton.SetActive(APvDZ_Progress.GetLevelPoints(k-1, 29) > 0);
			// Current stars over this location's price, then stars earned in the previous location
			// over the 90 possible (30 levels times 3).
			locationLock.starLabels[0].SetText(APvDZ_Progress.GetStarCount() + "/" + CONST.LOCATION_START_PRICE[k]);
			locationLock.starLabels[1].SetText(APvDZ_Progress.GetLocationStars(k-1) + "/" + (30*3));
			if (k < 3) {
				if (Upgrade.WasLocationUnlocked(k)) {
					locationLock.baloon.gameObject.SetActive(false);
					locationLock.dark.gameObject.SetActive(false);
					locationLock.table.gameObject.SetActive(false);
				}
				else {
					locationLock.baloon.gameObject.SetActive(true);
					locationLock.dark.gameObject.SetActive(true);
					// Offset 0 when the previous location is open, 1 when it is locked too; Update
					// slides the same offset from 0 to -1 while opening.
					locationLock.dark.material.mainTextureOffset = Vector2.right*(Upgrade.WasLocationUnlocked(k-1) ? 0f : 1f);
					locationLock.table.gameObject.SetActive(false);
				}

				// Y is reset each time, so repeated calls or a cut-off opening leave the balloon
				// at 2.25 and the table at -5.12.
				locationLock.baloon.localPosition = Vector3.Scale(locationLock.baloon.localPosition, new Vector3(1, 0, 1)); // Обнуляем Y
				locationLock.table.localPosition = Vector3.Scale(locationLock.table.localPosition, new Vector3(1, 0, 1)); // Обнуляем Y
				locationLock.baloon.localPosition += Vector3.up*2.25f;
				locationLock.table.localPosition += Vector3.up*(-5.12f);
			}
			else {
				locationLock.baloon.gameObject.SetActive(false);
				locationLock.table.gameObject.SetActive(false);
			}
		}

		// needMove now reports whether an animation is pending.
		needMove = _time > 0f;

		scrollContainer.CenterAt(myAvatar.transform.parent.position);

		// The hole reveal plays only when the target is the very first level and CameraHorFOV asks
		// for it; _Cutoff 0 is set now so the frames before the coroutine starts show the closed
		// state.
		if (currButton == locations[0].levelButtons[0] && CameraHorFOV.needAnim) {
			hole.gameObject.SetActive(true);
			Material material = hole.renderer.sharedMaterial;
			material.SetFloat("_Cutoff", 0f);

			StartCoroutine(Hole(1f));
		}
	}
	
	/// <summary>
	/// Waits two end-of-frame steps, then sets _Cutoff to 1 - EaseOutCubic(remaining time) each
	/// frame as time runs down from its start value. Afterwards it hides the hole, clears
	/// CameraHorFOV.needAnim and clicks the current button.
	/// </summary>
	IEnumerator Hole(float time) {
		yield return new WaitForEndOfFrame();
		yield return new WaitForEndOfFrame();
		float total = time;
		Material holeMaterial = hole.renderer.sharedMaterial;
		holeMaterial.SetFloat("_Cutoff", 0f);
		while (time > 0f) {
			time -= Time.deltaTime;
			holeMaterial.SetFloat("_Cutoff", 1f - Easing.EaseOutCubic(time));
			yield return new WaitForEndOfFrame();
		}
		hole.gameObject.SetActive(false);
		CameraHorFOV.needAnim = false;
		currButton.SendMessage("Click");
	}

	public void Update() {
		if (_time > 0f) {
			if (IF_Menu.activePopup == null) {
				// The clock pauses while a popup is open; at 1/2.75 per second a full run takes
				// 2.75 seconds.
				_time -= Time.deltaTime/2.75f;
			}
			

			// Recomputed from GameLogic, so this is not the decremented pN that OnEnable used.
			int pN = GameLogic.locationNumber*30 + GameLogic.levelNumber - 1;
			// Once 75% of the run is done, the target button is drawn unlocked.
			if (_time <= 0.25f && currButton != null) {
				currButton.Unlock(-1, 4);
			}
			if (_bossMove != null) {
				if (_bossMoveTo >= 0) {
					// The boss covers four level steps per run: with pN 10 and _time 0.5, pT is
					// 12, so it travels from button 12 toward 13.
					float pT = (float)pN + (1f - _time)*4f;
					LevelButton b1 = locations[Mathf.FloorToInt(pT+1)/30].levelButtons[Mathf.FloorToInt(pT+1)%30];
					LevelButton b2 = locations[Mathf.FloorToInt(pT)/30].levelButtons[Mathf.FloorToInt(pT)%30];
					
					// Inverts the fractional part and applies smoothstep twice: fraction 0 gives
					// Bezier value 1 (button floor(pT)), and values near 1 give the next button,
					// so the boss lingers at each button.
					pT = 1f - pT%1f;
					pT = (3f - 2f*pT)*pT*pT;
					pT = (3f - 2f*pT)*pT*pT;
					
					_bossMove.position = CalculateBezier(b1.transform.position, b2.transform.position, Vector3.Scale(b1.inTangent, transform.localScale) + b1.transform.position, Vector3.Scale(b2.outTangent, transform.localScale) + b2.transform.position, pT);
				}
				else {
					float pScl = 1f - _time;
					// With s = 1 - _time this gives 1 at s 0, a peak of 1.5 at s 0.1 and 0 from
					// about s 0.27; the clamp keeps the scale from going negative, and z keeps the
					// avatar root's z scale.
					pScl = 10f*pScl - 50f*pScl*pScl + 1;
					_bossMove.localScale = Vector3.Scale(myAvatar.transform.parent.localScale, (Vector3.up + Vector3.right) * Mathf.Max(pScl, 0f) + Vector3.forward);
				}
			}

			if (_openLocation != null) {
				// Smoothstep applied three times to the clock: at _time 1 pC is 1, so the balloon
				// sits at 2.25 and the table at -15.36; at 0 the balloon reaches 12.49, the table
				// -5.12, and the dark overlay is hidden with offset -1.
				float pC = Mathf.Max(_time, 0f);
				pC = (3f - 2f*pC)*pC*pC;
				pC = (3f - 2f*pC)*pC*pC;
				pC = (3f - 2f*pC)*pC*pC;
				_openLocation[0].localPosition = Vector3.Scale(_openLocation[0].localPosition, new Vector3(1, 0, 1)); // Обнуляем Y
				_openLocation[1].localPosition = Vector3.Scale(_openLocation[1].localPosition, new Vector3(1, 0, 1)); // Обнуляем Y
				_openLocation[0].localPosition += Vector3.up*(2.25f + 10.24f*(1f - pC));
				_openLocation[1].localPosition += Vector3.up*(-5.12f - 10.24f*pC);
				_openLocationDark.gameObject.SetActive(pC > 0);
				_openLocationDark.material.mainTextureOffset = Vector2.right * (pC - 1f);
			}

			// The run ends at 0, or below 0.725 when there is no target button; then the target is
			// clicked and the boss snaps to _bossMoveTo or is hidden.
			if (_time <= 0f || (_time < 0.725f && currButton == null)) {
				_time = 0f;
				needMove = false;
				
				if (currButton != null) {
					currButton.SendMessage("Click");
				}

				if (_bossMove != null) {
					if (_bossMoveTo >= 0) {
						_bossMove.position = locations[_bossMoveTo/30].levelButtons[_bossMoveTo%30].transform.position;
					}
					else {
						_bossMove.gameObject.SetActive(false);
					}
				}
			}

			if (currButton != null) {
				// Stars on the previous button appear one at a time as (1 - _time)*5, capped at
				// its stars, so _time 0.6 shows up to 2; after the last level of a location with
				// no boss moving they appear at once.
				if ((pN + 1) % 30 == 0 && _bossMove == null) {
					prevButton.Unlock(0, APvDZ_Progress.GetLevelStars(pN/30, pN%30));
				}
				else {
					prevButton.Unlock(0, Mathf.Min(APvDZ_Progress.GetLevelStars(pN/30, pN%30), (int)((1f - _time)*5f)));
				}

				LevelButton b1 = currButton;
				LevelButton b2 = prevButton;
				
				// Smoothstep of the clock: 1 puts the Bezier at prevButton and 0 at currButton;
				// the curve is shifted 0.5 left.
				float pos = _time;
				pos = (3f - 2f*pos)*pos*pos;

				myAvatar.transform.parent.position = CalculateBezier(b1.transform.position, b2.transform.position,
				                                                     Vector3.Scale(b1.inTangent, transform.localScale) + b1.transform.position,
				                                                     Vector3.Scale(b2.outTangent, transform.localScale) + b2.transform.position,
				                                                     pos) - Vector3.right*0.5f;
				// Eighth powers of pos and 1 - pos blend the shifted curve back onto the exact
				// button positions near both ends: at pos 1 the avatar is exactly on prevButton,
				// at pos 0 exactly on currButton.
				float tPos = 1f - pos;
				pos *= pos;
				pos *= pos;
				pos *= pos;
				tPos *= tPos;
				tPos *= tPos;
				tPos *= tPos;
				
				myAvatar.transform.parent.position = (myAvatar.transform.parent.position)*(1f - tPos - pos) + tPos*b1.transform.position + pos*b2.transform.position;
			}
		}
	}
	
	/// <summary>
	/// Cubic Bezier from outPoint (value 0) to inPoint (value 1) with outTangent and inTangent as
	/// control points; callers build these from a button's tangent offset, scaled by the container
	/// scale, plus the button's position.
	/// </summary>
	private static Vector3 CalculateBezier(Vector3 outPoint, Vector3 inPoint, Vector3 outTangent, Vector3 inTangent, float value) {
		float p = 1f - value;
		
		return p*p*p*outPoint + 3f*(p*p*value*outTangent + p*value*value*inTangent) + value*value*value*inPoint;
	}

	/// <summary>
	/// Hides every friend avatar, then, if both dictionaries are given, shows one per places entry;
	/// textures needs a key for every key in places, and friendAvatars needs one entry to clone
	/// from.
	/// </summary>
	public void SetFriends(Dictionary<long, Texture2D> textures, Dictionary<long, int> places) {
		foreach (IF_Image1x1 fA in friendAvatars) {
			fA.transform.parent.gameObject.SetActive(false);
		}
		if (textures == null || places == null) {
			return;
		}

		// Clones keep the template's parent and scale and must contain a child named Avatar.
		while (friendAvatars.Count < places.Count) {
			Transform t = Instantiate(friendAvatars[0].transform.parent) as Transform;
			t.parent = friendAvatars[0].transform.parent.parent;
			t.localScale = friendAvatars[0].transform.parent.localScale;
			friendAvatars.Add(t.Find("Avatar").GetComponent<IF_Image1x1>());
		}

		int i = 0;
		// Counts avatars already drawn on each level index; the player's own level starts at 1, so
		// the player's avatar takes slot 0.
		Dictionary<int, int> samePlaces = new Dictionary<int, int>();
		foreach (KeyValuePair<long, int> kp in places) {
			if (samePlaces.ContainsKey(kp.Value)) {
				samePlaces[kp.Value]++;
			}
			else {
				samePlaces.Add(kp.Value, (GameLogic.locationNumber*30 + GameLogic.levelNumber) == kp.Value ? 1 : 0);
			}

			// A friend is hidden once its level's count passes 2, so other levels show three
			// friends and the player's level two; the first friend on the player's level gets
			// offset (0.1, 0.1, 0.006) and the next (0.2, 0.2, 0.009).
			if (samePlaces[kp.Value] > 2) {
				friendAvatars[i].transform.parent.gameObject.SetActive(false);
			}
			else {
				friendAvatars[i].transform.parent.gameObject.SetActive(true);
				friendAvatars[i].renderer.material.mainTexture = textures[kp.Key];
				friendAvatars[i].transform.parent.position = locations[kp.Value/30].levelButtons[kp.Value%30].transform.position;
				friendAvatars[i].transform.parent.position += new Vector3(0.1f, 0.1f, 0.003f) * samePlaces[kp.Value] + new Vector3(0f, 0f, 0.003f);
			}

			
			i++;
		}
	}
}
