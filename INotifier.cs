/// <summary>
/// Declares one parameterless void Notify call that implementers supply, visible assembly-wide
/// only.
/// </summary>
internal interface INotifier {
    void Notify();
}
