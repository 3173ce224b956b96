/*
 * A button for one special ability, chosen by id, with a count label, a dot, color states and a
 * periodic flash. StartLevel decides from the level number and stored progress whether the ability
 * is usable, resets state and runs Update once. Update refreshes the count, derives the disabled
 * and highlight flags for this ability and flashes while _time is negative. Press, Move and
 * Release track whether the pointer is over the button. AddExtra grants temporary uses, and
 * WinLevel adds any that remain to the stored count.
 */
using System;
using UnityEngine;

public class SpecialButton : IF_ImageMulti1x1
{
	public const int FIRS_AID = 2;
	public const int UNTOUCHABLE = 1;
	public const int ANNIHILATION = 0;
	public int id = -1;

	/// <summary>
	/// Sentinel so the first Update after StartLevel rewrites the label.
	/// </summary>
	private int _count = -100;

	private bool _canUse;
	private bool _disabled;
	private bool _over;

	public IF_ElementVisible[] flashElements;
	public IF_ACTION action = IF_ACTION.Idle;
	public IF_MENU_ID menuID = IF_MENU_ID.Null;
	public IF_Text specLabel;
	public IF_Image1x1 specDot;
	public HintBack specHint;
	
	public int value = 0;
	public Color disabledColor = Color.gray;
	public Color colorOver = Color.red;
	
	public bool popup;
	
	private float _lockTime = 0;
	
	private float _time;
	
	private Color _color;
	
	private int _extra;
	
	public override InputElementBase Press(Vector2 position)
	{
		InputElementBase result = base.Press(position);
		
		// Index 0, set for unusable levels, makes the button ignore presses.
		if (!_disabled && index > 0 && result == null && HitTest(position))
		{
			result = this;
			_over = true;
			_color = colorOver;
		}
		
		return result;
	}
	
	public override bool Move(Vector2 position)
	{
		if (base.Move(position))
		{
			if (HitTest(position) != _over)
			{
				_over = !_over;
				_color = _over ? colorOver : color;
			}
			return true;
		}
		return false;
	}
	
	public override void Release(Vector2 position, Vector2 speed)
	{
		if(!enabled || !gameObject.activeSelf)
		{
			base.Release(position, speed);
			return;
		}
		if (_over)
		{
			_over = false;
			// The menu opens when there is no Click handler or the handler returns true. Otherwise
			// a non-Null menuID is only stored in IF_Interface.menuID.
			if(IF_Interface.Click != null && IF_Interface.Click(action, value) || IF_Interface.Click == null)
			{
				IF_Menu.Activate(menuID, popup);
			}
			else if(menuID != IF_MENU_ID.Null)
				IF_Interface.menuID = menuID;
			if(!_disabled)
				_color = color;
		}
		
		base.Release(position, speed);
	}
	
	public void StartLevel()
	{
		int level = GameLogic.levelLocationNumber;
		// An ability is unusable when the level is in its inactive list or the given progress
		// points are not positive.
		if (id == FIRS_AID && (Array.IndexOf(CONST.FIRS_AID_INACTIVE_LEVEL_NUMBERS,level) >= 0 || APvDZ_Progress.GetLevelPoints(0,16) <= 0))
		{
			_canUse = false;
		}
		else if (id == UNTOUCHABLE && (Array.IndexOf(CONST.UNTOUCHABLE_INACTIVE_LEVEL_NUMBERS,level) >= 0 || APvDZ_Progress.GetLevelPoints(0,12) <= 0))
		{
			_canUse = false;
		}
		else if (id == ANNIHILATION && (Array.IndexOf(CONST.ANNIHILATION_INACTIVE_LEVEL_NUMBERS,level) >= 0 || APvDZ_Progress.GetLevelPoints(0,23) <= 0))
		{
			_canUse = false;
		}
		else
		{
			_canUse = true;
		}
		
		if (!_canUse)
		{
			specDot.renderer.enabled = specLabel.renderer.enabled = false;
			SetIndex(0);
		}
		else
		{
			specDot.renderer.enabled = specLabel.renderer.enabled = true;
			SetIndex(1);
		}
		
		SetColor(Color.white);
		_count = -100;
		_disabled = false;
		_color = color;
		_lockTime = 0;
		_time = 0;
		_extra = 0;
		Update();
	}
	
