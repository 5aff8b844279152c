/*
 * Spawn clones the assigned head prefab at this object's position and rotation.
 */
using UnityEngine;

public class Scr_SpawnNewHead : MonoBehaviour {
    public GameObject thenewhead;
    public void Spawn()
    {
        Instantiate(thenewhead, transform.position, transform.rotation);
    }
    
}
