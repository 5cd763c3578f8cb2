/*
 * Declares a delegate type taking one ArrayList and returning nothing.
 */
using UnityEngine;
using System.Collections;

public delegate void ClickCallback(ArrayList _data);
