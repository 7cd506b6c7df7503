/// <summary>
/// Reports readiness as a bool and state as an untyped object, and offers Reset.
/// </summary>
internal interface IStatusSource {
    bool IsReady();
    object GetState();
    void Reset();
}
