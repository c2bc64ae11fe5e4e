/// <summary>
/// Six actions, each with a left and a right variant, for twelve values.
/// </summary>
public enum Direzione {Left, Right, StopLeft, StopRight, JumpLeft, JumpRight, PickLeft, PickRight, DashLeft, DashRight, DamageRight, DamageLeft};
