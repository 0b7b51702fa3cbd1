/*
 * Scores how two groups of four EMAs of the bar midpoint are ordered, combines that score with a
 * smoothed, weighted blend of six EMA spreads, and marks the bar where a bearish condition first
 * appears. Run builds every series in one pass. The D group gives a rank from -5 to 5, and the W
 * group gives the same scale times ten. Their sum feeds the Long and Short tests together with the
 * direction of the oscillator OST. Only the Event series is returned to the caller.
 */
using System;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;


namespace VALLATRO.HK
{
    [UserCategory("HK")]
	public class HK_4_EMA_Rank_w_MTF_w_Guppy_MMA_Short : FormulaBase

	{
		/// <summary>
		/// EMA periods read by Run: N1 to N4 set the D group and N5 to N8 set the W group. The
		/// constructor registers them under the same names.
		/// </summary>
		public double N1, N2, N3, N4, N5, N6, N7, N8;
		
		    
		/// <summary>
		/// Registers the eight periods as Double parameters with defaults 3, 6, 9, 12, 15, 30, 45
		/// and 60.
		/// </summary>
		public HK_4_EMA_Rank_w_MTF_w_Guppy_MMA_Short()
			:base()
		{
			AddParam("N1", "3", "0", "100", "", FormulaParamType.Double);
			AddParam("N2", "6", "0", "100", "", FormulaParamType.Double);
			AddParam("N3", "9", "0", "100", "", FormulaParamType.Double);
			AddParam("N4", "12", "0", "100", "", FormulaParamType.Double);
			AddParam("N5", "15", "0", "100", "", FormulaParamType.Double);
			AddParam("N6", "30", "0", "100", "", FormulaParamType.Double);
			AddParam("N7", "45", "0", "100", "", FormulaParamType.Double);
			AddParam("N8", "60", "0", "100", "", FormulaParamType.Double);
		}



		public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			// Set before O, C and CLOSE are read, so the formulas below work on the supplied bars.
			this.DataProvider = DP;
			
			var PRICE=(O+C)/2; PRICE.Name="Price";
			var D1=EMA(PRICE,N1); D1.Name="D1";
			var D2=EMA(PRICE,N2); D2.Name="D2";
			var D3=EMA(PRICE,N3); D3.Name="D3";
			var D4=EMA(PRICE,N4); D4.Name="D4";
			var W1=EMA(PRICE,N5); W1.Name="W1";
			var W2=EMA(PRICE,N6); W2.Name="W2";
			var W3=EMA(PRICE,N7); W3.Name="W3";
			var W4=EMA(PRICE,N8); W4.Name="W4";
			// Each term tests one strict ordering of D1 to D4 from highest to lowest, and these
			// orderings exclude one another, so at most one term is nonzero on a bar. Orderings
			// that put the faster EMAs higher score more, up to 5 for D1>D2>D3>D4, and the
			// mirrored orderings score the negative.
			var DP5=IF(D1>D2 & D2>D3 & D3>D4,5,0); DP5.Name="DP5";
			var DP4C1=IF(D1>D2 & D2>D4 & D4>D3,4,0); DP4C1.Name="DP4C1";
			var DP4C2=IF(D1>D3 & D3>D2 & D2>D4,4,0); DP4C2.Name="DP4C2";
			var DP4C3=IF(D2>D1 & D1>D3 & D3>D4,4,0); DP4C3.Name="DP4C3";
			var DP4=DP4C1+DP4C2+DP4C3; DP4.Name="DP4";
			var DP3=IF(D2>D1 & D1>D4 & D4>D3,3,0); DP3.Name="DP3";
			var DP2C1=IF(D1>D3 & D3>D4 & D4>D2,2,0); DP2C1.Name="DP2C1";
			var DP2C2=IF(D1>D4 & D4>D2 & D2>D3,2,0); DP2C2.Name="DP2C2";
			var DP2C3=IF(D2>D3 & D3>D1 & D1>D4,2,0); DP2C3.Name="DP2C3";
			var DP2C4=IF(D3>D1 & D1>D2 & D2>D4,2,0); DP2C4.Name="DP2C4";
			var DP2=DP2C1+DP2C2+DP2C3+DP2C4; DP2.Name="DP2";
			var DP1C1=IF(D1>D4 & D4>D3 & D3>D2,1,0); DP1C1.Name="DP1C1";
			var DP1C2=IF(D3>D2 & D2>D1 & D1>D4,1,0); DP1C2.Name="DP1C2";
			var DP1=DP1C1+DP1C2; DP1.Name="DP1";
			var DM5=IF(D4>D3 & D3>D2 & D2>D1,-5,0); DM5.Name="DM5";
			var DM4C1=IF(D3>D4 & D4>D2 & D2>D1,-4,0); DM4C1.Name="DM4C1";
			var DM4C2=IF(D4>D2 & D2>D3 & D3>D1,-4,0); DM4C2.Name="DM4C2";
			var DM4C3=IF(D4>D3 & D3>D1 & D1>D2,-4,0); DM4C3.Name="DM4C3";
			var DM4=DM4C1+DM4C2+DM4C3; DM4.Name="DM4";
			var DM3=IF(D3>D4 & D4>D1 & D1>D2,-3,0); DM3.Name="DM3";
			var DM2C1=IF(D2>D4 & D4>D3 & D3>D1,-2,0); DM2C1.Name="DM2C1";
			var DM2C2=IF(D3>D2 & D2>D4 & D4>D1,-2,0); DM2C2.Name="DM2C2";
			var DM2C3=IF(D4>D1 & D1>D3 & D3>D2,-2,0); DM2C3.Name="DM2C3";
			var DM2C4=IF(D4>D2 & D2>D1 & D1>D3,-2,0); DM2C4.Name="DM2C4";
			var DM2=DM2C1+DM2C2+DM2C3+DM2C4; DM2.Name="DM2";
			var DM1C1=IF(D2>D3 & D3>D4 & D4>D1,-1,0); DM1C1.Name="DM1C1";
			var DM1C2=IF(D4>D1 & D1>D2 & D2>D3,-1,0); DM1C2.Name="DM1C2";
			var DM1=DM1C1+DM1C2; DM1.Name="DM1";
			// 22 of the 24 orderings are scored. D2>D4>D1>D3, D3>D1>D4>D2 and any tie between two
			// EMAs leave DRank at 0.
			var DRank=DP5+DP4+DP3+DP2+DP1+DM5+DM4+DM3+DM2+DM1; DRank.Name="DRank";
			
