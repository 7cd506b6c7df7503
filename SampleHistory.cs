/// <summary>
/// Holds minimum, maximum and average beside a fixed 15-slot Samples array, which the class itself
/// never fills.
/// </summary>
internal sealed class SampleHistory
{
	public double Minimum;
	public double Maximum;
	public double Average;
	public double[] Samples = new double[15];
}
