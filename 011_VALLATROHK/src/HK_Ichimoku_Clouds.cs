/*
 * Draws an Ichimoku-style chart: Tenkan and Kijun are midpoints of the highest high and lowest low
 * over their periods, the two Senkou lines are shifted by KIJUNPERIOD bars, and Chikou is the
 * close shifted the opposite way. Four fills shade between Senkou A and B and between Tenkan and
 * Kijun, each colored by which line is on top. Line value text is hidden and all series go out in
 * one package.
 */
using JalveVel.Edge;
using System;
using JalveVel.Edge.Scripting;
using DataProvider = JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Ichimoku_Clouds : FormulaBase
    {
        public double TENKANPERIOD;

        //KIJUN-SEN (Base Line): (26-period high + 26-period low)/2) 
        public double KIJUNPERIOD;

        //CHIKOU SPAN 
        public double CHIKOU_PLT;

        //SENKOU SPAN A (Leading Span A) = [9-day Tenkan + 26-day Kijun line]/2]   
   
        public HK_Ichimoku_Clouds()
        {
            this.AddParam("TenkanPeriod","9","0","100", "", FormulaParamType.ENUM);
            this.AddParam("KijunPeriod", "26", "0", "200", "", FormulaParamType.ENUM);
            // Chikou_Plt ranges 0 to 1 and defaults to 0, which leaves the Chikou line empty.
            this.AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.ENUM);
        }

        public override FormulaPackage Run(DataProvider.IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
		    Tenkan.Name = "Tenkan";
            Tenkan.SetAttrs("ColorCyan");

            FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
            Kijun.Name = "Kijun";
            Kijun.SetAttrs("ColorMagenta");

            // When CHIKOU_PLT is 0 every bar gets NaN, so nothing is drawn; any other value uses
            // REF with the negated Kijun period.
            FormulaData Chikou1 = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD));
            Chikou1.Name = "Chikou";
            Chikou1.SetAttrs("ColorBlack");

            FormulaData SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD);
            SenkouA.Name = "SenkouA";
            SenkouA.SetAttrs("colorBlue");

            // Senkou B takes its high and low over twice the Kijun period, 52 bars with the
            // default 26, before the same KIJUNPERIOD shift as Senkou A.
            FormulaData SenkouB = REF((HHV(H, (2 * KIJUNPERIOD)) + LLV(L, (2 * KIJUNPERIOD))) / 2, KIJUNPERIOD);
            SenkouB.Name = "SenkouB";
            SenkouB.SetAttrs("Colorred");

            FormulaData Shard1 = FILLRGN(SenkouA > SenkouB, SenkouA, SenkouB);
            Shard1.SetAttrs("Brush#350000FF");

            // The two conditions exclude each other, so bars where the lines are equal get no fill
            // from either.
            FormulaData Shard2 = FILLRGN(SenkouB > SenkouA, SenkouA, SenkouB);
            Shard2.SetAttrs("Brush#35FF0000");

            FormulaData Shard3 = FILLRGN(Tenkan > Kijun, Tenkan, Kijun);
            Shard3.SetAttrs("Brush#3500FFFF");

            FormulaData Shard4 = FILLRGN(Kijun > Tenkan, Tenkan, Kijun);
            Shard4.SetAttrs("Brush#35FF00FF");

            SETTEXTVISIBLE(Tenkan, false);
            SETTEXTVISIBLE(Kijun, false);
            SETTEXTVISIBLE(Chikou1, false);
            SETTEXTVISIBLE(SenkouA, false);
            SETTEXTVISIBLE(SenkouB, false);
           
            return new FormulaPackage(new FormulaData[] { Tenkan, Kijun, Chikou1, SenkouA, SenkouB, Shard1, Shard2, Shard3, Shard4}, "");
        }

		public override string LongName
		{
			get
			{
				return "Clouds";
			}
		}


		public override string Description
		{
			get
			{
				return "Indicator developed in the late 1930s by Goichi Hosoda who used to be known as Ichimoku Sanjin. He spent 30 years perfecting the technique before releasing his findings to the public in the late 1960s.\n\nIchimoku Kinko Hyo translates to 'one glance equilibrium chart' and is sometimes referred to as 'one glance cloud chart'.";
			}
		}

	}
}
