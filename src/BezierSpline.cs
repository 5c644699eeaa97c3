/*
 * Holds four local-space control points of one cubic Bezier curve and evaluates it in world space
 * through the object's transform. Static helpers compute the position and the first derivative,
 * and the instance methods feed them the stored points. Distance caches an approximate length, and
 * Clear resets it.
 */
using UnityEngine;

public class BezierSpline : MonoBehaviour 
{
	public bool			edit;
	public Vector3		pointA = Vector3.zero;
	public Vector3		pointB = Vector3.zero;
	public Vector3		pointC = Vector3.zero;
	public Vector3		pointD = Vector3.zero;
	[Space]
	public int 			Angle = 90;
	public float		Size = 1f;
	public DirectionType Direction = DirectionType.Right;

	private float 		distance;

	public enum DirectionType { Left, Right };

	/// <summary>
	/// Treats 0 as not yet measured, so a curve whose length really is 0 gets remeasured on every
	/// read.
	/// </summary>
	public float Distance 
	{
		get
		{
			if (distance == 0) CountDistance();
			return distance;
		}
	}

	public void Reset()
	{
		pointA = new Vector3(0f, 0f, 0f);
		pointB = new Vector3(0f, 0f, 1f);
		pointC = new Vector3(0f, 0f, 2f);
		pointD = new Vector3(0f, 0f, 3f);
	}

	public void Clear()
	{
		distance = 0f;
		transform.position = Vector3.zero;
		transform.rotation = Quaternion.identity;
	}

	public Vector3 GetPoint(int index)
	{
		switch (index)
		{
			case 0: return pointA;
			case 1: return pointB;
			case 2: return pointC;
			case 3: return pointD;
		}
		return Vector3.zero;
	}

	public void SetPoint(int index, Vector3 point)
	{
		switch (index)
		{
			case 0: pointA = point; break;
			case 1: pointB = point; break;
			case 2: pointC = point; break;
			case 3: pointD = point; break;
		}
	}

	public Vector3 GetPoint(float t) 
	{
		return transform.TransformPoint(GetPoint(pointA, pointB, pointC, pointD, t));
	}

	public Vector3 GetVelocity(float t) 
	{
		// Transforming the derivative as a point and then subtracting the position applies
		// rotation and scale but cancels translation.
		return transform.TransformPoint(GetFirstDerivative(pointA, pointB, pointC, pointD, t)) - transform.position;
	}

	public Vector3 GetDirection(float t) 
	{
		return GetVelocity(t).normalized;
	}

	/// <summary>
	/// Sums ten straight chords between samples at t = 0.1 to 1.0 in local coordinates, so
	/// transform scale is left out. With the Reset points, evenly spaced on z, each chord is 0.3
	/// and the total is 3.
	/// </summary>
	public void CountDistance()
	{
		distance = 0f;
		var prev = pointA; var next = Vector3.zero;
		for (int i=1; i<=10; i++)
		{
			next = GetPoint(pointA, pointB, pointC, pointD, i / 10f);
			distance += Vector3.Distance(prev, next);
			prev = next;
		}
	}

	public static Vector3 GetPoint (Vector3 p0, Vector3 p1, Vector3 p2, Vector3 p3, float t) 
	{
		float oneMinusT = 1f - t;
		return
			oneMinusT * oneMinusT * oneMinusT * p0 +
			3f * oneMinusT * oneMinusT * t * p1 +
			3f * oneMinusT * t * t * p2 +
			t * t * t * p3;
	}

	public static Vector3 GetFirstDerivative (Vector3 p0, Vector3 p1, Vector3 p2, Vector3 p3, float t) 
	{
		float oneMinusT = 1f - t;
		return
			3f * oneMinusT * oneMinusT * (p1 - p0) +
			6f * oneMinusT * t * (p2 - p1) +
			3f * t * t * (p3 - p2);
	}
}
