/*
 * Builds six parallel signal tracks from closing prices and returns every intermediate series to
 * the caller. Each track compares a short and a long RSI period, checks whether the close sits at
 * or above one two-pole Butterworth filter, and merges both tests into a side of 1, -1 or 0. A
 * signal series then marks the bars where that side changes. The fields are registered as
 * parameters in the constructor and read inside Run, which builds all series in one pass.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Two_RSI_w_Guppy_MA_Buttered_Filters_Long_Term_Template : FormulaBase
    {
        /// <summary>
        /// The N values set the six filter periods and the R values set twelve RSI periods, which
        /// Run uses in pairs.
        /// </summary>
        public double N1, N2, N3, N4, N5, N6, R1, R10, R11, R12, R2, R3, R4, R5, R6, R7, R8, R9;

        public HK_Two_RSI_w_Guppy_MA_Buttered_Filters_Long_Term_Template() : base()
        {


            // Each call names one field with its value and the strings "0" and "500". With the
            // values given, each RSI pair has a long period four times the short one: R1=30
            // against R2=120, up to R11=60 against R12=240. R10 and R12 are registered out of name
            // order, but Run pairs by name, not by position here.
            base.AddParam("N1", "30", "0", "500", "", FormulaParamType.DEFAULT);
            base.AddParam("N2", "35", "0", "500", "", FormulaParamType.DEFAULT);
            base.AddParam("N3", "40", "0", "500", "", FormulaParamType.DEFAULT);
            base.AddParam("N4", "45", "0", "500", "", FormulaParamType.DEFAULT);
            base.AddParam("N5", "50", "0", "500", "", FormulaParamType.DEFAULT);
            base.AddParam("N6", "15", "0", "500", "", FormulaParamType.DEFAULT);
            base.AddParam("R1", "30", "0", "500", "", FormulaParamType.DEFAULT);
            base.AddParam("R10", "200", "0", "500", "", FormulaParamType.DEFAULT);
            base.AddParam("R11", "60", "0", "500", "", FormulaParamType.DEFAULT);
            base.AddParam("R12", "240", "0", "500", "", FormulaParamType.DEFAULT);
            base.AddParam("R2", "120", "0", "500", "", FormulaParamType.DEFAULT);
            base.AddParam("R3", "35", "0", "500", "", FormulaParamType.DEFAULT);
            base.AddParam("R4", "140", "0", "500", "", FormulaParamType.DEFAULT);
            base.AddParam("R5", "40", "0", "500", "", FormulaParamType.DEFAULT);
            base.AddParam("R6", "160", "0", "500", "", FormulaParamType.DEFAULT);
            base.AddParam("R7", "45", "0", "500", "", FormulaParamType.DEFAULT);
            base.AddParam("R8", "180", "0", "500", "", FormulaParamType.DEFAULT);
            base.AddParam("R9", "50", "0", "500", "", FormulaParamType.DEFAULT);

        }


        #region FormulaBase Members
        public override string LongName
        {
            get { return "Template"; }
        }

        public override string Description
        {
            get { return ""; }
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider is assigned before any series is built below, since CLOSE and the
            // indicator calls come after it.
            base.DataProvider = DP;
            // RSI periods are paired by track: A/B use R1/R2, C/D use R3/R4, and so on through K/L
            // with R11/R12.
            FormulaData rsiA = RSI(CLOSE, R1);
            rsiA.Name = "RSIA";
            FormulaData rsiB = RSI(CLOSE, R2);
            rsiB.Name = "RSIB";
            FormulaData rsiC = RSI(CLOSE, R3);
            rsiC.Name = "RSIC";
            FormulaData rsiD = RSI(CLOSE, R4);
            rsiD.Name = "RSID";
            FormulaData rsiE = RSI(CLOSE, R5);
            rsiE.Name = "RSIE";
            FormulaData rsiF = RSI(CLOSE, R6);
            rsiF.Name = "RSIF";
            FormulaData rsiG = RSI(CLOSE, R7);
            rsiG.Name = "RSIG";
            FormulaData rsiH = RSI(CLOSE, R8);
            rsiH.Name = "RSIH";
            FormulaData rsiI = RSI(CLOSE, R9);
            rsiI.Name = "RSII";
            FormulaData rsiJ = RSI(CLOSE, R10);
            rsiJ.Name = "RSIJ";
            FormulaData rsiK = RSI(CLOSE, R11);
            rsiK.Name = "RSIK";
            FormulaData rsiL = RSI(CLOSE, R12);
            rsiL.Name = "RSIL";
            // Filter A1 goes with the first track and A6 with the sixth, so N6=15 is the shortest
            // filter yet belongs to the track with the longest RSI periods.
            FormulaData ButterA = BUTTERWORTHFILTER_2POLE(CLOSE, N1);
            ButterA.Name = "A1";
            FormulaData ButterB = BUTTERWORTHFILTER_2POLE(CLOSE, N2);
            ButterB.Name = "A2";
            FormulaData ButterC = BUTTERWORTHFILTER_2POLE(CLOSE, N3);
            ButterC.Name = "A3";
            FormulaData ButterD = BUTTERWORTHFILTER_2POLE(CLOSE, N4);
            ButterD.Name = "A4";
            FormulaData ButterE = BUTTERWORTHFILTER_2POLE(CLOSE, N5);
            ButterE.Name = "A5";
            FormulaData ButterF = BUTTERWORTHFILTER_2POLE(CLOSE, N6);
            ButterF.Name = "A6";
            // Each condition is 1 or 0 per bar; the >= means a tie, such as equal RSI values,
            // counts as 1.
            FormulaData Cond1 = IF(rsiA >= rsiB, 1, 0);
            Cond1.Name = "Con1";
            FormulaData Cond2 = IF(CLOSE >= ButterA, 1, 0);
            Cond2.Name = "Con2";
            FormulaData Cond1B = IF(rsiC >= rsiD, 1, 0);
            Cond1B.Name = "Con1B";
            FormulaData Cond2B = IF(CLOSE >= ButterB, 1, 0);
            Cond2B.Name = "Con2B";
            FormulaData Cond1C = IF(rsiE >= rsiF, 1, 0);
            Cond1C.Name = "Con1C";
            FormulaData Cond2C = IF(CLOSE >= ButterC, 1, 0);
            Cond2C.Name = "Con2C";
            FormulaData Cond1D = IF(rsiG >= rsiH, 1, 0);
            Cond1D.Name = "Con1D";
            FormulaData Cond2D = IF(CLOSE >= ButterD, 1, 0);
            Cond2D.Name = "Con2D";
            FormulaData Cond1E = IF(rsiI >= rsiJ, 1, 0);
            Cond1E.Name = "Con1E";
            FormulaData Cond2E = IF(CLOSE >= ButterE, 1, 0);
            Cond2E.Name = "Con2E";
            FormulaData Cond1F = IF(rsiK >= rsiL, 1, 0);
            Cond1F.Name = "Con1F";
            FormulaData Cond2F = IF(CLOSE >= ButterF, 1, 0);
            Cond2F.Name = "Con2F";
            // Side is 1 only when both of its conditions are 1, and -1 only when both are 0. A
            // split such as Cond1=1, Cond2=0 gives 0. Each later track follows the same rule with
            // its own pair of conditions.
            FormulaData Side1 = IF((Cond1 == 1 & Cond2 == 1), 1, IF(Cond1 == 0 & Cond2 == 0, -1, 0));
            Side1.Name = "S1";
            FormulaData Side2 = IF(Cond1B == 1 & Cond2B == 1, 1, IF(Cond1B == 0 & Cond2B == 0, -1, 0));
            Side2.Name = "S2";
            FormulaData Side3 = IF(Cond1C == 1 & Cond2C == 1, 1, IF(Cond1C == 0 & Cond2C == 0, -1, 0));
            Side3.Name = "S3";
            FormulaData Side4 = IF(Cond1D == 1 & Cond2D == 1, 1, IF(Cond1D == 0 & Cond2D == 0, -1, 0));
            Side4.Name = "S4";
            FormulaData Side5 = IF(Cond1E == 1 & Cond2E == 1, 1, IF(Cond1E == 0 & Cond2E == 0, -1, 0));
            Side5.Name = "S5";
            FormulaData Side6 = IF(Cond1F == 1 & Cond2F == 1, 1, IF(Cond1F == 0 & Cond2F == 0, -1, 0));
            Side6.Name = "S6";
            // These shifted copies of each side, one and two bars back, are only returned as
            // output. The Signal formulas below call REF themselves and do not read these
            // variables.
            FormulaData Ref2Side1 = REF(Side1, 2);
            Ref2Side1.Name = "R2S1";
            FormulaData Ref1Side1 = REF(Side1, 1);
            Ref1Side1.Name = "R1S1";
            FormulaData Ref2Side2 = REF(Side2, 2);
            Ref2Side2.Name = "R2S2";
            FormulaData Ref1Side2 = REF(Side2, 1);
            Ref1Side2.Name = "R1S2";
            FormulaData Ref2Side3 = REF(Side3, 2);
            Ref2Side3.Name = "R2S3";
            FormulaData Ref1Side3 = REF(Side3, 1);
            Ref1Side3.Name = "R1S3";
            FormulaData Ref2Side4 = REF(Side4, 2);
            Ref2Side4.Name = "R2S4";
            FormulaData Ref1Side4 = REF(Side4, 1);
            Ref1Side4.Name = "R1S4";
            FormulaData Ref2Side5 = REF(Side5, 2);
            Ref2Side5.Name = "R2S5";
            FormulaData Ref1Side5 = REF(Side5, 1);
            Ref1Side5.Name = "R1S5";
            FormulaData Ref2Side6 = REF(Side6, 2);
            Ref2Side6.Name = "R2S6";
            FormulaData Ref1Side6 = REF(Side6, 1);
            Ref1Side6.Name = "R1S6";
            // The IF tests run in order, so the first match wins. Side moving from 0 or -1 to 1
            // gives 2, and moving from 0 or 1 to -1 gives -2. Falling from 1 to 0 gives 1, falling
            // from -1 to 0 gives -1, and staying on the same side gives 0. For example, sides 1,
            // 1, -1, 0, 0 give signals 0 (if the bar before was also 1), 0, -2, -1, 0.
            FormulaData Signal1 = IF(Side1 == 1 & NOT(REF(Side1, 1) == 1), 2, IF(Side1 == -1 & NOT(REF(Side1, 1) == -1), -2, IF(Side1 == 0 & REF(Side1, 1) == 1, 1, IF(Side1 == 0 & REF(Side1, 1) == -1, -1, 0))));
            Signal1.Name = "Signal1";
            // Same rule as Signal1, applied to Side2; the next four lines repeat it for Side3
            // through Side6.
            FormulaData Signal2 = IF(Side2 == 1 & NOT(REF(Side2, 1) == 1), 2, IF(Side2 == -1 & NOT(REF(Side2, 1) == -1), -2, IF(Side2 == 0 & REF(Side2, 1) == 1, 1, IF(Side2 == 0 & REF(Side2, 1) == -1, -1, 0))));
            Signal2.Name = "Signal2";
            FormulaData Signal3 = IF(Side3 == 1 & NOT(REF(Side3, 1) == 1), 2, IF(Side3 == -1 & NOT(REF(Side3, 1) == -1), -2, IF(Side3 == 0 & REF(Side3, 1) == 1, 1, IF(Side3 == 0 & REF(Side3, 1) == -1, -1, 0))));
            Signal3.Name = "Signal3";
            FormulaData Signal4 = IF(Side4 == 1 & NOT(REF(Side4, 1) == 1), 2, IF(Side4 == -1 & NOT(REF(Side4, 1) == -1), -2, IF(Side4 == 0 & REF(Side4, 1) == 1, 1, IF(Side4 == 0 & REF(Side4, 1) == -1, -1, 0))));
            Signal4.Name = "Signal4";
            FormulaData Signal5 = IF(Side5 == 1 & NOT(REF(Side5, 1) == 1), 2, IF(Side5 == -1 & NOT(REF(Side5, 1) == -1), -2, IF(Side5 == 0 & REF(Side5, 1) == 1, 1, IF(Side5 == 0 & REF(Side5, 1) == -1, -1, 0))));
            Signal5.Name = "Signal5";
            FormulaData Signal6 = IF(Side6 == 1 & NOT(REF(Side6, 1) == 1), 2, IF(Side6 == -1 & NOT(REF(Side6, 1) == -1), -2, IF(Side6 == 0 & REF(Side6, 1) == 1, 1, IF(Side6 == 0 & REF(Side6, 1) == -1, -1, 0))));
            Signal6.Name = "Signal6";

            // All 54 series are returned in the order they were built: 12 RSI, 6 filters, 12
            // conditions, 6 sides, 12 shifted sides and 6 signals. Within each track's group the
            // conditions alternate RSI test then close test. Adding or removing a series here
            // changes the position of every series after it.
            return new FormulaPackage(new FormulaData[] { rsiA, rsiB, rsiC, rsiD, rsiE, rsiF, rsiG, rsiH, rsiI, rsiJ, rsiK, rsiL, ButterA, ButterB, ButterC, ButterD, ButterE, ButterF, Cond1, Cond2, Cond1B, Cond2B, Cond1C, Cond2C, Cond1D, Cond2D, Cond1E, Cond2E, Cond1F, Cond2F, Side1, Side2, Side3, Side4, Side5, Side6, Ref2Side1, Ref1Side1, Ref2Side2, Ref1Side2, Ref2Side3, Ref1Side3, Ref2Side4, Ref1Side4, Ref2Side5, Ref1Side5, Ref2Side6, Ref1Side6, Signal1, Signal2, Signal3, Signal4, Signal5, Signal6  }, "");
        }
        #endregion
    }
}
