using UnityEngine;

/// <summary>
/// Pool of afterimage shadows: a taken shadow is activated, a returned one deactivated.
/// </summary>
public class ShadowPool : MonoBehaviour
{
    public static ShadowPool instance;

    public GameObject shadowPrefab;
    public int shadowCount = 20;

    ObjectPool<GameObject> pool = new ObjectPool<GameObject>();

    void Awake()
    {
        instance = this;
        pool.Init(shadowCount, () => Instantiate(shadowPrefab, transform), go => go.SetActive(true), go => go.SetActive(false), go => Destroy(go));
    }

    public GameObject GetFromPool()
    {
        return pool.Dequeue();
    }

    public void ReturnPool(GameObject go)
    {
        pool.Enqueue(go);
    }
}
