/*
 * Enum listing height, distance, horizontal pan, vertical pan and pivot as targets.
 */
using UnityEngine;

public enum TargetEnum
{	Height,
	Distance,
	PanX,
	PanY,
	Pivot
}
