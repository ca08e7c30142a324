using UnityEngine;

public class TTTT : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Takes one object from the shadow pool on every frame.
        ShadowPool.instance.GetFromPool();
    }
}
