/*
 * Fades a pooled afterimage by tinting every vertex of its mesh pale blue with a shrinking alpha.
 * It then hands its GameObject back to ShadowPool 0.1 seconds after it was enabled.
 */
using UnityEngine;

public class MeshShadow : MonoBehaviour
{

    private MeshFilter m_meshFilter;

    Color color = Color.blue;
    [Header("时间控制参数")]
    float activeTime = 0.1f;
    float activeStart;

    [Header("不透明度控制")]
    private float alphaOriginal = 0.8f;
    float alpha;
    float alphaMultiplier = 0.8f;

    private void OnEnable()
    {
        m_meshFilter = GetComponent<MeshFilter>();

        alpha = alphaOriginal;

        activeStart = Time.time;
    }

    private void Update()
    {
        // Starting from 0.8, successive frames give 0.64, 0.512, 0.41 and so on, so the fade speed
        // follows the frame rate, not activeTime.
        alpha *= alphaMultiplier;
        color = new Color(0.5f, 0.5f, 1, alpha);

        Color[] colors = new Color[m_meshFilter.mesh.vertices.Length];
        for (int i = 0; i < colors.Length; i++)
        {
            colors[i] = color;
        }
        m_meshFilter.mesh.colors = colors;

        if (Time.time >= activeStart + activeTime)
        {
            //返回对象池
            ShadowPool.instance.ReturnPool(gameObject);
        }

    }
}
