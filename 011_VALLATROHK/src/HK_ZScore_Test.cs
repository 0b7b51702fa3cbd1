/*
 * Measures how far a lagged typical-price average sits from its own recent mean, in standard
 * deviations. Run first builds the BBN-bar mid line and the P1/P2 bands, as the cloud indicator
 * does, and then computes a z-score of that mid line over the same BBN window. It returns the
 * z-score and its 5-bar average. Parameters are registered as doubles in the constructor and read
 * from the public fields of the same names.
 */
using System;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;


namespace VALLATRO.HK
{
    /// <summary>
    /// The category attribute groups this indicator with the other LANDERA scripts in the picker.
    /// </summary>
    [UserCategoryAttribute("HK")]
    public class HK_ZScore_Test : JalveVel.Edge.Scripting.FormulaBase
    {

        /// <summary>
        /// BBN sets both the mid-line window and the window for the z-score mean and deviation.
        /// </summary>
        public double BBN;
        public double P1 ;
        public double P2;

        public HK_ZScore_Test()
        {
            // The trailing FormulaParamType.Double argument registers each value as a double.
            AddParam("BBN", "60", "10", "100" , "", FormulaParamType.Double);
            AddParam("P1", "1", ".8", "3", "" , FormulaParamType.Double);
            AddParam("P2", "2", "0", "4", "" , FormulaParamType.Double);
        }

        public override string LongName
        {
            get
            {
                // The long name is an empty string.
                string s = "";
              
                return s;
            }
        }


        public override string Description
        {
            get { return ""; }
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;

            // Lagged one bar, so bar n uses the typical-price average ending at bar n-1.
            FormulaData boll = REF(MA((H + L + C) / 3, BBN), 1);
            boll.Name = "MID";
            boll.SetAttrs("Width3,ColorBlue");
            FormulaData hibb = boll + P1 * STDP(CLOSE, BBN);
            hibb.Name = "HL";
            hibb.SetAttrs("Width2,ColorBlack");
            FormulaData lowbb = boll - P1 * STDP(CLOSE, BBN);
            lowbb.Name = "LL";
            lowbb.SetAttrs("Width2,ColorBlack");
            FormulaData hibb2 = boll + P2 * STDP(CLOSE, BBN);
            hibb2.Name = "HL2";
            hibb2.SetAttrs("Width2,ColorBlack");
            FormulaData lowbb2 = boll - P2 * STDP(CLOSE, BBN);
            lowbb2.Name = "LL2";
            lowbb2.SetAttrs("Width2,ColorBlack");

            SETTEXTVISIBLE(boll, false);
            SETTEXTVISIBLE(hibb, false);
            SETTEXTVISIBLE(lowbb, false);
            SETTEXTVISIBLE(hibb2, false);
            SETTEXTVISIBLE(lowbb2, false);

            // The STD and the mean are taken on the mid line itself, not on the close.
            FormulaData std = STD(boll, BBN);
            std.Name = "oneSD";
            FormulaData avg_close = SMA(boll, BBN);
            avg_close.Name = "avgClose";

            // Example: a mid line of 105, a mean of 100 and an STD of 2.5 give a z-score of 2.
            FormulaData zscore = (boll - avg_close) / std;
            zscore.Name = "Zscore";
            zscore.SetAttrs("width2,ColorStick");
            // A 5-bar simple average of the z-score.
            FormulaData avgZv = SMA(zscore, 5);
            avgZv.Name = "avgZv";
            avgZv.SetAttrs("width2,ColorBlack");


            return new FormulaPackage(
                     new FormulaData[]{
                         zscore, avgZv , 
                           
                     },
                     "");
        }

    }
}
