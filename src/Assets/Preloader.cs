/*
 * Loads a scene based on screen height, matching within one pixel of 1136, 1024 or 2048. A height
 * of 960, or any other height, loads MainScenePh4.
 */
using UnityEngine;

public class Preloader : MonoBehaviour {

	// Use this for initialization
	void Start () {
		if(Screen.height <= 1137 && Screen.height >= 1135)
			{
				Application.LoadLevel ("MainScene");
			}
			else if(Screen.height <= 1025 && Screen.height >= 1023)
			{
				Application.LoadLevel ("MainScenePad");
			}
			else if(Screen.height <= 2049 && Screen.height >= 2047)
			{
				Application.LoadLevel ("MainScenePadHD");
			}
			else if(Screen.height <= 961 && Screen.height >= 959)
			{
				Application.LoadLevel ("MainScenePh4");
			}
			else
			{
				Application.LoadLevel ("MainScenePh4");
			}
	}
}
