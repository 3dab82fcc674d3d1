using UnityEngine;

public class BombCollectableCollisionHandler : MonoBehaviour {

    BombSystemController bombSystemController;
    [SerializeField]
    AudioClip collectedClip;
    MeshRenderer meshRenderer;
    AudioSource audioSource;
    // Start is called before the first frame update
    void Start() {
        bombSystemController = GameObject.FindGameObjectWithTag(Statics.BOMB_SYSTEM_CONTROLLER_TAG).GetComponent<BombSystemController>();
        meshRenderer = GetComponentInChildren<MeshRenderer>();
        audioSource = GetComponent<AudioSource>();
    }

    /// <summary>
    /// Only a moving throw collects the pickup; a blade already stuck to the ball does not, nor
    /// does a throw that enters while the collected pickup waits to be destroyed.
    /// </summary>
    private void OnTriggerEnter(Collider other) {
        ThrowMovement throwMovement = other.gameObject.GetComponent<ThrowMovement>();
        if (throwMovement != null && !throwMovement.getIsStopped() && meshRenderer.enabled) {
            bombSystemController.gainBomb();
            // The mesh is hidden at once but the object lives 0.5 s longer so the sound can play.
            meshRenderer.enabled = false;
            audioSource.clip = collectedClip;
            audioSource.Play();
            Destroy(this.gameObject, 0.5f);
        }
    }
}
