/// <summary>
/// The game modes; Program parses one from its first argument into GameUI.
/// </summary>
public enum GameMode { Cup, Police }