			// Same table for W1 to W4 scaled by ten, so WRank is a multiple of 10 from -50 to 50.
			// TRank therefore keeps both ranks readable: a TRank of -45 can only mean WRank -50
			// with DRank 5.
			var WP5=IF(W1>W2 & W2>W3 & W3>W4,50,0); WP5.Name="WP5";
			var WP4C1=IF(W1>W2 & W2>W4 & W4>W3,40,0); WP4C1.Name="WP4C1";
			var WP4C2=IF(W1>W3 & W3>W2 & W2>W4,40,0); WP4C2.Name="WP4C2";
			var WP4C3=IF(W2>W1 & W1>W3 & W3>W4,40,0); WP4C3.Name="WP4C3";
			var WP4=WP4C1+WP4C2+WP4C3; WP4.Name="WP4";
			var WP3=IF(W2>W1 & W1>W4 & W4>W3,30,0); WP3.Name="WP3";
			var WP2C1=IF(W1>W3 & W3>W4 & W4>W2,20,0); WP2C1.Name="WP2C1";
			var WP2C2=IF(W1>W4 & W4>W2 & W2>W3,20,0); WP2C2.Name="WP2C2";
			var WP2C3=IF(W2>W3 & W3>W1 & W1>W4,20,0); WP2C3.Name="WP2C3";
			var WP2C4=IF(W3>W1 & W1>W2 & W2>W4,20,0); WP2C4.Name="WP2C4";
			var WP2=WP2C1+WP2C2+WP2C3+WP2C4; WP2.Name="WP2";
			var WP1C1=IF(W1>W4 & W4>W3 & W3>W2,10,0); WP1C1.Name="WP1C1";
			var WP1C2=IF(W3>W2 & W2>W1 & W1>W4,10,0); WP1C2.Name="WP1C2";
			var WP1=WP1C1+WP1C2; WP1.Name="WP1";
			var WM5=IF(W4>W3 & W3>W2 & W2>W1,-50,0); WM5.Name="WM5";
			var WM4C1=IF(W3>W4 & W4>W2 & W2>W1,-40,0); WM4C1.Name="WM4C1";
			var WM4C2=IF(W4>W2 & W2>W3 & W3>W1,-40,0); WM4C2.Name="WM4C2";
			var WM4C3=IF(W4>W3 & W3>W1 & W1>W2,-40,0); WM4C3.Name="WM4C3";
			var WM4=WM4C1+WM4C2+WM4C3; WM4.Name="WM4";
			var WM3=IF(W3>W4 & W4>W1 & W1>W2,-30,0); WM3.Name="WM3";
			var WM2C1=IF(W2>W4 & W4>W3 & W3>W1,-20,0); WM2C1.Name="WM2C1";
			var WM2C2=IF(W3>W2 & W2>W4 & W4>W1,-20,0); WM2C2.Name="WM2C2";
			var WM2C3=IF(W4>W1 & W1>W3 & W3>W2,-20,0); WM2C3.Name="WM2C3";
			var WM2C4=IF(W4>W2 & W2>W1 & W1>W3,-20,0); WM2C4.Name="WM2C4";
			var WM2=WM2C1+WM2C2+WM2C3+WM2C4; WM2.Name="WM2";
			var WM1C1=IF(W2>W3 & W3>W4 & W4>W1,-10,0); WM1C1.Name="WM1C1";
			var WM1C2=IF(W4>W1 & W1>W2 & W2>W3,-10,0); WM1C2.Name="WM1C2";
			var WM1=WM1C1+WM1C2; WM1.Name="WM1";
			var WRank=WP5+WP4+WP3+WP2+WP1+WM5+WM4+WM3+WM2+WM1; WRank.Name="WRank";
			
