/*
 * Builds two chart overlays of evenly spaced price bands. Each class is a FormulaBase subclass
 * whose Run method takes a data provider, derives a centre series from the prices and returns the
 * centre and its bands together as one FormulaPackage. HK_100_SMA_ATR_Bands places seven bands on
 * each side of a doubly averaged typical price, spaced one averaged ATR apart.
 * HK_100_EMA_2Pct_Bands_Smoothed places eight bands on each side of a triple-smoothed close,
 * spaced two percent apart. Each Run assigns the provider before it computes any series.
 */
using System;
using static JalveVel.Edge.Scripting.FormulaBase;
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using DataProvider = JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
    [UserCategoryAttribute("HK")]
    public class HK_100_SMA_ATR_Bands : FormulaBase
    {
        /// <summary>
        /// Averaging length used by every MA call in Run. The constructor registers a "Per"
        /// parameter with the values 100, 20 and 200.
        /// </summary>
        public double PER;

        public HK_100_SMA_ATR_Bands() : base()
        {
            AddParam("Per", "100", "20", "200", "", FormulaParamType.Single);
        }

        public override FormulaPackage Run(DataProvider.IDataProvider DP)
        {
            // Assigned first so that H, L, C and the functions that follow work on this provider's
            // data.
            DataProvider = DP;

            // Averages the typical price (H + L + C) / 3 over PER bars. REF(..., 1) then shifts
            // the result by one bar, so each bar's value comes from the average ending on the bar
            // before it.
            FormulaData MID = REF(MA((H + L + C) / 3, PER), 1);
            MID.Name = "MID";
            MID.SetAttrs("Width3,ColorBlue");
            // Averages MID a second time over PER bars, which makes the centre smoother and slower
            // than MID.
            FormulaData Base = MA(MID, PER);
            Base.Name = "Base";
            // A fixed 10-bar ATR. Multiplying by 1 leaves the values unchanged, and TR smooths the
            // result over PER bars to give the band spacing.
            FormulaData A = 1 * ATR(10);
            A.Name = "A";
            FormulaData TR = MA(A, PER);
            TR.Name = "TR";


            // Bands lie at Base plus or minus k times TR, for k from 1 to 7. For example, with
            // Base 50 and TR 0.8, UB3 is 52.4 and LB3 is 47.6.
            FormulaData UB7 = Base + 7 * TR;
            UB7.Name = "UB7";
            UB7.SetAttrs("width2,colorRed");
            SETTEXTVISIBLE(UB7, false);
            FormulaData UB6 = Base + 6 * TR;
            UB6.Name = "UB6";
            UB6.SetAttrs("width2,colorRed");
            SETTEXTVISIBLE(UB6,false);
            FormulaData UB5 = Base + 5 * TR;
            UB5.Name = "UB5";
            UB5.SetAttrs("width2,colorRed");
            SETTEXTVISIBLE(UB5, false);
            FormulaData UB4 = Base + 4 * TR;
            UB4.Name = "UB4";
            UB4.SetAttrs("width2,colorRed");
            SETTEXTVISIBLE(UB4, false);
            FormulaData UB3 = Base + 3 * TR;
            UB3.Name = "UB3";
            UB3.SetAttrs("width2,ColorRed");
            SETTEXTVISIBLE(UB3, false);
            FormulaData UB2 = Base + 2 * TR;
            UB2.Name = "UB2";
            UB2.SetAttrs("width2,ColorRed");
            SETTEXTVISIBLE(UB2, false);
            FormulaData UB1 = Base + 1 * TR;
            UB1.Name = "UB1";
            UB1.SetAttrs("width2,ColorRed");
            SETTEXTVISIBLE(UB1, false);
            // Cloned so that the centre line can get its own name and style without changing Base,
            // which the bands were computed from.
            FormulaData Cen = Base.Clone();
            Cen.Name = "Cen";
            Cen.SetAttrs("Width3,ColorBlack");
            SETTEXTVISIBLE(Cen, false);
            FormulaData LB1 = Base - 1 * TR;
            LB1.Name = "LB1";
            LB1.SetAttrs("width2,ColorBlue");
            SETTEXTVISIBLE(LB1, false);
            FormulaData LB2 = Base - 2 * TR;
            LB2.Name = "LB2";
            LB2.SetAttrs("width2,ColorBlue");
            SETTEXTVISIBLE(LB2, false);
            FormulaData LB3 = Base - 3 * TR;
            LB3.Name = "LB3";
            LB3.SetAttrs("width2,ColorBlue");
            SETTEXTVISIBLE(LB3, false);
            FormulaData LB4 = Base - 4 * TR;
            LB4.Name = "LB4";
            LB4.SetAttrs("width2,ColorBlue");
            SETTEXTVISIBLE(LB4, false);
            FormulaData LB5 = Base - 5 * TR;
            LB5.Name = "LB5";
            LB5.SetAttrs("width2,colorBlue");
            SETTEXTVISIBLE(LB5, false);
            FormulaData LB6 = Base - 6 * TR;
            LB6.Name = "LB6";
            LB6.SetAttrs("width2,colorBlue");
            SETTEXTVISIBLE(LB6, false);
            FormulaData LB7 = Base - 7 * TR;
            LB7.Name = "LB7";
            LB7.SetAttrs("width2,colorBlue");
            SETTEXTVISIBLE(LB7, false);
            // Fifteen series are returned, ordered from the highest upper band through the centre
            // to the lowest lower band.
            return new FormulaPackage(new FormulaData[] {
                UB7,UB6,UB5,UB4,UB3,UB2,UB1,Cen,
                LB1,LB2,LB3,LB4,LB5,LB6,LB7
                }, "");
        }

        public override string LongName => "";

        public override string Description => "";
    }

    [UserCategoryAttribute("HK")]
    public class HK_100_EMA_2Pct_Bands_Smoothed : FormulaBase
    {
        public HK_100_EMA_2Pct_Bands_Smoothed() : base()
        {
        }

        public override FormulaPackage Run(DataProvider.IDataProvider DP)
        {
            DataProvider = DP;

            // Smooths the close three times: a 100-bar EMA, then a 7-bar EMA of that, then a 5-bar
            // EMA of the result.
            FormulaData A = EMA(EMA(EMA(CLOSE,100),7),5);
            A.Name = "A";
            A.SetAttrs("width4,ColorBlack");
            // Each band scales A by a fixed factor, in 2 percent steps up to 16 percent. For
            // example, with A at 200, AP2 is 204 and AM16 is 168.
            FormulaData AP2 = A * 1.02;
            AP2.Name = "AP2";
            AP2.SetAttrs("width2,ColorRed");
            FormulaData AP4 = A * 1.04;
            AP4.Name = "AP4";
            AP4.SetAttrs("width2,ColorRed");
            FormulaData AP6 = A * 1.06;
            AP6.Name = "AP6";
            AP6.SetAttrs("width2,ColorRed");
            FormulaData AP8 = A * 1.08;
            AP8.Name = "AP8";
            AP8.SetAttrs("width2,ColorRed");
            FormulaData AP10 = A * 1.10;
            AP10.Name = "AP10";
            AP10.SetAttrs("width2,ColorRed");
            FormulaData AP12 = A * 1.12;
            AP12.Name = "AP12";
            AP12.SetAttrs("width2,ColorRed");
            FormulaData AP14 = A * 1.14;
            AP14.Name = "AP14";
            AP14.SetAttrs("width2,ColorRed");
            FormulaData AP16 = A * 1.16;
            AP16.Name = "AP16";
            AP16.SetAttrs("width2,ColorRed");
            FormulaData AM2 = A * 0.98;
            AM2.Name = "AM2";
            AM2.SetAttrs("width2,ColorBlue");
            FormulaData AM4 = A * 0.96;
            AM4.Name = "AM4";
            AM4.SetAttrs("width2,ColorBlue");
            FormulaData AM6 = A * 0.94;
            AM6.Name = "AM6";
            AM6.SetAttrs("width2,ColorBlue");
            FormulaData AM8 = A * 0.92;
            AM8.Name = "AM8";
            AM8.SetAttrs("width2,ColorBlue");
            FormulaData AM10 = A * 0.9;
            AM10.Name = "AM10";
            AM10.SetAttrs("width2,ColorBlue");
            FormulaData AM12 = A * 0.88;
            AM12.Name = "AM12";
            AM12.SetAttrs("width2,ColorBlue");
            FormulaData AM14 = A * 0.86;
            AM14.Name = "AM14";
            AM14.SetAttrs("width2,ColorBlue");
            FormulaData AM16 = A * 0.84;
            AM16.Name = "AM16";
            AM16.SetAttrs("width2,ColorBlue");
            // Text visibility is turned off for the centre line and all sixteen bands.
            SETTEXTVISIBLE(A, false);
            SETTEXTVISIBLE(AP2, false);
            SETTEXTVISIBLE(AP4, false);
            SETTEXTVISIBLE(AP6, false);
            SETTEXTVISIBLE(AP8, false);
            SETTEXTVISIBLE(AP10, false);
            SETTEXTVISIBLE(AP12, false);
            SETTEXTVISIBLE(AP14, false);
            SETTEXTVISIBLE(AP16, false);
            SETTEXTVISIBLE(AM2, false);
            SETTEXTVISIBLE(AM4, false);
            SETTEXTVISIBLE(AM6, false);
            SETTEXTVISIBLE(AM8, false);
            SETTEXTVISIBLE(AM10, false);
            SETTEXTVISIBLE(AM12, false);
            SETTEXTVISIBLE(AM14, false);
            SETTEXTVISIBLE(AM16, false);
            // The centre comes first, then the upper bands going outward, then the lower bands
            // going outward, 17 series in all.
            return new FormulaPackage(new FormulaData[] { A, AP2, AP4, AP6, AP8, AP10, AP12, AP14, AP16, AM2, AM4, AM6, AM8, AM10, AM12, AM14, AM16 }, "");
        }

        public override string LongName => "Bands";

        public override string Description => "";
    }
}
