using UnityEngine;
using JEngine.Core;

/*
	A generic example class with a type argument, used without inheritance
*/
public class GTest<T>
{
	public int a;
	public T b;

	public override string ToString ()
	{
		// Formats as "a=1,b=x". A null b formats as empty text.
		return string.Format ("a={0},b={1}", a, b);
	}
}
