/*
 * Once at start, may spawn one randomly chosen prefab from objects at this object's position,
 * unrotated.
 */
using UnityEngine;

public class ProbSpawnObjects : MonoBehaviour {
     public GameObject[] objects;
      public float prob;
  // Use this for initialization
  void Start () {
      int index = Random.Range(0, objects.Length);
        // With prob 0.25, about one start in four spawns.
        if (Random.Range(0.0f,1.0f) < prob)
        {
           Instantiate(objects[index], transform.position, Quaternion.identity);
        }
        
  }
 
}
