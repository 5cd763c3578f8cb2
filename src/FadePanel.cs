/*
 * Fades out a white background shown on top of this panel over one second, then destroys it and
 * tells the Panels component to change panel, with touch locked to the panel from Start onward.
 */
using UnityEngine;
using System;

[Serializable]
public class FadePanel : MonoBehaviour {
	//state machine
	private fadePanelState statePanel;
	
	//Gui
	private Background whiteBackground;
	
	//Managers
	private Panels panels;
	
	public virtual void Start () {
		//panels
		panels = gameObject.GetComponent("Panels") as Panels;
		panels.setLockTouchToPanel(true);
		
		//state machine
		statePanel = fadePanelState.fade;
		
		//Background
		whiteBackground = gameObject.AddComponent("Background") as Background;
		whiteBackground.init("Textures/Interface/white_background",0).show();
	}
	
	public virtual void Update () {
		switch(statePanel){
			case fadePanelState.fade:
				// A nonzero return from anim is treated as the fade having finished, so Finish
				// runs from the next frame on.
				if( whiteBackground.anim("hide_background",typeAnimGui.fadeHide,1f) != 0 ){
					statePanel = fadePanelState.finish;
				}
			break;
			case fadePanelState.finish:
				Finish();
			break;
			default:
			break;
		}
	}
	
	public virtual void Finish () {
		Destroy( whiteBackground.destroy() );
		panels.changePanel();
	}
}
