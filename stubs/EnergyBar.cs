// Stand-in for Energy Bar Toolkit's EnergyBar (a store asset): the values the battery timer sets.
using UnityEngine;

public class EnergyBar : MonoBehaviour
{
	public int valueCurrent;
	public int valueMax;

	public override string ToString()
	{
		return "EnergyBar " + valueCurrent + "/" + valueMax;
	}
}
