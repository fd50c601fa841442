/*
 * Serializable holder of minimum and maximum X and Y limit values.
 */
using UnityEngine;
using System;

[Serializable]
public class Boundary
{
	public float xMin = -2.8f, xMax = 2.8f, yMin = -4.48f, yMax = 4.28f;
}
