using UnityEngine;

/// <summary>
/// Keeps the panel that is open, so the Escape key can close it first.
/// </summary>
public class PanelManager : MonoBehaviour {
	public GameObject current; // Panel open now, none when null

	/// <summary>
	/// Hides the open panel and forgets it; does nothing when none is open.
	/// </summary>
	public void CloseCurrent () {
		if (this.current == null)
			return;
		this.current.SetActive (false);
		this.current = null;
	}
}
