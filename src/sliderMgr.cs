using UnityEngine;

/// <summary>
/// Scene loader, found on the object named SliderMgr. Scene 1 is the menu and level N is scene N + 1.
/// </summary>
public class sliderMgr : MonoBehaviour {

	public void enableSlider(int scene){
		Application.LoadLevel (scene);
	}
}
