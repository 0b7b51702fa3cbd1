/*
 * Plots two pairs of exponential averages of the open/close midpoint and shades the gap inside
 * each pair. In each pair, one average uses the current midpoint and the other uses the midpoint
 * passed through REF. Run builds the N1/R1 pair first, then the N2/R2 pair, and returns all eight
 * series in that order.
 */
using System;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_2_EMA_NDAYS_Diff_Ref : FormulaBase
	{
		/// <summary>
		/// N1 to R2 are never assigned here, but Run reads them, so they must hold values before
		/// Run is called.
		/// </summary>
		public double N1;
		public double N2;
		public double R1;
		public double R2;

		public HK_2_EMA_NDAYS_Diff_Ref()
			: base()
		{
			 
			AddParam("N1", @"4", @"2", @"300", @"", FormulaParamType.Double);
			 
			AddParam("N2", @"34", @"4", @"400", @"", FormulaParamType.Double);
			 
			AddParam("R1", @"1", @"1", @"50", @"", FormulaParamType.Double);
			 
			AddParam("R2", @"1", @"1", @"50", @"", FormulaParamType.Double);
			
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			// Assigned before any series is built, because every expression below reads price
			// series and DP is the only input Run receives.
			this.DataProvider = DP;
			 
			// With OPEN 10 and CLOSE 12, the value fed to EMA is 11.
			FormulaData MA1 = EMA((OPEN + CLOSE) / 2, N1);
			MA1.Name = @"MA1";
			MA1.SetAttrs(@"width2,ColorBlue");
			 
			FormulaData MA1R = EMA(REF((OPEN + CLOSE) / 2, R1), N1);
			MA1R.Name = @"MA1R";
			MA1R.SetAttrs(@"width2,ColorRed");
			 
			// Shades only where MA1 is above MA1R, and the next fill covers the opposite case. On
			// bars where the two are equal, neither condition holds and nothing is shaded.
			FormulaData f0001 = FILLRGN(MA1 > MA1R, MA1, MA1R);
			f0001.SetAttrs(@"Brush#300000FF");
			 
			FormulaData f0002 = FILLRGN(MA1R > MA1, MA1R, MA1);
			f0002.SetAttrs(@"Brush#30FF0000");
			 
			FormulaData MA2 = EMA((OPEN + CLOSE) / 2, N2);
			MA2.Name = @"MA2";
			MA2.SetAttrs(@"width2,ColorBlue");
			 
			FormulaData MA2R = EMA(REF((OPEN + CLOSE) / 2, R2), N2);
			MA2R.Name = @"MA2R";
			MA2R.SetAttrs(@"width2,ColorRed");
			 
			FormulaData f0004 = FILLRGN(MA2 > MA2R, MA2, MA2R);
			f0004.SetAttrs(@"Brush#700000FF");
			 
			FormulaData f0005 = FILLRGN(MA2R > MA2, MA2R, MA2);
			f0005.SetAttrs(@"Brush#70FF0000");
			 
			return new FormulaPackage(new FormulaData[] {MA1,MA1R,f0001,f0002,MA2,MA2R,f0004,f0005}, "");
			
		}

        public override string LongName
        {
			get { return "Plot Ema's"; }
        }

        public override string Description
        {
			get { return ""; }
        }

    }
}
