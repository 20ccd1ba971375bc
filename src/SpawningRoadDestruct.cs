using System;
using UnityEngine;
using Math = System.Math;

[Serializable]
public class SpawningRoadDestruct : MonoBehaviour
{
    public float SpawnDelay;

    /// <summary>
    /// Holds a Type, not a speed value.
    /// </summary>
    public Type speed;

    public GameObject OBJ;

    public float destructtime;

    public SpawningRoadDestruct()
    {
        SpawnDelay = 5;
        speed = typeof(Vector2);
    }

    public virtual void AddTime()
    {
        // Places each copy at a fixed spot with no rotation, and destroys it destructtime seconds later.
        GameObject enemy = GameObject.Instantiate(OBJ, new Vector2(-0.12f, 15), Quaternion.identity);
        GameObject.Destroy(enemy, destructtime);
    }

    public virtual void Main()
    {
        // First spawn after 5 seconds, then one every SpawnDelay seconds.
        InvokeRepeating("AddTime", 5, SpawnDelay);
    }
}
