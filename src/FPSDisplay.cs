using UnityEngine;

/// <summary>
/// Canvas text element for frames per second.
/// </summary>
public class FPSDisplay : MonoBehaviour
{
	float deltaTime; // Between frames
	
	// Update is called once per frame
	void Update ()
	{
		// Moves a tenth of the way toward each new frame time, smoothing out spikes.
		deltaTime += (Time.deltaTime - deltaTime) * 0.1f; // Smoothed frame time
	}

	/// <summary>
	/// Prints in the window.
	/// </summary>
	void OnGUI ()
	{
		int w = Screen.width, h = Screen.height;
		
		GUIStyle style = new GUIStyle();

		// Text height is 2% of the screen height, using integer division.
		Rect rect = new Rect(0, 0, w, h * 2 / 100);
		style.alignment = TextAnchor.UpperLeft;
		style.fontSize = h * 2 / 100;
		style.normal.textColor = new Color (0.0f, 0.0f, 0.5f, 1.0f);

		float ms = deltaTime * 1000.0f;
		// fps comes from the smoothed time, e.g. 0.0167 s gives 16.7 ms and about 60 fps.
		float fps = 1.0f / deltaTime;
		
		string text = string.Format("{0:0.0} ms ({1:0.} fps)", ms, fps);

		GUI.Label(rect, text, style);
	}
}
