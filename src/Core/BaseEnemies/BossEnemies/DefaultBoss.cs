/*
 * Base class for a stationary boss: Start sets its health and cell position, and ApplyDamage
 * tracks how many health thresholds have been passed and, on a kill, sets progress, starts the win
 * and calls the overridable Death.
 */
using UnityEngine;

public class DefaultBoss : BaseEnemy
{
	static string[] _problemText = new string[]
	{
		"Attack! Attack!",
		"Come to me!",
		"Smash them all!",
		"Houston, Houston.\nWe've got a Problem!!!"
	};

	private int _dmg;
	/// <summary>
	/// Health fractions; _dmg counts how many of them have been passed.
	/// </summary>
	private float[] _percent = new float[] { 0.75f, 0.5f, 0.25f };

	public virtual void Start()
	{
		_healthMax = _health = GameLogic.GetBossHealth(GameLogic.bossType);
		transform.position = new Vector3(PathClass.XToCellCenterX(10.75f), PathClass.YToCellBottomY(4.0f), 0.6f);
		transform.localScale *= CONST.CHARACTER_SIZE_MULTIPLIER;
	}

	public override void ApplyDamage(float value, bool burn)
	{
		if (_health <= 0f || (GameLogic.isEnd && value < Enemies.DEATH_DAMAGE))
		{
			return;
		}
		// The check uses health before this hit and advances at most one threshold per hit; for
		// example, at 60/100 the ratio 0.6 < 0.75 raises _dmg from 0 to 1.
		if (_dmg < _percent.Length && _health / _healthMax < _percent[_dmg])
		{
			++_dmg;
		}
		base.ApplyDamage(value, false);

		if (_health <= 0f)
		{
			// Progress is set to 0.65 when MUST_BOSS_RETIRE returns true for the current location
			// and level, and to 1 otherwise.
			if (CONST.MUST_BOSS_RETIRE(BOSS_TYPE.NONE, GameLogic.locationNumber, GameLogic.levelNumber))
			{
				((InterfaceAPvDZ)InputManager.Interface).SetProgress(0.65f);
			}
			else
			{
				((InterfaceAPvDZ)InputManager.Interface).SetProgress(1f);
			}

			Enemies.StartWin();
			Death();
			// BossPlant gets no SMASHED comic text.
			if (!(this is BossPlant))
			{
				ComicsText.Appearance(GetCollider().center - Vector2.right * CONST.CELL_SIZE.x * 1f,
					COMICS_TEXT.SMASHED, 30f);
			}
		}
	}

	public virtual void ApplyDamageBoss(float value)
	{
		ApplyDamage(value, false);
	}

	protected virtual void Death()
	{
		GameLogic.GameOver(true);
	}

	public override TorreNor.Box _GetCollider()
	{
		return new TorreNor.Box(
			new Vector2(transform.position.x - 0.5f * CONST.CELL_RADIUS, transform.position.y),
			new Vector2(transform.position.x + 0.4f * CONST.CELL_RADIUS, transform.position.y + 1.6f * CONST.CELL_RADIUS));
	}

	public override bool CanEat()
	{
		return false;
	}

	public virtual void HaveProblem()
	{
		int textNumber = -1;
		// Only Captain, Zombopoleon and KingBoss speak; every other boss shows nothing.
		if (this is Captain || this is Zombopoleon || this is KingBoss)
		{
			if (!(this is KingBoss) && Localization_APvDZ.language == LANGUAGE.EN)
			{
				// Random.Range with int bounds excludes the upper bound, so the fourth line can
				// appear only for non-King bosses in English.
				textNumber = Random.Range(0, 4);
			}
			else
			{
				textNumber = Random.Range(0, 3);
			}
		}

		if (textNumber >= 0)
		{
			BubleText.Create(transform.position + new Vector3(-0.3f, 1.0f), _problemText[textNumber], false);
		}
	}

	public override bool PumpkinCollide(Node node)
	{
		// A pumpkin hits this boss only while it is alive and only at node (11, 4).
		return _health > 0f && node.x == 11 && node.y == 4;
	}

	/// <summary>
	/// Left empty, so a retire request leaves this boss unchanged.
	/// </summary>
	public override void StartRetire()
	{
	}
}
