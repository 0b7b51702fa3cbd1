using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	/// <summary>
	/// Formula to plot Dot with ATR bands
	/// </summary>
	[UserCategory("HK")]
	public class HK_PL_Dot_w_ATR_Bands_in_Tenths_50 : FormulaBase
	{
		public double LB;

		public HK_PL_Dot_w_ATR_Bands_in_Tenths_50()
		{
			// LB is restricted to whole numbers from 0 to 100 with default 1; it drives both the
			// plot shift and the slope lookback.
			this.AddParam("LB", "1", "0", "100", "", FormulaParamType.FT_INT);
		}
		public override FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider = DP;

			//===== ADD YOUR RESULTS SERIES =======
			FormulaData D50 = REF(MA((H + L + C) / 3, 50), LB);
			D50.Name = "D50";
			D50.SetAttrs("width2,ColorBlue"); //Use attrs = "" not to plot

		
			FormulaData D18 = REF(MA((H + L + C) / 3, 18), LB);
			D18.Name = "D18";
			D18.SetAttrs("Width2,ColorBlue"); //Use attrs = "" not to plot

			FormulaData D6 = REF(MA((H + L + C) / 3, 6), LB);
			D6.Name = "D6";
			D6.SetAttrs("Width2,ColorBlue"); //Use attrs = "" not to plot

		
			FormulaData D3 = REF(MA((H + L + C) / 3, 3), LB);
			D3.Name = "D3";
			D3.SetAttrs("Width2,ColorBlue"); //Use attrs = "" not to plot


			// Each D series is compared with itself shifted back another LB bars, so with LB=1 the
			// slope test spans bars t-1 against t-2; equal values count as rising, and exactly one
			// of up/dn is non-NaN on each bar.
			FormulaData D50up = IF(D50 >= REF(D50, LB), D50, double.NaN);
			D50up.Name = "D50up";
			D50up.SetAttrs("colorCyan,partline,width3"); //Use attrs = "" not to plot


			FormulaData D50dn = IF(D50 < REF(D50, LB), D50, double.NaN);
			D50dn.Name = "D50dn";
			D50dn.SetAttrs("colorBlue,partline,width3"); //Use attrs = "" not to plot


			FormulaData D18up = IF(D18 >= REF(D18, LB), D18, double.NaN);
			D18up.Name = "D18up";
			D18up.SetAttrs("colorRed,partline,width3"); //Use attrs = "" not to plot


			FormulaData D18dn = IF(D18 < REF(D18, LB), D18, double.NaN);
			D18dn.Name = "D18dn";
			D18dn.SetAttrs("colorDarkRed,partline,width3"); //Use attrs = "" not to plot


			
			FormulaData D6up = IF(D6 >= REF(D6, LB), D6, double.NaN);
			D6up.Name = "D6up";
			D6up.SetAttrs("colorGreen,partline,width3"); //Use attrs = "" not to plot


			FormulaData D6dn = IF(D6 < REF(D6, LB), D6, double.NaN);
			D6dn.Name = "D6dn";
			D6dn.SetAttrs("colorDarkGreen,partline,width3"); //Use attrs = "" not to plot


			FormulaData D3up = IF(D3 >= REF(D3, LB), D3, double.NaN);
			D3up.Name = "D3up";
			D3up.SetAttrs("colorGreen,partline,width3"); //Use attrs = "" not to plot


			FormulaData D3dn = IF(D3 < REF(D3, LB), D3, double.NaN);
			D3dn.Name = "D3dn";
			D3dn.SetAttrs("colorDarkGreen,partline,width3"); //Use attrs = "" not to plot

			FormulaData Mx3 = MAX(D3, D6);
			Mx3.Name = "Mx3";

			FormulaData Mn3 = MIN(D3, D6);
			Mn3.Name = "Mn3";

			FormulaData Mx6 = MAX(D6, D18);
			Mx6.Name = "Mx6";

			FormulaData Mn6 = MIN(D6, D18);
			Mn6.Name = "Mn6";

			FormulaData Mx18 = MAX(D18, D50);
			// Mx18 and Mn18 are named but never used by any fill or returned, so changing them has
			// no effect on the chart.
			Mx18.Name = "Mx18";

			FormulaData Mn18 = MIN(D18, D50);
			Mn18.Name = "Mn18";

			// P3 and N3 have complementary conditions, so the space between D3 and D6 is always
			// shaded in exactly one of the two colours.
			FormulaData P3 = FILLRGN(D3 >= D6, D3, D6);
			P3.SetAttrs("Brush#8000FFFF"); //"PencilColor, LineWidth, LineStyle, FillArea, FillPattern, Brush#RRGGBB, Gradient#Color1#Color2#Gradient Type"

			FormulaData N3 = FILLRGN(D3 < D6, D3, D6);
			N3.SetAttrs("Brush#80FF00FF"); //"PencilColor, LineWidth, LineStyle, FillArea, FillPattern, Brush#RRGGBB, Gradient#Color1#Color2#Gradient Type"

			// UP3 shades only when both D3 and D6 are above D18, and UP2 only when both are below
			// it, so bars where D18 sits between them get no fill here.
			FormulaData UP3 = FILLRGN(Mn3 > D18, Mn3, D18);
			UP3.SetAttrs("Brush#15FF0000"); //"PencilColor, LineWidth, LineStyle, FillArea, FillPattern, Brush#RRGGBB, Gradient#Color1#Color2#Gradient Type"

			FormulaData UP2 = FILLRGN(Mx3 < D18, Mx3, D18);
			UP2.SetAttrs("Brush#45FF0000"); //"PencilColor, LineWidth, LineStyle, FillArea, FillPattern, Brush#RRGGBB, Gradient#Color1#Color2#Gradient Type"

			// DN3 and DN2 apply the same rule to D6, D18 and D50.
			FormulaData DN3 = FILLRGN(Mn6 > D50, Mn6, D50);
			DN3.SetAttrs("Brush#150000FF"); //"PencilColor, LineWidth, LineStyle, FillArea, FillPattern, Brush#RRGGBB, Gradient#Color1#Color2#Gradient Type"

			FormulaData DN2 = FILLRGN(Mx6 < D50, Mx6, D50);
			DN2.SetAttrs("Brush#450000FF"); //"PencilColor, LineWidth, LineStyle, FillArea, FillPattern, Brush#RRGGBB, Gradient#Color1#Color2#Gradient Type"

			// ATR over 10 bars, then averaged over 50 bars below, so the band width follows a
			// slow, smoothed volatility rather than the latest bar's range.
			FormulaData MUL50 = 1 * ATR(10);
			MUL50.Name = "A";

			FormulaData min50 = MA(MUL50, 50);
			min50.Name = "TR";

			// The band is 6.85 smoothed ATRs either side of D50, e.g. D50=100 and min50=2 give
			// UB4=113.7 and LB4=86.3.
			FormulaData UB4 = D50 + 6.85 * min50;
			UB4.Name = "UB4";
			UB4.SetAttrs("colorViolet"); //Use attrs = "" not to plot
			SETTEXTVISIBLE(false);

			FormulaData LB4 = D50 - 6.85 * min50;
			LB4.Name = "LB4";
			LB4.SetAttrs("ColorViolet"); //Use attrs = "" not to plot
			SETTEXTVISIBLE(false);

			// Each BB level is LB4 plus a tenth of the band width, e.g. LB4=90, UB4=110 gives
			// BB9=108, BB5=100, BB1=92; BB5 always equals D50 because the band is symmetric.
			FormulaData BB9 = (UB4 - LB4) * 0.9 + LB4;
			BB9.Name = "BB9";

			FormulaData BB8 = (UB4 - LB4) * 0.8 + LB4;
			BB8.Name = "BB8";

			FormulaData BB7 = (UB4 - LB4) * 0.7 + LB4;
			BB7.Name = "BB7";

			FormulaData BB6 = (UB4 - LB4) * 0.6 + LB4;
			BB6.Name = "BB6";

			FormulaData BB5 = (UB4 - LB4) * 0.5 + LB4;
			BB5.Name = "BB5";
			BB5.SetAttrs("CrossDot,ColorBlue"); //Use attrs = "" not to plot

			FormulaData BB4 = (UB4 - LB4) * 0.4 + LB4;
			BB4.Name = "BB4";

			FormulaData BB3 = (UB4 - LB4) * 0.3 + LB4;
			BB3.Name = "BB3";

			FormulaData BB2 = (UB4 - LB4) * 0.2 + LB4;
			BB2.Name = "BB2";

			FormulaData BB1 = (UB4 - LB4) * 0.1 + LB4;
			BB1.Name = "BB1";

			// A condition of 1 fills on every bar, so these ten fills tile the whole band from UB4
			// down to LB4 with no gaps or overlaps; renaming or reordering the BB levels breaks
			// that tiling.
			FormulaData PL1 = FILLRGN(1, UB4, BB9);
			PL1.SetAttrs("ExtendLR,Brush#3000FFFF"); //"PencilColor, LineWidth, LineStyle, FillArea, FillPattern, Brush#RRGGBB, Gradient#Color1#Color2#Gradient Type"

			FormulaData PL2 = FILLRGN(1, BB9, BB8);
			PL2.SetAttrs("ExtendLR,Brush#35FFFF00"); //"PencilColor, LineWidth, LineStyle, FillArea, FillPattern, Brush#RRGGBB, Gradient#Color1#Color2#Gradient Type"

			FormulaData UP1 = FILLRGN(1, BB8, BB7);
			UP1.SetAttrs("ExtendLR,Brush#15FF0000"); //"PencilColor, LineWidth, LineStyle, FillArea, FillPattern, Brush#RRGGBB, Gradient#Color1#Color2#Gradient Type"

			FormulaData NL1 = FILLRGN(1, BB7, BB6);
			NL1.SetAttrs("ExtendLR,Brush#6598FB98"); //"PencilColor, LineWidth, LineStyle, FillArea, FillPattern, Brush#RRGGBB, Gradient#Color1#Color2#Gradient Type"

			FormulaData NL2 = FILLRGN(1, BB6, BB5);
			NL2.SetAttrs("ExtendLR,Brush#3000FFFF"); //"PencilColor, LineWidth, LineStyle, FillArea, FillPattern, Brush#RRGGBB, Gradient#Color1#Color2#Gradient Type"

			FormulaData PL3 = FILLRGN(1, BB5, BB4);
			PL3.SetAttrs("ExtendLR,Brush#3000FFFF"); //"PencilColor, LineWidth, LineStyle, FillArea, FillPattern, Brush#RRGGBB, Gradient#Color1#Color2#Gradient Type"

			FormulaData PU1 = FILLRGN(1, BB4, BB3);
			PU1.SetAttrs("ExtendLR,Brush#6598FB98"); //"PencilColor, LineWidth, LineStyle, FillArea, FillPattern, Brush#RRGGBB, Gradient#Color1#Color2#Gradient Type"

			FormulaData PU2 = FILLRGN(1, BB3, BB2);
			PU2.SetAttrs("ExtendLR,Brush#15FF0000"); //"PencilColor, LineWidth, LineStyle, FillArea, FillPattern, Brush#RRGGBB, Gradient#Color1#Color2#Gradient Type"

			FormulaData PU3 = FILLRGN(1, BB2, BB1);
			PU3.SetAttrs("ExtendLR,Brush#35FFFF00"); //"PencilColor, LineWidth, LineStyle, FillArea, FillPattern, Brush#RRGGBB, Gradient#Color1#Color2#Gradient Type"

			FormulaData NL3 = FILLRGN(1, BB1, LB4);
			NL3.SetAttrs("ExtendLR,Brush#3000FFFF"); //"PencilColor, LineWidth, LineStyle, FillArea, FillPattern, Brush#RRGGBB, Gradient#Color1#Color2#Gradient Type"

		
			// Only these series are drawn; D50, D18, D6, D3, the Mx/Mn helpers and BB levels other
			// than BB5 just feed the fills.
			return new FormulaPackage(
				new FormulaData[]
				{

			D50up,D50dn,D18up,D18dn,D6up,D6dn,D3up,D3dn,
			P3,N3,UP3,UP2,DN3,DN2,
			
		
			UB4,LB4,BB5,
			PL1,PL2,UP1,NL1,NL2,PL3,PU1,PU2,PU3,NL3
			}, "");
		}

		public override string LongName { get { return "Plot on Price"; } }
		public override string Description { get { return ""; } }
	}
}
