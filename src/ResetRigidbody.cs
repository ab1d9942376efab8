/*
 * Records the object's starting position and rotation in Start. On each later enable it restores
 * that pose and re-enables any HingeJoint2D, undoing a release done by RopeActivator.
 */
using UnityEngine;

public class ResetRigidbody : MonoBehaviour
{
    private Transform StartTr;
    private Vector3 StartPos;
    private Vector3 StartRot;
    private void Start()
    {
        // Only a reference is stored here; it serves as a flag that Start has already run.
        // Position and rotation are copied as values.
        StartTr = gameObject.transform;
        StartPos = StartTr.position;
        StartRot = StartTr.eulerAngles;
    }
    private void OnEnable()
    {
        // On the first activation OnEnable runs before Start, so nothing has been captured yet and
        // the restore is skipped.
        if (StartTr != null)
        {
            gameObject.transform.eulerAngles = StartRot;
            gameObject.transform.position = StartPos;
        }
        if (GetComponent<HingeJoint2D>() != null)
        {
            GetComponent<HingeJoint2D>().enabled = true;
        }
    }

}
