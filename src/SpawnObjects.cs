/*
 * At start, spawns one randomly chosen prefab from objects at this object's position, unrotated.
 */
using UnityEngine;

public class SpawnObjects : MonoBehaviour {
     public GameObject[] objects;
  // Use this for initialization
  void Start () {
      // The integer Random.Range excludes its upper bound, so index stays below objects.Length.
      int index = Random.Range(0, objects.Length);
      Instantiate(objects[index], transform.position, Quaternion.identity);

  }

}
