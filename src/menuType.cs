/*
 * Twelve menus; the win panel selects MainMenu, EpisodeSelectionMenu or LevelSelectionMenu before
 * loading Menus.
 */
using System;
/// <summary>
/// Serializable enumeration: menuType
/// </summary>
[System.Serializable]
public enum menuType
	{
	MainMenu,
	OptionsMenu,
	MoreUnlockMenu,
	PremiumPresentationMenu,
	EpisodeSelectionMenu,
	LevelSelectionMenu,
	CreditsMenu,
	EasterEggMenu,
	BuyLevelsMenu,
	BuyFullGameMenu,
	GiveRatingMenu,
	ChoosePadMenu
	}
