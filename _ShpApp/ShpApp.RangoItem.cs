/*
 * Plain value struct holding four float fields and the integer field Col, with no behaviour.
 */
namespace _ShpApp
{
    public static partial class ShpApp
    {
        public struct RangoItem
        {
            public float Min;
            public float Valor;
            public float Max;
            public int Col;
            public float ha;
        }
    }
}
