using UnityEngine;

public class BombHandler : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Each bomb instance uses up one bomb when it is created.
        GameObject.FindGameObjectWithTag(Statics.BOMB_SYSTEM_CONTROLLER_TAG).GetComponent<BombSystemController>().consumeBomb();
    }
}
