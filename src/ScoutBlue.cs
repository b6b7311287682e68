/// <summary>
/// Scout subtype that adds nothing; all of its behaviour comes from Scout.
/// </summary>
public class ScoutBlue : Scout
{
}
