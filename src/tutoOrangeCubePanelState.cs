/*
 * Steps of one tutorial panel, mostly alternating shown steps and finger moves, ending at finish.
 */
using System;
/// <summary>
/// Serializable enumeration: tutoOrangeCubePanelState
/// </summary>
[System.Serializable]
public enum tutoOrangeCubePanelState
	{
	showEtape1,
	moveFinger1,
	showEtape2,
	moveFinger2,
	showEtape3,
	showEtape4,
	moveFinger3,
	showEtape5,
	moveFinger4,
	showEtape6,
	finish
	}
