/*
 * Signals the bar on which the midpoint oscillator begins to rise while at or above zero. Run
 * computes OST, its average and its bands, turns sign and bar-to-bar direction into four 0/1 state
 * flags, and returns one Event series from the BullRise flag.
 */
using System;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;
using JalveVel;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_ACC_Red_BullRise : FormulaBase
    {
        public double N;
        public HK_ACC_Red_BullRise()
            : base()
        {
            // 參數設定
			AddParam("N","5","2","100","",FormulaParamType.Int);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider is assigned before any series is built, because the H and L values
            // below are drawn from the data it supplies.
            this.DataProvider = DP;

			var Data0 = MA((H+L)/2,5)-MA((H+L)/2,34)-MA(MA((H+L)/2,5)-MA((H+L)/2,34),5);
			Data0.Name = "OST";
			var Data1 = MA(Data0, N);
			Data1.Name = "OSTAvg";
			Data1.SetAttrs("width2,ColorBlue");
			var Data2 = MA(Data0,34)+1.3185*STD(Data0,34);
			Data2.Name = "UZ";
			Data2.SetAttrs("width2,colorViolet");
			var Data3 = MA(Data0,34)-1.3185*STD(Data0,34);
			Data3.Name = "LZ";
			Data3.SetAttrs("width2,colorViolet");

            var Con1 = Data0 >= 0;
            Con1.Name = "Con1";
            var Con2 = Data0 < 0;
            Con2.Name = "Con2";
            var Con3 = Data0 > REF(Data0, 1);
            Con3.Name = "Con3";
            var Con4 = Data0 < REF(Data0, 1);
            Con4.Name = "Con4";

            var Data4 = IF(Con1 & Con3, 1, 0);
			Data4.Name = "BullRise";
			Data4.SetAttrs("Width2,ColorLime");
			var Data5 = IF(Con1 & Con4, 1, 0);
            Data5.Name = "BullFall";
			Data5.SetAttrs("Width2,ColorGreen");
			var Data6 = IF(Con2 & Con4, 1, 0);
            Data6.Name = "BearFall";
			Data6.SetAttrs("Width2,ColorRed");
			var Data7 = IF(Con2 & Con3, 1, 0);
            Data7.Name = "BearRise";
			Data7.SetAttrs("Width2,ColorDarkRed");

            // A flat bar breaks a run of BullRise, so OST -0.1, 0.2, 0.2, 0.4 fires on the first
            // 0.2 bar and again on the 0.4 bar.
            var Data = CROSS(Data4,0.5);
			Data.Name = "Event";
			return new FormulaPackage(new FormulaData[]{Data},String.Empty);
        }

        public override string LongName { get { return "Event"; } }

        public override string Description { get { return "" ; } }
    }
}
