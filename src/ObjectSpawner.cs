/*
 * Places each prefab in objectsToSpawn at a different random spawn location. Each pass goes
 * through the remaining prefabs and tries free locations in order, taking one on a 50% roll.
 * Placed prefabs are removed from the list, and the method calls itself until the list is empty.
 * CheckSpawnPossibility sizes ocupiedLocations to match spawnLocations, and that array marks taken
 * slots.
 */
using System;
using System.Collections.Generic;
using JetBrains.Annotations;
using Lordato.CodeStructure.Variables;
using UnityEngine;
using Random = System.Random;

public class ObjectSpawner : MonoBehaviour
{
    [Header("~ Required ~")]
    public Transform[] spawnLocations;
    public List<GameObject> objectsToSpawn = new List<GameObject>();
    
    [Header("~ Functional ~")]
    public BoolReference spawnOnStart;
    [SerializeField] private bool[] ocupiedLocations;
    private readonly Random random = new Random();
    
    private void Start()
    {
        if (spawnOnStart.Value)
        {
            CheckSpawnPossibility();
        }
    }

    private void CheckSpawnPossibility()
    {
        // When there are more prefabs than locations, some could never be placed, so nothing is
        // spawned.
        if (objectsToSpawn.Count > spawnLocations.Length)
        {
            Debug.LogError("There are more objects to spawn than spawn locations! Please add more spawn locations...");
            return;
        }

        ocupiedLocations = new bool[spawnLocations.Length];
        SpawnObjectsRandomly();
    }

    [UsedImplicitly]
    public void SpawnObjectsRandomly()
    {
        // Looping over a ToArray copy lets SpawnSpecificObject remove entries from objectsToSpawn
        // during the loop. Removing from the list being enumerated would throw.
        foreach (GameObject objectToSpawn in objectsToSpawn.ToArray())
        {
            Debug.Log("Hey!");
            for (int i = 0; i < spawnLocations.Length; i++)
            {
                if (ocupiedLocations[i])
                    continue;
            
                // Next(0, 100) returns 0 to 99, so the values 50 to 99 accept a location, which is
                // a 50% chance.
                int randomChance = random.Next(0, 100);

                Debug.Log(randomChance);
                
                if (randomChance < 50)
                    continue;
                
                SpawnSpecificObject(objectToSpawn, i);
                break;
            }
        }
        if (objectsToSpawn.Count > 0)
            SpawnObjectsRandomly();
    }

    private void SpawnSpecificObject(GameObject objectToSpawn, int locationIndex)
    {
        Debug.Log("Spawning object!");
        GameObject newObject = Instantiate(objectToSpawn);
        objectsToSpawn.Remove(objectToSpawn);
        newObject.transform.position = spawnLocations[locationIndex].position;
        ocupiedLocations[locationIndex] = true;
    }
}
