/*
 * Shared enums name shot directions, goal areas and sound clips, and a delegate reports whether a
 * shot scored and in which area.
 */
using UnityEngine.UI;

using UnityEngine;

public enum Direction
{
	Left,
	Right,
	Both
}

public enum Area
{
	Top,
	Left,
	Right,
	Normal,
	CornerLeft,
	CornerRight,
	None,
}
public enum SOUND_NAME
{
	Shoot,
	GoalKeeper_Catch,
	Whistle,
	Crowd_Goal,
	Crowd_Out,
	Button,
	Ball_Hit_Bar,
	Ball_Hit_Net,
	Ball_Hit_Player_Wall,
	Ball_Hit_Goal,
	Ball_Hit_Goal_Extra,
	BG_Crowd,
	BG_Menu,
	BG_Menu1,
	None,
}

public delegate void GoalEvent( bool isGoal, Area area );
