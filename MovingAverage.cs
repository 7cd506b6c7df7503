/// <summary>
/// Update pushes the current Average into the window, then sets Average to the window mean.
/// </summary>
internal sealed class MovingAverage
{
	// Fields
	public int WindowSize = 5;

	public float Average;

    /// <summary>
    /// Static, so all instances share it, and WindowSize must stay at most 15.
    /// </summary>
    private static float[] history = new float[15];

	public bool IsFilled;

	// Methods
	public void Update()
	{
		if (this.IsFilled)
		{
			float f = 0f;
			for (int i = this.WindowSize - 1; i > 0; i--)
			{
				history[i] = history[i - 1];
				f += history[i];
			}
			// With WindowSize 5 and a zeroed history, Average 10 becomes 2.
			history[0] = this.Average;
			f += this.Average;
			this.Average = f / ((float) this.WindowSize);
		}
		else
		{
			for (int j = 0; j < this.WindowSize; j++)
			{
				history[j] = 0f;
			}
			this.Average = 0f;
		}
	}
}
