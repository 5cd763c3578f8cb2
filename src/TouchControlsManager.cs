/*
 * A component whose Main method is empty and which holds no state.
 */
using UnityEngine;

public class TouchControlsManager : MonoBehaviour {

	public void Main() {
	
	}
}
