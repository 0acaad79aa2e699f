/// <summary>
/// Two-value state that tells launch apart from land.
/// </summary>
public enum TravelState
{
    Launch,
    Land
}
