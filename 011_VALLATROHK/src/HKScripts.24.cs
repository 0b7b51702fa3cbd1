/*
 * Defines four chart formulas, each of which turns the bar series from the data provider into a
 * single series named Event. Each Run stores the provider before it reads any series, builds named
 * intermediate series, and packages only the event series. Two of the formulas vote across ten
 * lookbacks. Each lookback adds 1 when its reading passes a threshold, and the sum times 10 gives
 * a score from 0 to 100. The other two formulas apply CROSS to an N-bar momentum and zero, and
 * differ only in the order of those two arguments.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System.ComponentModel;

namespace VALLATRO.HK
{
	#region Scripts
    #region HK_Oracle_Bands_Momentum_9_Thru_90_XBS
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Momentum_9_Thru_90_XBS:FormulaBase
    {
        public HK_Oracle_Bands_Momentum_9_Thru_90_XBS():base()
        {
        }

        /// <summary>
        /// Takes no parameters, so the ten lookbacks, 9 through 90 in steps of 9, are fixed in the
        /// code below.
        /// </summary>
        public override JalveVel.Edge.Scripting.FormulaPackage Run(IDataProvider DP)
        {
            DataProvider=DP;
            // Each momentum is CLOSE minus REF(CLOSE, k), with k going 9, 18, 27 and so on up to
            // 90. The MTM5 to MTM50 labels do not match those k values.
            FormulaData MTM5 = CLOSE-REF(CLOSE,9);
            MTM5.Name="MTM5";
            FormulaData MTM10 = CLOSE-REF(CLOSE,18);
            MTM10.Name="MTM10";
            FormulaData MTM15 = CLOSE-REF(CLOSE,27);
            MTM15.Name="MTM15";
            FormulaData MTM20 = CLOSE-REF(CLOSE,36);
            MTM20.Name="MTM20";
            FormulaData MTM25 = CLOSE-REF(CLOSE,45);
            MTM25.Name="MTM25";
            FormulaData MTM30 = CLOSE-REF(CLOSE,54);
            MTM30.Name="MTM30";
            FormulaData MTM35 = CLOSE-REF(CLOSE,63);
            MTM35.Name="MTM35";
            FormulaData MTM40 = CLOSE-REF(CLOSE,72);
            MTM40.Name="MTM40";
            FormulaData MTM45 = CLOSE-REF(CLOSE,81);
            MTM45.Name="MTM45";
            FormulaData MTM50 = CLOSE-REF(CLOSE,90);
            MTM50.Name="MTM50";
            // Each vote is 1 when its momentum is zero or positive, so a flat difference counts as
            // up.
            FormulaData A5 = IF(MTM5>=0,1,0);
            A5.Name="A5";
            FormulaData A10 = IF(MTM10>=0,1,0);
            A10.Name="A10";
            FormulaData A15 = IF(MTM15>=0,1,0);
            A15.Name="A15";
            FormulaData A20 = IF(MTM20>=0,1,0);
            A20.Name="A20";
            FormulaData A25 = IF(MTM25>=0,1,0);
            A25.Name="A25";
            FormulaData A30 = IF(MTM30>=0,1,0);
            A30.Name="A30";
            FormulaData A35 = IF(MTM35>=0,1,0);
            A35.Name="A35";
            FormulaData A40 = IF(MTM40>=0,1,0);
            A40.Name="A40";
            FormulaData A45 = IF(MTM45>=0,1,0);
            A45.Name="A45";
            FormulaData A50 = IF(MTM50>=0,1,0);
            A50.Name="A50";
            // The score runs from 0 to 100 in steps of 10. For example, seven nonnegative momenta
            // give (7)*10 = 70.
            FormulaData t = (A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10;
            t.Name="Total";
            t.SetAttrs("Width2,ColorBlack");
            // This is a 3-bar average of the score. For scores of 70, 80 and 60 it is 70.
            FormulaData ma = MA(t,3);
            ma.Name="TotalA";
            ma.SetAttrs("Width2,ColorRed");
            // The event compares the raw score with its own 3-bar average, so it reacts to the
            // score turning relative to its recent level.
            FormulaData event1 = CROSSBELOW(t,ma);
            event1.Name="Event";
            event1.SetAttrs("width2,colorRed");
            // Only the event goes into the package; Total and TotalA are named and styled but not
            // returned.
            return new JalveVel.Edge.Scripting.FormulaPackage(new FormulaData[]{event1},"");
        }

        public override string LongName
        {
            get { return "Event"; }
        }
        public override string Description
        {
            get { return ""; }
        }
    }
    #endregion
	#region HK_Oracle_Bands_Momentum_XA0
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Momentum_XA0:FormulaBase
    {
        /// <summary>
        /// The framework is expected to fill N from the parameter that the constructor registers.
        /// </summary>
        public double N;
        public HK_Oracle_Bands_Momentum_XA0():base()
        {
            // Registers N as an integer parameter with the strings 3, 3 and 100, which are the
            // default and bounds passed to AddParam.
            AddParam("N","3","3","100","",FormulaParamType.Integer);
        }

        public override JalveVel.Edge.Scripting.FormulaPackage Run(IDataProvider DP)
        {
            DataProvider=DP;
            // N sets the lookback for a single momentum, so this formula watches one horizon
            // instead of voting across ten.
            FormulaData mtm = CLOSE-REF(CLOSE,N);
            mtm.Name="MTM";
            // Compares momentum with the zero line; XB0 passes the same pair in reverse order.
            FormulaData EVENT = CROSS(mtm,0);
            EVENT.Name="Event";
            return new JalveVel.Edge.Scripting.FormulaPackage(new FormulaData[]{EVENT},"");
        }

        public override string LongName
        {
            get { return "Event"; }
        }
        public override string Description
        {
            get { return ""; }
        }
    }
    #endregion
	#region HK_Oracle_Bands_Momentum_XB0
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Momentum_XB0:FormulaBase
    {
        public double N;
        public HK_Oracle_Bands_Momentum_XB0():base()
        {
            AddParam("N","3","3","100","",FormulaParamType.Integer);
        }

        public override JalveVel.Edge.Scripting.FormulaPackage Run(IDataProvider DP)
        {
            DataProvider=DP;
            FormulaData mtm = CLOSE-REF(CLOSE,N);
            mtm.Name="MTM";
            // The arguments are swapped relative to XA0, so this checks the crossing with zero as
            // the first series and momentum as the second.
            FormulaData EVENT = CROSS(0,mtm);
            EVENT.Name="Event";
            return new JalveVel.Edge.Scripting.FormulaPackage(new FormulaData[]{EVENT},"");
        }

        public override string LongName
        {
            get { return "Event"; }
        }
        public override string Description
        {
            get { return ""; }
        }
    }
    #endregion
	#region HK_Oracle_Bands_Money_Flow_Index_10_Thru_100_XA50
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Money_Flow_Index_10_Thru_100_XA50:FormulaBase
    {
        public HK_Oracle_Bands_Money_Flow_Index_10_Thru_100_XA50():base()
        {
        }

        public override JalveVel.Edge.Scripting.FormulaPackage Run(IDataProvider DP)
        {
            DataProvider=DP;
            // Typical price is the mean of high, low and close, and it is multiplied by V below to
            // get money flow.
            FormulaData tp = (HIGH+LOW+CLOSE)/3.0;
            tp.Name="TP";
            FormulaData ltp = REF(tp,1);
            ltp.Name="LTP";
            FormulaData mf = tp*V;
            mf.Name="MF";
            // Flow counts as positive only when typical price rises from the previous bar.
            FormulaData PMF = IF(tp>ltp,mf,0);
            PMF.Name="PMF";
            // An unchanged typical price goes to the negative side because of <=, so each bar's
            // flow lands in exactly one of PMF and NMF.
            FormulaData NMF = IF(tp<=ltp,mf,0);
            NMF.Name="NMF";
            // The ratio of average positive to average negative flow uses windows of 10, 20 and so
            // on up to 100, one per vote. The MR5 to MR50 labels do not match those windows.
            FormulaData MR5 = MA(PMF,10)/MA(NMF,10);
            MR5.Name="MR5";
            // This maps the ratio into 0 to 100. For example, a ratio of 3 gives 100-100/4 = 75.
            // Any positive ratio of 1 or more gives at least 50.
            FormulaData MFI5 = 100-100/(1+MR5);
            MFI5.Name="MFI5";
            FormulaData MR10 = MA(PMF,20)/MA(NMF,20);
            MR10.Name="MR10";
            FormulaData MFI10 = 100-100/(1+MR10);
            MFI10.Name="MFI10";
            FormulaData MR15 = MA(PMF,30)/MA(NMF,30);
            MR15.Name="MR15";
            FormulaData MFI15 = 100-100/(1+MR15);
            MFI15.Name="MFI15";
            FormulaData MR20 = MA(PMF,40)/MA(NMF,40);
            MR20.Name="MR20";
            FormulaData MFI20 = 100-100/(1+MR20);
            MFI20.Name="MFI20";
            FormulaData MR25 = MA(PMF,50)/MA(NMF,50);
            MR25.Name="MR25";
            FormulaData MFI25 = 100-100/(1+MR25);
            MFI25.Name="MFI25";
            FormulaData MR30 = MA(PMF,60)/MA(NMF,60);
            MR30.Name="MR30";
            FormulaData MFI30 = 100-100/(1+MR30);
            MFI30.Name="MFI30";
            FormulaData MR35 = MA(PMF,70)/MA(NMF,70);
            MR35.Name="MR35";
            FormulaData MFI35 = 100-100/(1+MR35);
            MFI35.Name="MFI35";
            FormulaData MR40 = MA(PMF,80)/MA(NMF,80);
            MR40.Name="MR40";
            FormulaData MFI40 = 100-100/(1+MR40);
            MFI40.Name="MFI40";
            FormulaData MR45 = MA(PMF,90)/MA(NMF,90);
            MR45.Name="MR45";
            FormulaData MFI45 = 100-100/(1+MR45);
            MFI45.Name="MFI45";
            FormulaData MR50 = MA(PMF,100)/MA(NMF,100);
            MR50.Name="MR50";
            FormulaData MFI50 = 100-100/(1+MR50);
            MFI50.Name="MFI50";
            // A vote is 1 when its index is 50 or above, which for a positive ratio means average
            // positive flow is at least average negative flow.
            FormulaData S1 = IF(MFI5>=50,1,0);
            S1.Name="A5";
            FormulaData S2 = IF(MFI10>=50,1,0);
            S2.Name="A10";
            FormulaData S3 = IF(MFI15>=50,1,0);
            S3.Name="A15";
            FormulaData S4 = IF(MFI20>=50,1,0);
            S4.Name="A20";
            FormulaData S5 = IF(MFI25>=50,1,0);
            S5.Name="A25";
            FormulaData S6 = IF(MFI30>=50,1,0);
            S6.Name="A30";
            FormulaData S7 = IF(MFI35>=50,1,0);
            S7.Name="A35";
            FormulaData S8 = IF(MFI40>=50,1,0);
            S8.Name="A40";
            FormulaData S9 = IF(MFI45>=50,1,0);
            S9.Name="A45";
            FormulaData S10 = IF(MFI50>=50,1,0);
            S10.Name="A50";
            // Same 0 to 100 score as the momentum voter. Four passing windows give 40.
            FormulaData T = (S1+S2+S3+S4+S5+S6+S7+S8+S9+S10)*10;
            T.Name="Total";
            T.SetAttrs("Width2,ColorBlack");
            FormulaData TA = MA(T,3);
            TA.Name="TotalA";
            TA.SetAttrs("Width2,ColorRed");
            // Unlike the momentum voter, the event here tests the score against the fixed level
            // 50; TA is computed and styled but is not part of the result.
            FormulaData EVENT = CROSSABOVE(T,50);
            EVENT.Name="Event";
            EVENT.SetAttrs("width2,colorGreen");
            return new JalveVel.Edge.Scripting.FormulaPackage(new FormulaData[]{EVENT},"");
        }

        public override string LongName
        {
            get { return "Event"; }
        }
        public override string Description
        {
            get { return ""; }
        }
    }
    #endregion
    #endregion
}
