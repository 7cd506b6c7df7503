/// <summary>
/// Punto
/// </summary>
internal struct Vertex3
{
    #region Atributos

    /// <summary>
    /// X
    /// </summary>
    private float x;

    /// <summary>
    /// Y
    /// </summary>
    private float y;

    /// <summary>
    /// Z
    /// </summary>
    private float z;

    #endregion

    #region Propiedades

    /// <summary>
    /// X
    /// </summary>
    public float X()
    {
        return x;
    }
    public void X(float value)
    {
        x = value;
    }

    /// <summary>
    /// Y
    /// </summary>
    public float Y()
    {
        return y;
    }
    public void Y(float value)
    {
        y = value;
    }

    /// <summary>
    /// Z
    /// </summary>
    public float Z()
    {
        return z;
    }
    public void Z(float value)
    {
        z = value;
    }

    #endregion
}
