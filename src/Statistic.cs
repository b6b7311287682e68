/// <summary>
/// What a badge can require.
/// </summary>
public enum Statistic {
    Distance,
    Firewood,
    Marshmallows
}
