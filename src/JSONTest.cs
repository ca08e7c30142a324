using UnityEngine;
using JEngine.Core;

/*
	A JSON example class to demonstrate how to access fields
	in Scripts from C#
*/
public class JSONTest
{
	/// <summary>
	/// One public field each of int, float, double, bool and string.
	/// </summary>
	public int a;
	public float b;
	public double c;
	public bool d;
	public string e;
}
