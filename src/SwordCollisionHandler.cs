/*
 * Decides what a thrown sword's trigger contact means. Hitting the ball sticks the sword there,
 * plays a sound, recolours it and counts a hit. A still-moving sword that meets anything on its
 * own layer ends the game.
 */
using UnityEngine;

[RequireComponent(typeof(ThrowMovement))]

public class SwordCollisionHandler : MonoBehaviour {
    ThrowMovement swordMovement;
    ShieldSpawner shieldSpawner;
    MeshRenderer meshRenderer;
    [SerializeField]
    Material dangerMaterial;
    [SerializeField]
    AudioClip collideClip;

    SceneController sceneController;
    AudioSource audioSource;

    // Start is called before the first frame update
    void Start() {
        swordMovement = GetComponent<ThrowMovement>();
        meshRenderer = GetComponent<MeshRenderer>();
        shieldSpawner = GameObject.FindGameObjectWithTag(Statics.BALL_TAG).GetComponent<ShieldSpawner>();
        sceneController = GameObject.FindGameObjectWithTag(Statics.SCENE_CONTROLLER_TAG).GetComponent<SceneController>();
        audioSource = GetComponent<AudioSource>();
    }

    private void OnTriggerEnter(Collider other) {
        if (Statics.DEBUG)
            Debug.Log(gameObject.name + " collides with " + other.gameObject.name);

        if (other.gameObject.tag == Statics.BALL_TAG) {
            if (Statics.DEBUG)
                Debug.Log("Attach it to ball!");
            audioSource.clip = collideClip;
            audioSource.Play();
            swordMovement.stop();
            // Parenting to the ball makes the sword turn with it, and stop() just above disables
            // its own forward motion.
            gameObject.transform.SetParent(other.gameObject.transform);
            shieldSpawner.addSwordObject(this.gameObject);
            meshRenderer.material = dangerMaterial;
            sceneController.hit();
        } else if (!swordMovement.getIsStopped() && other.gameObject.layer == gameObject.layer) {
            SceneController.gameOver();
            if(Statics.DEBUG)
                Debug.Log("gameover!");
        }
    }
}
