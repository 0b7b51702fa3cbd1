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
	public class HK_PL_Dot_w_ATR_Bands_in_Tenths_18 : FormulaBase
	{
		public double LB;

		public HK_PL_Dot_w_ATR_Bands_in_Tenths_18()
		{
			// LB is an integer from 0 to 100, default 1, used both to shift the lines and as the
			// slope lookback; 0 compares each line with itself, so every bar reads as rising.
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


			// Slope colouring compares each line with its value LB bars earlier; a tie counts as
			// rising, so every bar gets exactly one colour.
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

			// Mx18 and Mn18 are computed but no fill or output uses them.
			FormulaData Mx18 = MAX(D18, D50);
			Mx18.Name = "Mx18";

			FormulaData Mn18 = MIN(D18, D50);
			Mn18.Name = "Mn18";

			FormulaData P3 = FILLRGN(D3 >= D6, D3, D6);
			P3.SetAttrs("Brush#8000FFFF"); //"PencilColor, LineWidth, LineStyle, FillArea, FillPattern, Brush#RRGGBB, Gradient#Color1#Color2#Gradient Type"

			FormulaData N3 = FILLRGN(D3 < D6, D3, D6);
			N3.SetAttrs("Brush#80FF00FF"); //"PencilColor, LineWidth, LineStyle, FillArea, FillPattern, Brush#RRGGBB, Gradient#Color1#Color2#Gradient Type"

			// The up fills need D3 and D6 both on the same side of D18; when D18 lies between
			// them, neither UP3 nor UP2 draws.
			FormulaData UP3 = FILLRGN(Mn3 > D18, Mn3, D18);
			UP3.SetAttrs("Brush#15FF0000"); //"PencilColor, LineWidth, LineStyle, FillArea, FillPattern, Brush#RRGGBB, Gradient#Color1#Color2#Gradient Type"

			FormulaData UP2 = FILLRGN(Mx3 < D18, Mx3, D18);
			UP2.SetAttrs("Brush#45FF0000"); //"PencilColor, LineWidth, LineStyle, FillArea, FillPattern, Brush#RRGGBB, Gradient#Color1#Color2#Gradient Type"

			FormulaData DN3 = FILLRGN(Mn6 > D50, Mn6, D50);
			DN3.SetAttrs("Brush#150000FF"); //"PencilColor, LineWidth, LineStyle, FillArea, FillPattern, Brush#RRGGBB, Gradient#Color1#Color2#Gradient Type"

			FormulaData DN2 = FILLRGN(Mx6 < D50, Mx6, D50);
			DN2.SetAttrs("Brush#450000FF"); //"PencilColor, LineWidth, LineStyle, FillArea, FillPattern, Brush#RRGGBB, Gradient#Color1#Color2#Gradient Type"

			FormulaData MUL50 = 1 * ATR(10);
			MUL50.Name = "A";

			// Here the ATR is smoothed over 18 bars instead of 50, so the bands follow volatility
			// faster than in the 50-bar version.
			FormulaData min50 = MA(MUL50, 18);
			min50.Name = "TR";

			// The band is centred on D18, not D50, at 2.618 smoothed ATRs either side, e.g.
			// D18=100 and min50=2 give UB4=105.236 and LB4=94.764.
			FormulaData UB4 = D18 + 2.618 * min50;
			UB4.Name = "UB4";
			UB4.SetAttrs("colorViolet"); //Use attrs = "" not to plot
			SETTEXTVISIBLE(false);

			FormulaData LB4 = D18 - 2.618 * min50;
			LB4.Name = "LB4";
			LB4.SetAttrs("ColorViolet"); //Use attrs = "" not to plot
			SETTEXTVISIBLE(false);

			// Tenths run up from LB4 across the band, e.g. LB4=94.764, UB4=105.236 gives width
			// 10.472 and BB9=104.1888; BB5 always equals D18 in this version.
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

			// With a condition of 1 the fills cover every bar, so the ten slices shade the full
			// band around D18 from UB4 to LB4.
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

		
			// The returned list sets what appears on the chart; the base lines and most BB levels
			// stay hidden and only shape the fills.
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
