/// <summary>
/// Nine placements: SetMatrix takes value % 3 as column and value / 3 as row.
/// </summary>
public enum MenuAlignment {
    UpperLeft, UpperCenter, UpperRight,
    MiddleLeft, MiddleCenter, MiddleRight,
    LowerLeft, LowerCenter, LowerRight
}
