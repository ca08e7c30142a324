using UnityEngine;
using JEngine.Core;

/*
	This example demonstrates how to inherit from a C# class in Scripts
	which is having generic type argument, and it will pass on to C# side

	This is the class that C# should know, that is the method, or the type
	must be included when compiled in the DLL to be used.

	The type parameter must is no use in this example, you can pass anything 
	through. Make sure the C# class is implemented in the CLRBinding, or
	is not using the reference in the parameters
*/
public class GenericExample<T> : MonoBehaviour
{
    public void LogTest()
    {
        // FullName gives the namespace-qualified closed type argument, e.g. "System.String" when T
        // is string.
        Log.Print("GenericExample::LogTest, and the type of T is "+typeof(T).FullName);
    }
}
