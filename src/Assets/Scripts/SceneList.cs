/// <summary>
/// Names the game's scenes with explicit values from 1 to 9.
/// </summary>
public enum SceneList
{
    Story_Scene = 1,
    Title_Scene = 2,
    Route_Selection = 3,
    Ship_Selection = 4,
    Launch_Land = 5,
    Travel_Scene = 6,
    Mars_Scene = 7,
    Venus_Scene = 8,
    End_Scene = 9
}