	public void WinLevel()
	{
		if(_extra > 0)
		{
			Upgrade.AddSpec(id,_extra);
			_extra = 0;
		}
	}
	
	public void SetLockTime()
	{
		_lockTime = 3f;
	}
	
	public void Update()
	{
		if(index > 0)
		{
			// After UseExtra drives _extra negative, the clamp keeps the count from dropping below
			// the stored amount.
			int count = Upgrade.GetSpec(id) + Mathf.Max(_extra,0);
			if (_count != count)
			{
				_count = count;
				specLabel.SetText((Mathf.Min (99, _count)).ToString());
				specDot.renderer.enabled = specLabel.renderer.enabled = true;
			}
			
			bool disabled = GameLogic.isEnd || GameLogic.isStartingLevel;
			// Seven or more enemies is the default highlight condition; the first-aid case
			// replaces it.
			bool highlight = BaseEnemy.all.Count >= 7;
			switch(id)
			{
			case SpecialButton.FIRS_AID:
				disabled = disabled || !Fertilizer.CanRestore();
				// First aid is highlighted whenever it is enabled and the Fertilizer count is 2 or
				// less.
				highlight = !disabled && !(Fertilizer.GetCount() > 2);
				break;
			case SpecialButton.UNTOUCHABLE:
				// The lock set by SetLockTime only counts down while the game is not paused.
				if(!GameLogic.isPause && _lockTime > 0)
					_lockTime -= Time.deltaTime;
				disabled = disabled || _lockTime > 0;
				highlight = highlight && Upgrade.GetSpec(0) < Upgrade.GetSpec(1);
				break;
			case SpecialButton.ANNIHILATION:
				disabled = disabled || !GameLogic.CanAnnihilation();
				highlight = highlight && !(Upgrade.GetSpec(1) > Upgrade.GetSpec(0));
				break;
			}
			
			if (disabled != _disabled)
			{
				_disabled = disabled;
				_color = _disabled ? disabledColor : color;
				// Resetting _time on disable stops any flash in progress.
				if(_disabled)
					_time = 0;
			}
			
			if (!GameLogic.isPause)
			{
				_time += Time.deltaTime;
				// Once _time passes 12 seconds with highlight set, it jumps to -4. That gives a
				// 4-second flash followed by at least 12 quiet seconds.
				if (_time > 12 && !_disabled && highlight)
					_time = -4;
				
				if (_time < 0)
				{
					// Repeat yields 0 to 0.5, so the sine rises from 0 to 1 and back twice a
					// second, which makes 8 pulses per flash.
					float t = Mathf.Sin(Mathf.PI * Mathf.Repeat(_time, 0.5f));
					SetColor(_color * t);
					foreach(IF_ElementVisible e in flashElements)
					{
						e.SetColor(Color.white * t);
					}
				}
				else
				{
					SetColor(_color);
					foreach(IF_ElementVisible e in flashElements)
					{
						e.SetColor(Color.white);
					}
				}
			}
		}
	}
	
	public void AddExtra()
	{
		specDot.renderer.enabled = specLabel.renderer.enabled = true;
		SetIndex(1);
		specHint.SetVisible(true);
		// Any negative stored count is raised to zero first so that the two extras are fully
		// counted.
		_extra = 2;
		if(Upgrade.GetSpec(id) < 0)
			Upgrade.AddSpec(id, -Upgrade.GetSpec(id));
	}
	
	public bool UseExtra()
	{
		// Starting from 2, this returns true, true, then false.
		return --_extra >= 0;
	}
	
	public static bool UseExtra(int id)
	{
		// The buttons sit in reverse id order: id 2 uses slot 0 and id 0 uses slot 2.
		return ((InterfaceAPvDZ)InputManager.Interface).specButton[2 - id].UseExtra();
	}
}
