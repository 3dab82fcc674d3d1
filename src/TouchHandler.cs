/*
 * Spawns the selected throw prefab at a clicked world point, rotated by its Z angle, and plays the
 * shooting sound. While rotation is enabled, it also resets the ball's rotation axis to that
 * point. Other components change the prefab index and the rotation flag.
 */
using UnityEngine;
using UnityEngine.EventSystems;
 
public class TouchHandler : MonoBehaviour {
    [SerializeField]
    GameObject[] throwPrefab;
    [SerializeField]
    AudioClip shootingClip;

    int currentThrowIndex = Statics.SWORD_THROW_INDEX;
    Rotator rotator;
    AudioSource audioSource;
    bool isRotatorItem = true;

    void Start() {
        rotator = GameObject.FindGameObjectWithTag(Statics.BALL_TAG).GetComponent<Rotator>();
        audioSource = GetComponent<AudioSource>();
    }

    public void handleClick(Vector3 worldPoint) {
        audioSource.clip = shootingClip;
        audioSource.Play();
        Instantiate(throwPrefab[currentThrowIndex], worldPoint, Quaternion.Euler(0, 0, UTILS.getZAngle(worldPoint)));
        if (isRotatorItem)
        {
            rotator.setRotationAxis(worldPoint);
        }
    }

    public void setCurrentThrowIndex(int newIndex) {
        currentThrowIndex = newIndex;
    }

    public void setRotatorItem(bool newRotator) {
        isRotatorItem = newRotator;
    }
}
