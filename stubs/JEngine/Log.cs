// Stand-in for JEngine's logging (not JEngine): prints through Debug.Log.
using UnityEngine;

namespace JEngine.Core
{
    public static class Log
    {
        public static void Print(object message)
        {
            Debug.Log(message);
        }
    }
}
