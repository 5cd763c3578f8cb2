/*
 * Keeps one persistent MenuManager that carries a requested menu across scene loads; a caller sets
 * it before loading a scene, and the next reader takes it.
 */
using UnityEngine;

public class MenuManager : MonoBehaviour {
	
	static MenuManager defaultMenuManager;
	static GameObject menuManagerObject;
	menuType mMenu = menuType.MainMenu;
	public void setMenu(menuType _menu){ mMenu = _menu; }
	/// <summary>
	/// Reading consumes the request: it returns the stored menu and resets it to MainMenu, so a
	/// second call gets MainMenu.
	/// </summary>
	public menuType getMenu(){ 
		menuType temp = mMenu;
		mMenu = menuType.MainMenu;
		return temp; 
	}
	public void resetMenu(){ mMenu = menuType.MainMenu; }
	
	public static MenuManager DefaultMenuManager()
    {
        // Set up defaults
		if (!defaultMenuManager)
        {
			menuManagerObject = new GameObject("Default Menu Manager");
            defaultMenuManager = menuManagerObject.AddComponent(typeof(MenuManager)) as MenuManager;
        }
		DontDestroyOnLoad(defaultMenuManager);
        return defaultMenuManager;
    }
	
}
