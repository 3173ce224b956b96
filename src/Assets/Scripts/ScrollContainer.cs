/*
 * Scrolls a child container horizontally by dragging, with inertia after release. When a press
 * lands on a 3D element, that element is held in _processingElement and the scroller captures the
 * touch. Small moves still go to the element, but a drag past 0.05 units resets it and becomes
 * scrolling. Every position change adds _offset, clamps the result between _width and 0, then
 * subtracts _offset again.
 */
using UnityEngine;

public class ScrollContainer : IF_Container
{
	private float _width;
	private float _offset;
	
	private Vector2 _oldPosition = Vector2.zero;
	private InputElementBase3D _processingElement = null;
	
	private float _speed;
	
	public IF_Container container;
	
	public override void Init(Vector2 center, Vector2 size, int depth)
	{
		this.size = InputManager.dimentions * InputManager.pixelSize / 0.01f;
		container.size.x *= InputManager.dimentions.x / InputManager.dimentions.y;
		
		base.Init(center, size, depth);
		
		Vector3 scale = Vector3.one * InputManager.dimentions.y * InputManager.pixelSize / 10.24f;
		scale.z = 1;
		container.transform.localScale = scale;
		
		// Lower clamp bound for the shifted position; the upper bound is 0.
		_width = InputManager.pixelSize * (InputManager.dimentions.x - 24 * InputManager.dimentions.y);
		_offset = InputManager.pixelSize * (InputManager.dimentions.x - InputManager.dimentions.y) * 0.5f;
		
		// Starts the container at shifted position 0, the right end of the clamp range.
		container.transform.localPosition = -Vector3.right * _offset;
	}
	
	public override InputElementBase Press(Vector2 position)
	{
		InputElementBase result = base.Press(position);
		if (result is InputElementBase3D)
		{
			_processingElement = result as InputElementBase3D;
			result = null;
		}
		else
		{
			_processingElement = null;
		}
		
		if (result == null)
		{
			_oldPosition = position;
			result = this;
			_speed = 0;
		}
		
		return result;
	}
	
	public override bool Move(Vector2 position)
	{
		if (_processingElement != null)
		{
			// 0.0025 is the squared distance, so the element is dropped once the drag exceeds 0.05
			// units.
			if ((position - _oldPosition).sqrMagnitude > 0.0025f)
			{
				_processingElement.Reset();
				_processingElement = null;
			}
			else
			{
				return _processingElement.Move(position);
			}
		}
		if (base.Move(position))
		{
			// Example: with _offset 2, _width -5, x -2 and a drag of -1, the clamp of -1 gives -1,
			// so the new x is -3. _oldPosition only advances while scrolling.
			container.transform.localPosition = Vector3.right * (Mathf.Clamp(container.transform.localPosition.x + (position - _oldPosition).x + _offset, _width, 0) - _offset);
			_oldPosition = position;
			return true;
		}
		return false;
	}
	
	public override bool Stay(Vector2 position)
	{
		if (_processingElement != null)
		{
			return _processingElement.Stay(position);
		}
		return base.Stay(position);
	}
	
	public override void Release(Vector2 position, Vector2 speed)
	{
		if (_processingElement != null)
		{
			_processingElement.Release(position, speed);
			_processingElement = null;
		}
		else
		{
			// A NaN release speed gives no inertia.
			if (float.IsNaN(speed.x))
				_speed = 0;
			else
				_speed = -speed.x;
		}
		
		base.Release(position, speed);
	}
	
	public void CenterAt(Vector3 center)
	{
		container.transform.localPosition = Vector3.right * (Mathf.Clamp(container.transform.localPosition.x - center.x + _offset, _width, 0) - _offset);
	}
	
	public void Update()
	{
		if (_speed != 0)
		{
			// Decays 5% per frame; after 20 frames about 36% of the speed is left.
			_speed *= 0.95f;
			container.transform.localPosition = Vector3.right * (Mathf.Clamp(container.transform.localPosition.x - _speed * Time.deltaTime + _offset, _width, 0) - _offset);
		}
	}
	
	public void OnEnable()
	{
		// Re-enabling stops any leftover glide.
		_speed = 0;
	}
}
