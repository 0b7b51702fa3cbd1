/*
 * Builds an oscillator from Heikin-Ashi data and returns thirteen series to plot. Price is the
 * mean of the STOCKHEIKINASHI series and its "O" component. data1 is the gap between the 10-bar
 * and 70-bar MA of Price, and data2 smooths that gap with a 10-bar EMA. data1 is then split by
 * sign and by its change from the previous bar into four coloured histograms, framed by 34-bar
 * bands and shaded with fills.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_HA_AG_10_70_10_Osc : FormulaBase
    {
        public HK_HA_AG_10_70_10_Osc()
        {
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            // DP is stored before any series below is built.
            DataProvider = DP;
            FormulaData Length1 = 10.0d;
            Length1.Name = "Length1";
            FormulaData length2 = 70.0d;
            length2.Name = "length2";
            FormulaData length3 = 10.0d;
            length3.Name = "length3";
            FormulaData HC = STOCKHEIKINASHI;
            HC.Name = "HC";
            FormulaData HO = HC["O"];
            HO.Name = "HO";
            FormulaData HH = HC["H"];
            HH.Name = "HH";
            FormulaData HL = HC["L"];
            HL.Name = "HL";
            FormulaData Price = (HO + HC) / 2.0d;
 
            Price.Name = "Price";
            FormulaData data1 = MA(Price, Length1) - MA(Price, length2);
            data1.Name = "data1";
            FormulaData data2 = EMA(MA(Price, Length1) - MA(Price, length2), length3);
            data2.Name = "data2";
            data2.SetAttrs("colorBlue");
            // Con1 and Con2 split data1 by sign, and a value of exactly 0 counts as bull. Con3 and
            // Con4 compare each bar with the one before it.
            FormulaData Con1 = data1 >= 0.0d;
            Con1.Name = "Con1";
            FormulaData Con2 = data1 < 0.0d;
            Con2.Name = "Con2";
            FormulaData Con3 = data1 > REF(data1, 1.0d);
            Con3.Name = "Con3";
            FormulaData Con4 = data1 < REF(data1, 1.0d);
            Con4.Name = "Con4";
            // A bar carries data1 in at most one of these four series, and the other three show 0.
            // If data1 equals its previous value, neither Con3 nor Con4 holds, so all four show 0.
            // Example: data1 of -0.4 after -0.2 meets Con2 and Con4, so only BearFall shows -0.4.
            FormulaData BullRise = IF(Con1 & Con3, data1, 0.0d);
            BullRise.Name = "BullRise";
            BullRise.SetAttrs("Width2,ColorLime");
            FormulaData BullFall = IF(Con1 & Con4, data1, 0.0d);
            BullFall.Name = "BullFall";
            BullFall.SetAttrs("Width2,ColorGreen");
            FormulaData BearFall = IF(Con2 & Con4, data1, 0.0d);
            BearFall.Name = "BearFall";
            BearFall.SetAttrs("Width2,ColorRed");
            FormulaData BearRise = IF(Con2 & Con3, data1, 0.0d);
            BearRise.Name = "BearRise";
            BearRise.SetAttrs("Width2,ColorDarkRed");
            // The band sits 1.3185 STD around the 34-bar MA of data1. With a mean of 2 and an STD
            // of 1, Upper is 3.3185 and Lower is 0.6815.
            FormulaData Upper = MA(MA(Price, Length1) - MA(Price, length2), 34.0d) + 1.3185d * STD(MA(Price, Length1) - MA(Price, length2), 34.0d);
            Upper.Name = "Upper";
            Upper.SetAttrs("Width2,colorViolet");
            FormulaData Lower = MA(MA(Price, Length1) - MA(Price, length2), 34.0d) - 1.3185d * STD(MA(Price, Length1) - MA(Price, length2), 34.0d);
            Lower.Name = "Lower";
            Lower.SetAttrs("Width2,ColorViolet");
            // The constant 1.0 condition fills every bar between each histogram and zero.
            FormulaData tt1 = FILLRGN(1.0d, BullRise, 0.0d);
            tt1.SetAttrs("ExtendLR,Brush#5000FF00");
            FormulaData tt2 = FILLRGN(1.0d, BullFall, 0.0d);
            tt2.SetAttrs("ExtendLR,Brush#50006400");
            FormulaData tt3 = FILLRGN(1.0d, BearRise, 0.0d);
            tt3.SetAttrs("ExtendLR,Brush#508B0000");
            FormulaData tt4 = FILLRGN(1.0d, BearFall, 0.0d);
            tt4.SetAttrs("ExtendLR,Brush#50FF0000");
            // Where data1 equals data2, neither fill applies.
            FormulaData tt5 = FILLRGN(data1 > data2, data1, data2);
            tt5.SetAttrs("Brush#550000FF");
            FormulaData tt6 = FILLRGN(data1 < data2, data1, data2);
            tt6.SetAttrs("Brush#55FF0000");
 
            // data1 itself is not returned. It appears only through the four histogram series.
            return new FormulaPackage(new FormulaData[] { data2, BullRise, BullFall, BearFall, BearRise, Upper, Lower,
                 tt1, tt2, tt3, tt4, tt5, tt6 }, "");
        }
        public override string LongName
        {
            get
            {
                return "OSC";
            }
        }
 
        public override string Description
        {
            get
            {
                return "";
            }
        }
 
    }
}
