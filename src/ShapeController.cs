/*
 * Holds a public button colour that ToUnityColor builds from a packed RGB value.
 */
using UnityEngine;

public class ShapeController : MonoBehaviour
{
	public Color buttonColor = DNUtils.ToUnityColor(0x4FC3A1);
}
