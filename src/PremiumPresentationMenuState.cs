using System;
/// <summary>
/// Serializable enumeration: PremiumPresentationMenuState
/// </summary>
[System.Serializable]
public enum PremiumPresentationMenuState
	{
	showCongratulation,
	waitCongratulation,
	hideCongratulation,
	showAnimation,
	waitAnimation,
	goToBuy
	}
