using UnityEngine;
using JEngine.Core;

/*
	An example class for accessing Scripts from Utilities

*/
public class ExampleAPI : MonoBehaviour {
    
    //exampleMethod will be invoked at Utilities
    public virtual void ExampleMethod()
    {
        // This only logs; it exists so Utilities has a method to invoke.
        Log.Print("ExampleAPI::ExampleMethod");
    }
}
