using UnityEngine;

/// <summary>
/// Base of the menus shown by the Menus component; each one tears its widgets down in changeMenu
/// before asking Menus for the next menu.
/// </summary>
[System.Serializable]
public abstract class Menu : MonoBehaviour
{
	public abstract void Start();
	
	public abstract void Update();
	
	public abstract void changeMenu(menuType menu);
}
