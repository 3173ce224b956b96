/*
 * A plate that a Gravedigger throws and that then stands as its own enemy. Prepare reserves a
 * random free node in column 4 or 5. Throw arcs the plate there over TIME seconds in PhaseUpdate,
 * then switches to STAY with a camera shake and an effect. Only in STAY does it collide, block
 * pumpkins, accept eating and count in GetCount. A static list tracks instances from Awake to
 * OnDestroy, and OnDestroy frees the reserved node.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlateEnemy : BaseEnemy
{
	const float TIME = 1f;
	
	/// <summary>
	/// This phase hides the base field. It stays NO until Throw is called.
	/// </summary>
	new protected PLATE_PHASE _phase = PLATE_PHASE.NO;
	
	public Node node;
	Vector3 _startThrowPosition = Vector3.zero;
	Vector3 _endThrowPosition = Vector3.zero;
	
	int _y;
	float _startAngle;
	/// <summary>
	/// The rest tilt is -90°. Throw adds ±10° of jitter, giving -100° to -80°.
	/// </summary>
	float _endAngle = -90f;
	
	public override void Init()
	{
		base.Init();
		_healthMax = _health = 8;
	}
	
	public override int GetY()
	{
		return _y;
	}
	
	/// <summary>
	/// This static list is separate from the base list that it hides.
	/// </summary>
	new public static List<PlateEnemy> all = new List<PlateEnemy>();
	
	new public static void Add(PlateEnemy enemy)
	{
		all.Add(enemy);
	}
	
	new public static void Remove(PlateEnemy enemy)
	{
		all.Remove(enemy);
	}
	
	public override void Awake()
	{
		base.Awake();
		
		Add(this);
	}
	
	public override void OnDestroy()
	{
		base.OnDestroy();
		Remove(this);
		EnemyDepthSort.RemoveItem(this);
		
		// The reserved cell is released so that later placements can use it again.
		if (node != null)
		{
			node.isBusy = false;
			node = null;
		}
	}
	
	new public static int GetCount()
	{
		var result = 0;
		foreach (var o in all)
		{
			if (o._phase == PLATE_PHASE.STAY) result++;
		}
		
		return result;
	}
	
	new public bool Prepare()
	{
		var cells = new List<Node>();
		foreach (var n in Node.all)
		{
			if (n.x == 4 || n.x == 5)
			{
				if (!n.isBusy) cells.Add(n);
			}
		}
		
		// If every candidate cell is busy, the method fails and leaves node unchanged.
		if (cells.Count == 0) return false;
		
		node = cells[Random.Range(0, cells.Count)];
		node.isBusy = true;
		return true;
	}
	
	new public void Throw(int y)
	{
		_phase = PLATE_PHASE.THROW;
		_time = 0;
		
		_startThrowPosition = transform.position;
		
		_startAngle = transform.localRotation.eulerAngles.x;
		
		_endAngle += (Random.value * 2f - 1f) * 10f;
		
		_endThrowPosition = PathClass.NodeToCellBottom(node);
		
		_y = node.y;
		
		EnemyDepthSort.AddItem(this);
	}
	
	public override TorreNor.Box _GetCollider()
	{
		if (_phase == PLATE_PHASE.STAY)
		{
			return new TorreNor.Box(new Vector2(transform.position.x - 0.35f * CONST.CELL_RADIUS, transform.position.y),
			new Vector2(transform.position.x + 0.35f * CONST.CELL_RADIUS, transform.position.y + 1.25f * CONST.CELL_RADIUS));
		}
		else
		{
			// Outside STAY the box has zero size at the plate's position.
			return new TorreNor.Box(new Vector2(transform.position.x, transform.position.y),
			new Vector2(transform.position.x, transform.position.y));
		}
	}
	
	public override bool CanCollide()
	{
		return _phase == PLATE_PHASE.STAY;
	}
	
	protected override void PhaseUpdate()
	{
		if (_phase == PLATE_PHASE.THROW)
		{
			// u is the normalized progress of the throw, from 0 to 1 over TIME.
			var u = Mathf.Clamp(_time / TIME, 0f, 1f);
			
			var pos = u * _endThrowPosition + (1f - u) * _startThrowPosition;
			// A parabolic lift of u(1 − u)·10 cell heights peaks at 2.5 cells when u is 0.5.
			pos += (1.0f - u) * u * Vector3.up * CONST.CELL_SIZE.y * 10;
			// The current z is kept so the depth order is not disturbed.
			pos.z = transform.position.z;
			transform.position = pos;
			
			var euler = new Vector3(u * _endAngle + (1f - u) * _startAngle, 90f, 270f);
			transform.localRotation = Quaternion.Euler(euler);
			
			if (_time >= TIME)
			{
				_phase = PLATE_PHASE.STAY;
				
				CameraDebug.Shake();
				
				// The landing effect is parented to the plate so it moves and dies with it.
				var eff = Instantiate(Prefabs.fertelizerEffect[6]) as GameObject;
				eff.transform.parent = transform;
				eff.transform.position = transform.position;
			}
		}
	}
	
	protected override void StartDeath(bool burn)
	{
		// The break effect appears only if the plate was ever thrown.
		if (_phase > PLATE_PHASE.NO)
		{
			var eff = Instantiate(Prefabs.fertelizerEffect[5]) as GameObject;
			eff.transform.parent = transform.parent;
			eff.transform.position = transform.position + Vector3.up * 0.6f * CONST.CELL_RADIUS;
		}
		
		GameLogic.DeathEnemy(this.GetType(), pointsMul);
		Destroy(gameObject);
	}
	
	protected override void ChangeState()
	{
		var mFilter = GetComponent<MeshFilter>();
		var mesh = mFilter.mesh;
		var uv = mesh.uv;
		// Every UV is shifted right by a quarter of the texture width.
		for (int i = 0; i < uv.Length; i++) uv[i] += Vector2.right * 0.25f;
		mesh.uv = uv;
		mFilter.mesh = mesh;
		
		// The base state change runs only when a skinned mesh renderer exists.
		if (smr != null) base.ChangeState();
	}
	
	public override bool PumpkinCollide(Node node)
	{
		if (_phase == PLATE_PHASE.STAY)
		{
			// A hit counts when the given node is within one column and one row of the plate's
			// node, which is a 3×3 block.
			return (this.node.x <= node.x + 1) &&
				   (this.node.x >= node.x - 1) &&
				   (this.node.y <= node.y + 1) &&
				   (this.node.y >= node.y - 1);
		}
		
		return false;
	}
	
	public override bool CanEat()
	{
		return base.CanEat() && _phase == PLATE_PHASE.STAY;
	}
}
