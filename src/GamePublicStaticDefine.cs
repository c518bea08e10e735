/*
 * Shared game enums. Several are compared by their int value against stored settings or fields, so
 * member order and explicit values matter.
 */
using System;

[Serializable]
public enum PlaneAnimShakeType
{
	Horizontal,
	Vertical,
	Circular
}

[Serializable]
public enum PlaneFlipType
{
	None,
	Horizontal,
	Vertical
}

[Serializable]
public enum RouteType
{
	E_Route1,
	E_Route2,
	E_Route3,
	E_Route4,
	E_Route5,
	E_Route6,
	E_Route7,
	E_Route8,
	E_Route9,
	E_Route10
}

[Serializable]
public enum PlaneAnimType
{
	/// <summary>
	/// Values are powers of two, so kinds combine as bits, e.g. Move | Scale = 5.
	/// </summary>
	None = 0,
	Move = 1,
	Rotate = 2,
	Scale = 4,
	Fade = 8
}

[Serializable]
public enum Language
{
	E_LanguageCN,
	E_LanguageEN,
	E_LanguageJP,
	E_LanguageKO
}

[Serializable]
public enum StoneType
{
	E_STONE_ONE,
	E_STONE_TWO,
	E_STONE_THREE,
	E_STONE_FOUR
}

[Serializable]
public enum TableType
{
	E_ITEM_INDEX,
	E_CHANGE_INDEX,
	E_RECHARGE_INDEX
}

[Serializable]
public enum PropsType
{
	/// <summary>
	/// mine.drawDialog matches usingUtil against these explicit values, not the declaration order:
	/// gun is 0, water 3.
	/// </summary>
	water = 3,
	thong = 1,
	papaw = 2,
	gun = 0
}

[Serializable]
public enum ZombieActionStatus
{
	zombie_action_none,
	zombie_goldbrick,
	zombie_action_hit,
	zombie_action_mining,
	zombie_action_walk,
	zombie_action_over,
	zombie_action_catch,
	zombie_action_max
}
