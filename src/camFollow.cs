/*
 * Keeps the camera at the offset from target it had at Start, easing toward that point each
 * physics step.
 */
using UnityEngine;

public class camFollow : MonoBehaviour
{
	public Transform target;            
	public float smoothing = 5f;        

	Vector3 offset;                     


	void Start ()
	{
		offset = transform.position - target.position;
	}


	void FixedUpdate ()
	{
		Vector3 targetCamPos = target.position + offset;
		// The Lerp factor is smoothing times the step. For example, 5 × 0.02 = 0.1, so each step
		// closes a tenth of the remaining gap.
		transform.position = Vector3.Lerp(transform.position, targetCamPos, smoothing * Time.deltaTime);
	}
}