			var TRank=DRank+WRank; TRank.Name="TRank"; TRank.SetAttrs("width2,ColorBlack");
			// OS1 uses CLOSE while OS2 to OS6 use PRICE. Each is a faster EMA minus a slower EMA.
			var OS1=EMA(CLOSE,3)-EMA(CLOSE,30); OS1.Name="OS1";
			var a1=EMA(PRICE,5);
			var b1=EMA(PRICE,35);
			var OS2=a1-b1; OS2.Name="OS2";

			var a2=EMA(PRICE,8);
			var b2=EMA(PRICE,40);
			var OS3=a2-b2; OS3.Name="OS3";

			var a3=EMA(PRICE,10);
			var b3=EMA(PRICE,45);
			var OS4=a3-b3; OS4.Name="OS4";

			var a4=EMA(PRICE,12);
			var b4=EMA(PRICE,50);
			var OS5=a4-b4; OS5.Name="OS5";

			var a5=EMA(PRICE,15);
			var b5=EMA(PRICE,60);
			var OS6=a5-b5; OS6.Name="OS6";
			
			// Weights 1 to 6 sum to 21, so the inner term is a weighted mean that leans on the
			// slower spreads. It is then smoothed twice with a 2-bar MA.
			var OST=MA( MA((OS1+(OS2*2)+(OS3*3)+(OS4*4)+(OS5*5)+(OS6*6))/21,2),2); OST.Name="OST";
			var Con1=(OST>=0); Con1.Name="Con1";
			var Con2=(OST<0); Con2.Name="Con2";
			// Both tests compare OST with the previous bar. When the two values are equal both are
			// false, so neither Long nor Short can hold on that bar.
			var Con3=(OST>REF(OST, 1)); Con3.Name="Con3";
			var Con4=(OST<REF(OST,1)); Con4.Name="Con4";
			
			var BullRise=IF(Con1&Con3, 1, 0); BullRise.Name="BullRise"; BullRise.SetAttrs("Width2,ColorLime");
			var BullFall=IF(Con1&Con4, 1, 0); BullFall.Name="BullFall"; BullFall.SetAttrs("Width2,ColorGreen");
			var BearFall=IF(Con2&Con4, 1, 0); BearFall.Name="BearFall"; BearFall.SetAttrs("Width2,ColorRed");
			var BearRise=IF(Con2&Con3, 1, 0); BearRise.Name="BearRise"; BearRise.SetAttrs("Width2,ColorDarkRed");
			
			// TRank>WRank holds exactly when DRank>0, and Con1 and Con2 split OST by sign. Long
			// therefore means a positive D rank while OST rises, whatever its sign. Short likewise
			// means a negative D rank while OST falls.
			var Long= (TRank>WRank & BullRise==1) | (TRank>WRank & BearRise==1); Long.Name="Long"; Long.SetAttrs("Width2,ColorBlack");
			var Short= (TRank<WRank & BullFall==1) | (TRank<WRank & BearFall==1); Short.Name="Short"; Short.SetAttrs("Width2,ColorBlack");
			var Neutral= NOT(Long) & NOT(Short); Neutral.Name="Neutral"; Neutral.SetAttrs("Width2,ColorBlack");
			// Short is 0 or 1, so crossing 0.5 marks the bar where Short turns on. This is the
			// only series placed in the returned package.
			var Event= CROSSABOVE(Short, 0.5); Event.Name="Event"; Event.SetAttrs("Width2,ColorRed");

			return new FormulaPackage(new FormulaData[] { Event }, "");
		}
		
		
		/// <summary>
		/// Name given for the output, matching the Event series.
		/// </summary>
		public override string LongName
		{
			get { return "Event"; }			
		}

		public override string Description
		{
			get { return ""; }			
		}
	}
}
