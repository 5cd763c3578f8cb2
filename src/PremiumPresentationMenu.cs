/*
 * Plays an end-of-version presentation. Two lines of text slide in, hold and fade out, then a
 * six-image sprite animation plays. Finally a white mask fades in before the menu changes. Each
 * frame, Update first reads the active control scheme, and a skip input moves the state straight
 * to goToBuy from any stage. Each state advances only when its anim call returns nonzero.
 * changeMenu destroys every GUI element created here and hands control to the Menus component.
 */
using UnityEngine;
using System;

[Serializable]
public class PremiumPresentationMenu : MonoBehaviour {
	//menus
	private Menus menus;
	
	//state machine
	private PremiumPresentationMenuState stateMenu;
	
	//Gui
	private Text cubotFreemiumText;
	private Text cubotPremiumText;
	private GuiAnimSprite slider;
	private Background maskBackground;
	
	//first time tap
	protected float firstTapTime;
	
	public virtual void Start () {
		//Menus
		menus = gameObject.GetComponent("Menus") as Menus;
		
		//state machine
		stateMenu = PremiumPresentationMenuState.showCongratulation;
		
		//Background
		maskBackground = gameObject.AddComponent("Background") as Background;
		// Created hidden and only faded in during goToBuy, just before the menu changes.
		maskBackground.init("Textures/Interface/white_background",1000).hide();
		//Text
		string textToShow1 = (!GlobalVariables.appDemo) ?
							 "It's the end of Cubot Freemium," :
							 "It's the end of Cubot Demo,";
		string textToShow2 = (!GlobalVariables.appDemo) ?
							 "upgrade to Cubot Premium to unlock ..." :
							 "in the full game, there will ...";
		cubotFreemiumText = gameObject.AddComponent("Text") as Text;
		cubotFreemiumText.init(new Vector3(0.5f,0.55f,10.1f),
							   textToShow1,
							   Color.black,
							   Screen.height / 14 ).hide();
		cubotPremiumText = gameObject.AddComponent("Text") as Text;
		cubotPremiumText.init(new Vector3(0.5f,0.45f,10.1f),
							  textToShow2,
							  Color.black,
							  Screen.height / 14 ).hide();
	}
	
	public virtual void Update () {
		//check pressing start button or mouse tap on screen
		standaloneControlsType standaloneControlsUsed = 
					   	StandaloneControlsManager.DefaultStandaloneControlsManager().getControlsUsed();
		if( standaloneControlsUsed == standaloneControlsType.Mouse ) {
			if( Input.GetKey( KeyCode.Escape )) {
				stateMenu = PremiumPresentationMenuState.goToBuy;
			}
			
			if( Input.GetMouseButtonUp(0) ) {
				// A second release within 0.5 s counts as a double tap and skips. Example:
				// releases at 3.0 s and 3.4 s skip, while 3.0 s and 3.6 s just restart the timer
				// at 3.6 s.
				if( Time.time - firstTapTime <= 0.5f &&  Time.time != firstTapTime ) {
					firstTapTime = 0;
					stateMenu = PremiumPresentationMenuState.goToBuy;
				}
				else {
					firstTapTime = Time.time;
				}
			}
		}
		else if( standaloneControlsUsed == standaloneControlsType.Xbox360Pad ) {
			if( Input.GetButtonUp("360Pad Start") || 
				Input.GetButtonUp("360Pad B") ) {
				stateMenu = PremiumPresentationMenuState.goToBuy;
			}
		}
		else if( standaloneControlsUsed == standaloneControlsType.Ps3Pad ) {
			if( Input.GetButtonUp("PS3Pad Start") || 
				Input.GetButtonUp("PS3Pad Circle") ) {
				stateMenu = PremiumPresentationMenuState.goToBuy;
			}
		}

		//update
		switch(stateMenu){
			case PremiumPresentationMenuState.showCongratulation:
				// With &&, the wait anim only runs once the slide has returned nonzero, so the
				// text slides in first and then holds for 0.5 s.
				if( cubotFreemiumText.anim("show_congratulation",typeAnimGui.slideVerticalShow,0.5f) != 0 &&
					cubotFreemiumText.anim("wait_congratulation",typeAnimGui.wait,0.5f) != 0  ) {
					stateMenu = PremiumPresentationMenuState.waitCongratulation;
				}
			break;
			case PremiumPresentationMenuState.waitCongratulation:
				if( cubotPremiumText.anim("show_congratulation",typeAnimGui.slideInvertVerticalShow,0.5f) != 0 &&
					cubotPremiumText.anim("wait_congratulation",typeAnimGui.wait,3f) != 0  ) {
					stateMenu = PremiumPresentationMenuState.hideCongratulation;
				}
			break;
			case PremiumPresentationMenuState.hideCongratulation:
				// Multiplying instead of using && makes both fade-outs run every frame; the
				// product is nonzero only when both have finished.
				if( cubotFreemiumText.anim("hide_congratulation",typeAnimGui.fadeHide,0.5f) *
					cubotPremiumText.anim("hide_congratulation",typeAnimGui.fadeHide,0.5f) != 0 ) {
					stateMenu = PremiumPresentationMenuState.showAnimation;
				}
			break;
			case PremiumPresentationMenuState.showAnimation:
				// Built on first entry to this state, so the six slide textures load only if the
				// text stage was not skipped.
				if( slider == null ) {
					slider = gameObject.AddComponent("GuiAnimSprite") as GuiAnimSprite;
					slider.init(new Vector3(0.5f,0.5f,20f),
								new String[] {
									"Textures/PremiumPresentation/slide_1",
								    "Textures/PremiumPresentation/slide_2",
								    "Textures/PremiumPresentation/slide_3",
								    "Textures/PremiumPresentation/slide_4",
								    "Textures/PremiumPresentation/slide_5",
								    "Textures/PremiumPresentation/slide_6"},
								3f,
								new Rect(-16f/9 * Screen.height/(2.5f),-Screen.height/(2.5f),16f/9 * Screen.height/1.25f,Screen.height/1.25f) ).hide();
				}
				
				if( slider.anim("show_slider",typeAnimGui.fadeShow,0.25f) != 0 ) {
					stateMenu = PremiumPresentationMenuState.waitAnimation;
				}
			break;
			case PremiumPresentationMenuState.waitAnimation:
				// Shows the slides for 17.5 s, then destroys the slider and moves on to goToBuy.
				if( slider.anim("wait_slider",typeAnimGui.wait,17.5f) != 0 ) {
					stateMenu = PremiumPresentationMenuState.goToBuy;
					
					Destroy( slider.destroy() );
				}
			break;
			case PremiumPresentationMenuState.goToBuy:	
				// The menu changes only after the mask has fully faded in, whether this state was
				// reached normally or by a skip.
				if( maskBackground.anim("show_mask",typeAnimGui.fadeShow,0.25f) != 0 ) {
					if (!GlobalVariables.appDemo) {
						changeMenu(menuType.BuyFullGameMenu);
					}else{
						changeMenu(menuType.MainMenu);
					}
				}
			break;
			default:
			break;
		}
	}
	
	public virtual void changeMenu( menuType menu ) {
		Destroy( cubotFreemiumText.destroy() );
		Destroy( cubotPremiumText.destroy() );
		Destroy( maskBackground.destroy() );
		// slider is null if the presentation was skipped before showAnimation.
		if( slider != null ) {
			Destroy( slider.destroy() );
		}
		menus.setMenu(menu);
	}
}
