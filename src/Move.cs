/// <summary>
/// The order matters: a player's key index is cast straight to these values.
/// </summary>
public enum Move { punch, block, kick }
