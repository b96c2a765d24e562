// Stand-in for the NGUI widgets that the scripts use: a button that can be disabled and a slider.
using UnityEngine;

public class UIButton : MonoBehaviour {
	public bool isEnabled = true;
}

public class UISlider : MonoBehaviour {
	public float value;
}
