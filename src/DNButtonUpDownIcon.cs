/*
 * A touchable gui object with three sprite renderer fields: stateUp, stateDown and icon.
 */
using UnityEngine;

public class DNButtonUpDownIcon : DNGuiObject
{
	public SpriteRenderer stateUp, stateDown, icon;
}
