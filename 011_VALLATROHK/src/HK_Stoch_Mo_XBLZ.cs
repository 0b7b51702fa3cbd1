/*
 * Computes the smoothed oscillator OST and reports as Event the result of crossing LZ, the lower
 * band 1.3185 standard deviations below OST's 34-bar mean, against OST with LZ as the first
 * argument. State series, an N-bar average, a zero line and the upper band are also built and
 * styled, but only Event is packaged. The provider is attached before any price series is read.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Stoch_Mo_XBLZ : FormulaBase
    {
        /// <summary>
        /// Run depends on these lengths, and no code in this class assigns them.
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

        public HK_Stoch_Mo_XBLZ()
        {
            // The four names mirror the public fields, and their values are passed as text.
            base.AddParam("ML", "6", "3", "100", "", FormulaParamType.None);
            base.AddParam("N", "5", "2", "100", "", FormulaParamType.None);
            base.AddParam("SL", "2", "2", "100", "", FormulaParamType.None);
            base.AddParam("STL", "12", "3", "100", "", FormulaParamType.None);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider comes first because base.H and base.L are read on the following line.
            base.DataProvider = DP;
            // The smoothed midpoint offset from the range centre is divided by the smoothed
            // half-range and scaled by 100. A steady midpoint of 2 in a 0–20 range gives −80.
            FormulaData formulaDatum = FormulaBase.EMA(FormulaBase.EMA((base.H + base.L) / 2 - 0.5 * (FormulaBase.HHV(base.H, this.STL) + FormulaBase.LLV(base.L, this.STL)), this.ML), this.SL) / (0.5 * FormulaBase.EMA(FormulaBase.EMA(FormulaBase.HHV(base.H, this.STL) - FormulaBase.LLV(base.L, this.STL), this.ML), this.SL)) * 100;
            formulaDatum.Name = "OST";
            FormulaData formulaDatum1 = formulaDatum >= 0;
            formulaDatum1.Name = "Con1";
            FormulaData formulaDatum2 = formulaDatum < 0;
            formulaDatum2.Name = "Con2";
            // The comparison is with the prior bar's OST, so a bar with no change counts as
            // neither rising nor falling.
            FormulaData formulaDatum3 = formulaDatum > FormulaBase.REF(formulaDatum, 1);
            formulaDatum3.Name = "Con3";
            FormulaData formulaDatum4 = formulaDatum < FormulaBase.REF(formulaDatum, 1);
            formulaDatum4.Name = "Con4";
            // Matching bars carry the OST value and other bars carry 0.
            FormulaData formulaDatum5 = FormulaBase.IF(formulaDatum1 & formulaDatum3, formulaDatum, 0);
            formulaDatum5.Name = "BullRise";
            formulaDatum5.SetAttrs("ColorLime");
            FormulaData formulaDatum6 = FormulaBase.IF(formulaDatum1 & formulaDatum4, formulaDatum, 0);
            formulaDatum6.Name = "BullFall";
            formulaDatum6.SetAttrs("ColorGreen");
            FormulaData formulaDatum7 = FormulaBase.IF(formulaDatum2 & formulaDatum4, formulaDatum, 0);
            formulaDatum7.Name = "BearFall";
            formulaDatum7.SetAttrs("ColorRed");
            FormulaData formulaDatum8 = FormulaBase.IF(formulaDatum2 & formulaDatum3, formulaDatum, 0);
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
            // LZ is the 34-bar mean less 1.3185 deviations. A mean of 0 with a deviation of 20
            // puts it at −26.37.
            FormulaData formulaDatum12 = FormulaBase.MA(formulaDatum, 34) - 1.3185 * FormulaBase.STD(formulaDatum, 34);
            formulaDatum12.Name = "LZ";
            formulaDatum12.SetAttrs("width2,colorViolet");
            // The pair is the one XALZ uses, but in reverse order, with LZ first and OST second.
            FormulaData formulaDatum13 = FormulaBase.CROSS(formulaDatum12, formulaDatum);
            formulaDatum13.Name = "Event";
            // The package carries just the Event series.
            return new FormulaPackage(new FormulaData[] { formulaDatum13 }, "");
        }
    }
}
