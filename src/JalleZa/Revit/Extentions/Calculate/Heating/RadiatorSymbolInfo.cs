/*
 * Pairs a Revit family symbol with a power and a length value, and renders them as one
 * semicolon-separated key=value string.
 */
using Autodesk.Revit.DB;

namespace JalleZa.Revit.Extentions.Calculate.Heating
{
    public class RadiatorSymbolInfo
    {
        public FamilySymbol symbol;
        public double Power;
        public double Length;

        public RadiatorSymbolInfo(FamilySymbol symbol, double Power, double Length)
        {
            this.symbol = symbol;
            this.Power = Power;
            this.Length = Length;
        }

        /// <summary>
        /// Needs a non-null symbol. For example, id 123, Power 1500 and Length 0.8 give
        /// "symbolId=123;Power=1500;Length=0.8", with the numbers formatted in the current culture.
        /// </summary>
        public override string ToString()
        {
            return
                "symbolId=" + symbol.Id.ToString()
                + ";" + "Power=" + Power.ToString()
                + ";" + "Length=" + Length.ToString();
        }
    }
}
