/*
 * Computes a smoothed oscillator, OST, from each bar's midpoint and the high-low range, sorts bars
 * into four 1/0 state flags by sign and direction, and returns one Event series. Run does all the
 * work once the provider is attached, and the four public fields set the window and smoothing
 * lengths. An Event needs the rising, non-negative flag to switch on, and the bar before it must
 * have been below zero and moving. An average, a zero line and two band series are also named and
 * styled, but only Event is packaged.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Stoch_Mo_BullRise_XA0 : FormulaBase
    {
        /// <summary>
        /// ML, N, SL and STL are read in Run but never assigned in this class, so their values have
        /// to be set from outside it.
        /// </summary>
        public double ML;

        public double N;

        public double SL;

        public double STL;

        public override string LongName
        {
            get
            {
                return "Event";
            }
        }

        public override string Description
        {
            get
            {
                return "";
            }
        }

        public HK_Stoch_Mo_BullRise_XA0()
        {
            // Each registered name matches a public field one for one, and every value is passed
            // as text.
            base.AddParam("ML", "6", "3", "100", "", FormulaParamType.None);
            base.AddParam("N", "5", "2", "100", "", FormulaParamType.None);
            base.AddParam("SL", "2", "2", "100", "", FormulaParamType.None);
            base.AddParam("STL", "12", "3", "100", "", FormulaParamType.None);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider is attached before base.H and base.L are read on the next line.
            base.DataProvider = DP;
            // The numerator is the midpoint (H+L)/2 minus the centre of the STL-bar HHV/LLV range,
            // smoothed by an EMA over ML and then over SL; the denominator is half that range with
            // the same smoothing. With constant inputs the smoothing has no effect, so a midpoint
            // of 15 in a 0–20 range gives (15−10)/10×100 = 50. A flat range makes the denominator
            // zero.
            FormulaData formulaDatum = FormulaBase.EMA(FormulaBase.EMA((base.H + base.L) / 2 - 0.5 * (FormulaBase.HHV(base.H, this.STL) + FormulaBase.LLV(base.L, this.STL)), this.ML), this.SL) / (0.5 * FormulaBase.EMA(FormulaBase.EMA(FormulaBase.HHV(base.H, this.STL) - FormulaBase.LLV(base.L, this.STL), this.ML), this.SL)) * 100;
            formulaDatum.Name = "OST";
            FormulaData formulaDatum1 = formulaDatum >= 0;
            formulaDatum1.Name = "Con1";
            FormulaData formulaDatum2 = formulaDatum < 0;
            formulaDatum2.Name = "Con2";
            // Con3 and Con4 compare each bar with the bar before it through REF(...,1). A bar
            // whose value is unchanged sets neither, so it falls into none of the four flags.
            FormulaData formulaDatum3 = formulaDatum > FormulaBase.REF(formulaDatum, 1);
            formulaDatum3.Name = "Con3";
            FormulaData formulaDatum4 = formulaDatum < FormulaBase.REF(formulaDatum, 1);
            formulaDatum4.Name = "Con4";
            // These flags hold 1 or 0 rather than the OST value, and the Event test depends on
            // that.
            FormulaData formulaDatum5 = FormulaBase.IF(formulaDatum1 & formulaDatum3, 1, 0);
            formulaDatum5.Name = "BullRise";
            formulaDatum5.SetAttrs("ColorLime");
            FormulaData formulaDatum6 = FormulaBase.IF(formulaDatum1 & formulaDatum4, 1, 0);
            formulaDatum6.Name = "BullFall";
            formulaDatum6.SetAttrs("ColorGreen");
            FormulaData formulaDatum7 = FormulaBase.IF(formulaDatum2 & formulaDatum4, 1, 0);
            formulaDatum7.Name = "BearFall";
            formulaDatum7.SetAttrs("ColorRed");
            FormulaData formulaDatum8 = FormulaBase.IF(formulaDatum2 & formulaDatum3, 1, 0);
            formulaDatum8.Name = "BearRise";
            formulaDatum8.SetAttrs("ColorDarkRed");
            FormulaData formulaDatum9 = FormulaBase.MA(formulaDatum, this.N);
            formulaDatum9.Name = "OSTAvg";
            formulaDatum9.SetAttrs("width2,ColorBlue");
            FormulaData formulaDatum10 = 0;
            formulaDatum10.Name = "ZeroLine";
            formulaDatum10.SetAttrs("ColorBlack");
            FormulaData formulaDatum11 = FormulaBase.MA(formulaDatum, 34) + 1.3185 * FormulaBase.STD(formulaDatum, 34);
            formulaDatum11.Name = "UZ";
            formulaDatum11.SetAttrs("width2,colorViolet");
            FormulaData formulaDatum12 = FormulaBase.MA(formulaDatum, 34) - 1.3185 * FormulaBase.STD(formulaDatum, 34);
            formulaDatum12.Name = "LZ";
            formulaDatum12.SetAttrs("width2,colorViolet");
            // The 0.5 level lies between the only two flag values, so the cross responds to the
            // flag changing. The REF term holds only when the previous OST was negative, and then
            // the previous BullRise was 0, so only a switch from 0 to 1 can pass. For example, OST
            // −1 then −3 sets BearFall; a following 2 sets BullRise and gives an Event.
            FormulaData formulaDatum13 = FormulaBase.CROSS(formulaDatum5, 0.5) & (FormulaBase.REF(formulaDatum7, 1) > 0 | FormulaBase.REF(formulaDatum8, 1) > 0);
            formulaDatum13.Name = "Event";
            // Event is the only series in the package, and an empty string is passed as the second
            // argument.
            return new FormulaPackage(new FormulaData[] { formulaDatum13 }, "");
        }
    }
}
