using UnityEngine;

/// <summary>
/// Deletes all the objects attached to this, also the child of the child... 
/// and so on. When the game finish and restarts, delete all objects.
/// </summary>
public class ResetFactory : MonoBehaviour {
	// Destroy with closures
	public void DestroyAll () {
		// Children are gathered first so the transform hierarchy is not changed while it is being
		// walked.
		System.Collections.Generic.List<GameObject> children = new System.Collections.Generic.List<GameObject>();
		foreach (Transform child in transform)
			children.Add (child.gameObject);
		// Destroy takes effect at the end of the frame, so the children still exist for the rest
		// of this frame.
		children.ForEach (child => Destroy(child));
	}
}
