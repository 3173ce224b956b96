using UnityEngine;

// throws as the tomato does, one ammo a reload
public class Pumpkin : Tomato {

	/// <summary>
	/// Tomato.Init and Tomato.MakeShot test for this exact type.
	/// </summary>
	public Pumpkin():base () {}
}
