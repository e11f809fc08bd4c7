/*
 * Enums for picking a mouse axis and for handling a pool that is full.
 */
using UnityEngine;

public enum MouseCodeEnum
{
	None = 0,
	ScrollWheel = 1,
	X = 2,
	Y = 3
}

[System.Serializable]
public enum PoolExceededMode
{
	Ignore = 0,
	StopSpawning = 1,
	ReUse = 2,
}
