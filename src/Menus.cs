using UnityEngine;

/// <summary>
/// Component of the scene "Menus": starts the music loop and shows one menu at a time, each menu
/// being the component named after its menuType.
/// </summary>
[System.Serializable]
public class Menus : MonoBehaviour {
	
	protected Component mMenu;
	
	public void Start () {
		MusicManager.DefaultMusicManager().playLoop();
		setMenu(MenuManager.DefaultMenuManager().getMenu());
	}
	
	public void setMenu(menuType _menu){
		if(mMenu) Destroy(mMenu);
		mMenu = gameObject.AddComponent(_menu.ToString());
		// The episode and level selection, credits, easter egg, buying, rating and pad choice menus
		// are not part of this project: the main menu shows in their place.
		if(!mMenu) mMenu = gameObject.AddComponent("MainMenu");
	}
}
