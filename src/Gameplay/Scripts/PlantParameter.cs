/*
 * Data holder for a plant's attack values. The parameterless constructor zeroes every scalar, and
 * phaseLength always starts as ten zeros that neither constructor sets.
 */
using UnityEngine;

public class PlantParameter
{
	public byte attackLoopCount;
	public byte reloadLoopCount;
	public byte ammoCount;
	public float ammoDispersion;
	public float attackLoopPeriod;
	public float[] phaseLength = new float[10];

	public PlantParameter(byte attackLoopCount, byte reloadLoopCount, byte ammoCount, float ammoDispersion, float attackLoopPeriod)
	{
		this.attackLoopCount = attackLoopCount;
		this.reloadLoopCount = reloadLoopCount;
		this.ammoCount = ammoCount;
		this.ammoDispersion = ammoDispersion;
		this.attackLoopPeriod = attackLoopPeriod;
	}

	public PlantParameter() : this(0, 0, 0, 0f, 0f)
	{
	}
}
