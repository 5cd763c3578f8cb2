/*
 * Fourteen states of the main menu: showing and waiting, each button's action, and a four-step
 * exit menu.
 */
using System;
/// <summary>
/// Serializable enumeration: mainMenuState
/// </summary>
[System.Serializable]
public enum mainMenuState
	{
	show,
	wait,
	showMenu,
	hideMenu,
	playButton,
	removeAds,
	levelButton,
	optionsButton,
	creditsButton,
	easterEgg,
	exitMenuShow,
	exitMenuWait,
	exitMenuHide,
	exitMenuExit
	}
