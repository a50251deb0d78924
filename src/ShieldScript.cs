using UnityEngine;

/// <summary>
/// Class for rotate the shield.
/// </summary>
public class ShieldScript : MonoBehaviour {
	public float rotVel = 100f; // Rotation velocity

	private void Update () {
		// rotVel is in degrees per second about the z axis.
		transform.Rotate (Vector3.forward * Time.deltaTime * rotVel); // Rotate over time
	}
}
