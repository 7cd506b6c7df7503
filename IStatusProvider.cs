/// <summary>
/// GetStatus hands callers an IStatusSource through which readiness and state are queried.
/// </summary>
internal interface IStatusProvider {
    IStatusSource GetStatus();
}
