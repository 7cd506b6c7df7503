/// <summary>
/// Declares one parameterless void Execute operation, visible only inside its assembly.
/// </summary>
internal interface IExecutable {
    void Execute();
}
