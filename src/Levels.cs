using UnityEngine;

/// <summary>
/// The level table, filled in the scene: entry i is level i + 1.
/// </summary>
public class Levels : MonoBehaviour
{
	public LevelInfo[] lInfo;
}
