/// <summary>
/// Names the control inputs: speed up or down, four moves, two turns.
/// </summary>
public enum PressedKeyCode{
	SpeedUpPressed,SpeedDownPressed,ForwardPressed,BackPressed,LeftPressed,RightPressed,TurnLeftPressed,TurnRightPressed
}
