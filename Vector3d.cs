/// <summary>
/// Mutable holder for three double components, X, Y and Z.
/// </summary>
internal sealed class Vector3d
{
	public double X;
	public double Y;
	public double Z;
}
