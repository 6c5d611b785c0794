/// <summary>
/// A handler that a formula row keeps for its button.
/// </summary>
public delegate void MainFunc();
