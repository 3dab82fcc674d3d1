/*
 * On any trigger contact, destroys every collider on the sword layer within bomb range of this
 * object, spawns the explosion prefab at this position, and then removes itself.
 */
using UnityEngine;

public class BombCollisionHandler : MonoBehaviour
{
    [SerializeField]
    private GameObject explosionPrefab;
    private void OnTriggerEnter(Collider other) {
        Collider[] objects = Physics.OverlapSphere(transform.position, Statics.BOMB_RANGE, 1 << Statics.SWORD_LAYER_VALUE);

        foreach(Collider obj in objects) {
            Destroy(obj.gameObject);
        }

        Instantiate(explosionPrefab, transform.position, transform.localRotation);
        Destroy(gameObject);
    }
}
