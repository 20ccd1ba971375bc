using System;
using UnityEngine;
using Math = System.Math;

// spawn of stuff;
[Serializable]
public class SpawningVan2 : MonoBehaviour
{
    public float SpawnDelay;

    /// <summary>
    /// Holds a Type, not a speed value.
    /// </summary>
    public Type speed;

    public GameObject OBJ;

    public float destructtime;

    public SpawningVan2()
    {
        SpawnDelay = 5;
        speed = typeof(Vector2);
    }

    public virtual void AddTime()
    {
        // Places each copy at a fixed spot with no rotation, and destroys it destructtime seconds later.
        GameObject enemy = GameObject.Instantiate(OBJ, new Vector2(-0.07f, 38.13f), Quaternion.identity);
        GameObject.Destroy(enemy, destructtime);
    }

    public virtual void Main()
    {
        // First spawn after 5 seconds, then one every SpawnDelay seconds, which defaults to 5.
        InvokeRepeating("AddTime", 5, SpawnDelay);
    }
}
