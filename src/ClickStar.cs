using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A click-star effect object; every one that exists is kept in stars.
/// </summary>
public class ClickStar : MonoBehaviour
{
    static List<ClickStar> stars = new List<ClickStar>();

    void Awake()
    {
        stars.Add(this);
    }

    void OnDestroy()
    {
        stars.Remove(this);
    }

    public static void RemoveAll()
    {
        foreach (ClickStar star in stars)
        {
            Destroy(star.gameObject);
        }
    }
}
