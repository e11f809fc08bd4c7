/*
 * Random helpers built on UnityEngine.Random.
 */
using UnityEngine;
using System;

public static class RandomExt{
	
	public static int RandomRangeExcept(int min, int max, int except)
	{
		// This picks from [min, max−2] and shifts values at or above `except` up by one. For
		// example, (0,5,2) gives one of 0, 1, 3 or 4.
		int result = UnityEngine.Random.Range(min, max - 1);
		return result < except ? result : result + 1;
	}
	
	public static float RandomFloatBetween(float min, float max){
		return min + ((max-min) * UnityEngine.Random.value);
	}
	
}
