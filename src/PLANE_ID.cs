using System;

/// <summary>
/// AnimPlane ids of planes that are not menu buttons.
/// </summary>
[Serializable]
public enum PLANE_ID
{
	PLANE_ID_CORPSE_ZOMBIE
}
