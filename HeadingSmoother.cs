/// <summary>
/// Smooths Heading by passing it, each new reading and one gain to Angle.HeadingFilter.
/// </summary>
internal sealed class HeadingSmoother
{
	private static float KAlFaGainInForwardDirection = 0.6f;

	// Fields
	public bool IsActive;

	public bool IsStable;

	public bool IsInverted;

	public float Heading;

	public float Target;

	public void Filter(float NewHeadingValue)
	{
		Heading = _GarnoRa.GeometryGua.Angle.HeadingFilter(Heading, NewHeadingValue, KAlFaGainInForwardDirection);
	}

    public float GetSmoothing()
    {
        return KAlFaGainInForwardDirection;
    }

    public void SetSmoothing(float AValue)
    {
        // The gain is static, so this changes it for every HeadingSmoother instance.
        KAlFaGainInForwardDirection = AValue;
    }
}
