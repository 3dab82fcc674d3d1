/*
 * Spins this object about its local Y axis each frame once an axis has been set. Setting the axis
 * tilts the parent holder about Z and re-parents this object under it.
 */
using UnityEngine;

public class Rotator : MonoBehaviour
{
    [SerializeField]
    private float rotationSpeed = 10f;

    Vector3 axis;
    bool axisSet = false;
    GameObject objectHolder;
    // Start is called before the first frame update
    void Start()
    {
        objectHolder = transform.parent.gameObject;
    }

    // Update is called once per frame
    void Update()
    {
        if (axisSet)
        {
            transform.localEulerAngles += new Vector3(0, rotationSpeed * Time.deltaTime, 0);
        }
    }

    public void setRotationAxis(Vector3 newAxis)
    {
        // Detaching first lets the holder turn without carrying this object along. Because the
        // object keeps its world orientation, only later spins follow the new tilt.
        objectHolder.transform.DetachChildren();
        axisSet = true;
        objectHolder.transform.rotation = Quaternion.Euler(new Vector3(0, 0, UTILS.getZAngle(newAxis)));
        transform.SetParent(objectHolder.transform);
    }
}
