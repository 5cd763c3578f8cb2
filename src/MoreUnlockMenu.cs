/*
 * Shows a "locked episode" notice and then returns to level selection without waiting for player
 * input. Start builds a title, a subtitle and a padlock sprite, all hidden. Update then runs a
 * three-step state machine: fade all three in, hold on the title's 3.5 wait animation, fade all
 * three out. It then opens the last unlocked group and calls changeMenu, which destroys the three
 * widgets before handing the switch to the Menus component.
 */
using UnityEngine;

[System.Serializable]
public class MoreUnlockMenu : Menu
{
	private Menus menus = null;
	private GiveRatingMenuState stateMenu;
	private Text titleText = null;
	private Text subtitleText = null;
	private GuiSprite iconSprite = null;

	// Use this for initialization
	public override void Start()
	{
		menus = gameObject.GetComponent("Menus") as Menus;
		stateMenu = GiveRatingMenuState.show;
		titleText = gameObject.AddComponent("Text") as Text;
		titleText.init(new Vector3(0.5f, 0.825f), "Episode is locked", Color.black, Screen.height / 8).hide();
		subtitleText = gameObject.AddComponent("Text") as Text;
		subtitleText.init(new Vector3(0.5f, 0.7f), "You must finish more levels to unlock it", Color.black, Screen.height / 18).hide();
		iconSprite = gameObject.AddComponent("GuiSprite") as GuiSprite;
		// The rect starts at minus Screen.width/7 and is 2×(width/7) wide, so the padlock is
		// centred on its anchor; for a width of 1400 it is (-200, -200, 400, 400).
		iconSprite.init(new Vector3(0.5f, 0.375f), "Textures/Interface/padlock_locked", new Rect(-Screen.width/7, -Screen.width/7, Screen.width/3.5f, Screen.width/3.5f)).hide();
	}
	
	// Update is called once per frame
	public override void Update()
	{
		switch(stateMenu)
		{
		// On apparaît à l'écran
		case GiveRatingMenuState.show:
			// Every factor is evaluated each frame because multiplication does not short-circuit,
			// so all three widgets keep animating. The state changes only once all three calls
			// return nonzero.
			if(titleText.anim("show_title", typeAnimGui.fadeShow, 0.5f) * subtitleText.anim("show_title", typeAnimGui.fadeShow, 0.5f) * iconSprite.anim("show_title", typeAnimGui.fadeShow, 0.5f) != 0)
				stateMenu = GiveRatingMenuState.wait;
			break;
		// On attend que le joueur fasse quelque chose
		case GiveRatingMenuState.wait:
			if(titleText.anim("wait_title", typeAnimGui.wait, 3.5f) != 0)
				stateMenu = GiveRatingMenuState.returnMenu;
			break;
		// On retourne au menu
		case GiveRatingMenuState.returnMenu:
			if(titleText.anim("hide_title", typeAnimGui.fadeHide, 0.5f) * subtitleText.anim("hide_title", typeAnimGui.fadeHide, 0.5f) * iconSprite.anim("hide_title", typeAnimGui.fadeHide, 0.5f) != 0)
			{
				// The open episode is set before changeMenu, so the level selection menu starts on
				// the last unlocked group.
				LevelsManager.DefaultLevelsManager().setOpenEpisode(LevelsManager.DefaultLevelsManager().lastUnlockedGroup());
				changeMenu(menuType.LevelSelectionMenu);
			}
			break;
		}
	}
	
	// Change de menu vers celui qu'on veut sur l'objet menus global
	public override void changeMenu(menuType menu)
	{
		Destroy(titleText.destroy());
		Destroy(subtitleText.destroy());
		Destroy(iconSprite.destroy());
		menus.setMenu(menu);
	}
}
