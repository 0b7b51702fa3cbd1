/*
 * Builds a bar-pressure oscillator SD by smoothing each bar's open and close position within its
 * high-low range with an N-bar EMA and scaling the result by 100. Signal is an SIG-bar MA of SD.
 * Fixed guide lines sit at 65, 50 and 35, and violet zones follow a 34-bar mean of SD plus and
 * minus 1.3185 standard deviations. Four fills shade SD against the 50 line and against Signal.
 */
using System;
using System.ComponentModel;
using System.Drawing;

using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK
{
    [UserCategoryAttribute("HK")]
    public class HK_Morris_Daily_Pressure : FormulaBase
    {
        public HK_Morris_Daily_Pressure()
        {
            AddParam("N", "10", "0", "100");
            AddParam("Sig", "3", "0", "100");
        }

        public double N;
        public double SIG;
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // Ratio is (H-O + C-L) / 2(H-L); a bar with H == L counts as 0.5. Example: O=10,
            // H=12, L=9, C=11 gives (2+2)/6, about 66.7 after scaling.
            FormulaData SD = EMA(IF(H - L == 0, 0.5, ((H - O) + (C - L)) / ((2 * H) - (2 * L)) ), N) * 100;
            SD.Name = "SD";
            SD.SetAttrs("width2,ColorBlack");

            // When O and C lie between L and H, each bar's ratio lies between 0 and 1, so SD and
            // this average of it stay between 0 and 100.
            FormulaData Signal = MA(SD , SIG);
            Signal.Name = "Signal";
            Signal.SetAttrs("Width2,ColorBlue");

            FormulaData SSLine = 65;
            SSLine.Name = "SSLine";
            SSLine.SetAttrs("ColorRed");

            FormulaData FiftyLine = 50;
            FiftyLine.Name = "FiftyLine";
            FiftyLine.SetAttrs("ColorBlack");

            FormulaData TTLine = 35;
            TTLine.Name = "TTLine";
            TTLine.SetAttrs("ColorGreen");

            // For example, a 34-bar mean of 55 with a deviation of 10 puts UpperZone at 68.185 and
            // LowerZone at 41.815.
            FormulaData UpperZone = MA(SD , 34) + 1.3185 * STD(SD , 34);
            UpperZone.Name = "UpperZone";
            UpperZone.SetAttrs("Width2,ColorViolet");

            FormulaData LowerZone = MA(SD , 34) - 1.3185 * STD(SD , 34);
            LowerZone.Name = "LowerZone";
            LowerZone.SetAttrs("Width2,ColorViolet");

            // On bars with SD at or above 50, region runs from 50 up to the lower of SD and
            // Signal. region0 mirrors this below 50 using the higher of the two, so a bar with SD
            // exactly 50 takes this fill.
            FormulaData region = FILLRGN(SD >= 50 , MIN(new FormulaData[2] { SD , Signal }) , 50);
            region.SetAttrs("ExtendLR,Brush#33008000");

            FormulaData region0 = FILLRGN(SD < 50 , MAX(new FormulaData[2] { SD , Signal }) , 50);
            region0.SetAttrs("ExtendLR,Brush#33800000");

            // region1 and region2 split bars by whether SD is above or below Signal. Bars where
            // the two are equal get neither fill.
            FormulaData region1 = FILLRGN(SD > Signal , SD , Signal);
            region1.SetAttrs("Brush#66008000");

            FormulaData region2 = FILLRGN(SD < Signal , SD , Signal);
            region2.SetAttrs("Brush#66800000");

            return new FormulaPackage(new FormulaData[] { SD, Signal, SSLine, FiftyLine, TTLine, UpperZone, LowerZone, region, region0, region1, region2 }, "");
        }

        public override String LongName
        {
            get
            {
                return "Osc";
            }
        }

        public override String Description
        {
            get
            {
                return "";
            }
        }
    }
}
