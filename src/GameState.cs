/// <summary>
/// Game states named by Gameplay. Edit mode is MouseOn: GameLoop's STATE_ADJUSTING_MODEL.
/// </summary>
public static class GameState
{
    public const int MouseOn = GameLoop.STATE_ADJUSTING_MODEL;
}
