/*
 * Counts play time in a copy flagged by GlobalVariables.appPirate, and once enough time has built
 * up it fades in a white background with two lines of text. It holds the message, fades it out and
 * then hands control to the next panel. Start picks the first state and builds the hidden widgets,
 * and Update then steps through the count, show, wait and hide states once per frame. The running
 * total is kept in PlayerPrefs under PiracyTime, so it carries over between sessions and is reset
 * to zero once the message has been shown.
 */
using UnityEngine;

using System;

[System.Serializable]
public class PiracyPanel : MonoBehaviour
{
	// Private variables //

	private Game game;

	private piracyPanelState statePanel;

	private Background whiteBackground;
	private Text piracy1Text;
	private Text piracy2Text;

	private float lastTimeUpdate;

	//////

	public virtual void Start()
	{	
		this.game = this.gameObject.GetComponent("Game") as Game;
		this.game.getPanels().setLockTouchToPanel(false);

		if(GlobalVariables.appPirate)
		{
			this.statePanel = piracyPanelState.count;
			// With the helper active, the message is shown at once and the count is skipped.
			if(this.game.getHelper().isActivate())
				this.statePanel = piracyPanelState.show;
		}
		else
			this.game.getPanels().changePanel();

		this.lastTimeUpdate = Time.time;
		// A stored total already above 42 is cleared at start, so counting begins again from zero.
		if(PlayerPrefs.GetInt("PiracyTime", 0) > 42)
		{	
			PlayerPrefs.SetInt("PiracyTime", 0);
			PlayerPrefs.Save();
		}

		this.whiteBackground = this.gameObject.AddComponent("Background") as Background;
		this.whiteBackground.init("Textures/Interface/white_background", 100).hide();

		this.piracy1Text = this.gameObject.AddComponent("Text") as Text;
		this.piracy1Text.init(new Vector3(0.5f, 0.55f, 100.1f), "You don't succeed to finish the level ?", Color.black, Screen.width/24).hide();

		this.piracy2Text = this.gameObject.AddComponent("Text") as Text;
		this.piracy2Text.init(new Vector3(0.5f, 0.45f, 100.1f), "Piracy makes you stupid, buy the game :)", Color.black, Screen.width/24).hide();
	}

   	public virtual void Update()
   	{
   		switch(this.statePanel)
   		{
	   		case piracyPanelState.count:
	   			// Adds 5 to the stored total each time more than 5 seconds have passed since the
	   			// last add. The total goes 5, 10 and so on up to 40, then 45, so the ninth add is
	   			// the first to pass 42; that switches to show and locks touch to this panel.
	   			if(this.lastTimeUpdate + 5 >= Time.time)
	   				break;

	   			this.lastTimeUpdate = Time.time;
	   			PlayerPrefs.SetInt("PiracyTime", PlayerPrefs.GetInt("PiracyTime", 0) + 5);
	   			PlayerPrefs.Save();

	   			if(PlayerPrefs.GetInt("PiracyTime", 0) > 42)
	   			{
		   			this.statePanel = piracyPanelState.show;
		   			this.game.getPanels().setLockTouchToPanel(true);
	   			}
   				break;

			// The product of the three anim results is nonzero only when each of them is, so the
			// state moves on only after all three return nonzero. The durations are staggered at
			// 0.5, 0.55 and 0.6.
			case piracyPanelState.show:
				// Animation

				if(
					this.whiteBackground.anim("show_piracyPanel", typeAnimGui.fadeShow, 0.5f)
					* this.piracy1Text.anim("show_piracyPanel", typeAnimGui.slideVerticalShow, 0.55f)
					* this.piracy2Text.anim("show_piracyPanel", typeAnimGui.slideVerticalShow, 0.6f) != 0
				){
					PlayerPrefs.SetInt("PiracyTime", 0);
	   				PlayerPrefs.Save();
	   				this.statePanel = piracyPanelState.wait;
				}

				break;
			case piracyPanelState.wait:

				// Holds the message for 8 on the background's wait animation before moving to
				// hide.
				if(this.whiteBackground.anim("wait_piracyPanel", typeAnimGui.wait, 8) != 0
				)
				{
					this.statePanel = piracyPanelState.hide;
				}

				break;
			case piracyPanelState.hide:
				
				if(
					this.whiteBackground.anim("hide_piracyPanel", typeAnimGui.fadeHide, 0.5f)
					* this.piracy1Text.anim("hide_piracyPanel", typeAnimGui.slideVerticalHide, 0.45f)
					* this.piracy2Text.anim("hide_piracyPanel", typeAnimGui.slideVerticalHide, 0.4f) != 0
				)
					this.Finish();

				break;
   		}
   	}

   	public virtual void Finish()
   	{
		// The result of each text's destroy() is passed to Unity's Destroy before changePanel
		// moves on.
		Destroy(this.piracy1Text.destroy());
		Destroy(this.piracy2Text.destroy());

   		this.game.getPanels().changePanel();
   	}
}
