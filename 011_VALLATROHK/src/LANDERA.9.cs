/*
 * Two chart formulas build indicator series from price data. The first picks a price source by a
 * numeric selector and draws a scaled EMA of it against an EMA of the same source shifted by RB1
 * bars, shading the gap between them. It adds 34-bar EMA bands and a shaded 144/169-bar EMA
 * tunnel. The second marks each bar +1, -1 or 0 by comparing a 5-bar low/high range with a 150-bar
 * EMA and how often that EMA rose or fell over the last 30 bars. Each Run assigns the data
 * provider before building any series.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Jody_Samuels_Wavy_Tunnel : FormulaBase 
	{
		public double N1;
		public double PCT1;
		public double RB1;
		public double TYPE1;
		public HK_Jody_Samuels_Wavy_Tunnel():base()
		{
			AddParam("N1","12","0","100","" ,FormulaParamType.FP_FLOAT);
			AddParam("Pct1","1",".8","1.2","" ,FormulaParamType.FP_FLOAT);
			AddParam("RB1","1","-10","10","" ,FormulaParamType.FP_FLOAT);
			AddParam("Type1","5","1","8","" ,FormulaParamType.FP_FLOAT);
		}
		public override FormulaPackage Run(IDataProvider DP)
		{
			base.DataProvider = DP;

			// Type1 values 1 to 4 pick open, high, low or close; 5 is the open/close midpoint, 6
			// the high/low midpoint and 7 the high/low/close average. Any other value, such as 8
			// or 2.5, falls through to the four-price average.
			FormulaData Data1 = IF(TYPE1==1d, OPEN, IF(TYPE1==2d, HIGH, IF(TYPE1==3d, LOW, IF(TYPE1==4d, CLOSE, IF(TYPE1==5d, (OPEN+CLOSE)/2d, IF(TYPE1==6d, (HIGH+LOW)/2d, IF(TYPE1==7d, (HIGH+LOW+CLOSE)/3d, (OPEN+HIGH+LOW+CLOSE)/4d))))))); Data1.Name = "Data1";
			FormulaData MA1 = EMA(Data1, N1)*PCT1; MA1.Name = "MA1"; MA1.SetAttrs("Width2,ColorBlue");
			// Because the EMA runs over Data1 shifted by RB1 bars, MA1R tracks MA1 displaced by
			// RB1 bars.
			FormulaData MA1R = EMA(REF(Data1, RB1), N1)*PCT1; MA1R.Name = "MA1R"; MA1R.SetAttrs("Width2,ColorOrange");
			// The two fills use opposite conditions, so each bar is shaded in at most one brush,
			// and bars where MA1 equals MA1R get no fill.
			FormulaData SARS = FILLRGN(MA1>MA1R, MA1, MA1R); SARS.SetAttrs("Brush#650000FF");
			FormulaData SARR = FILLRGN(MA1R>MA1, MA1R, MA1); SARR.SetAttrs("Brush#FFFF8C00");
			FormulaData HB = EMA(HIGH, 34d); HB.Name = "HB"; HB.SetAttrs("width2,ColorGreen");
			FormulaData CB = EMA(CLOSE, 34d); CB.Name = "CB"; CB.SetAttrs("width2,ColorBlue");
			FormulaData LB = EMA(LOW, 34d); LB.Name = "LB"; LB.SetAttrs("width2,ColorRed");
			FormulaData TunUp = EMA(CLOSE, 144d); TunUp.Name = "TunUp"; TunUp.SetAttrs("width2,ColorGray");
			FormulaData TunDn = EMA(CLOSE, 169d); TunDn.Name = "TunDn"; TunDn.SetAttrs("width2,ColorGray");
			FormulaData TunS = FILLRGN(TunUp>TunDn, TunUp, TunDn); TunS.SetAttrs("Brush#05D3D3D3");
			FormulaData TunR = FILLRGN(TunDn>TunUp, TunDn, TunUp); TunR.SetAttrs("Brush#90D3D3D3");
			SETTEXTVISIBLE(MA1, false);
			SETTEXTVISIBLE(MA1R, false);
			SETTEXTVISIBLE(HB, false);
			SETTEXTVISIBLE(CB, false);
			SETTEXTVISIBLE(LB, false);
			SETTEXTVISIBLE(TunUp, false);
			SETTEXTVISIBLE(TunDn, false);
			FormulaData[] package = new FormulaData[] {MA1, MA1R, SARS, SARR, HB, CB, LB, TunUp, TunDn, TunS, TunR};;
			return new FormulaPackage(package, "");
		}
		public override string LongName
		{
			get
			{
				return "";
			}
		}
		public override string Description
		{
			get
			{
				return "";
			}
		}
	}
}

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Chartmill_Trends : FormulaBase 
	{
		public HK_Chartmill_Trends():base()
		{
		}
		public override FormulaPackage Run(IDataProvider DP)
		{
			base.DataProvider = DP;

			FormulaData LV = LLV(LOW, 5d); LV.Name = "LV";
			FormulaData HV = HHV(HIGH, 5d); HV.Name = "HV";
			FormulaData MA = EMA(CLOSE, 150d); MA.Name = "MA";
			// Risema is 1 when the EMA did not fall on at least 15 of the last 30 bars. Fallma
			// mirrors this, so a flat bar counts toward both.
			FormulaData Risema = (SUM(MA>=REF(MA, 1d), 30d)>=15d); Risema.Name = "Risema";
			FormulaData Fallma = (SUM(MA<=REF(MA, 1d), 30d)>=15d); Fallma.Name = "Fallma";
			// The rising test is checked first. A bar is +1 when its 5-bar low is at or above the
			// EMA with Risema set, otherwise -1 when its 5-bar high is at or below the EMA with
			// Fallma set, and 0 otherwise.
			FormulaData Sys = IF(LV>=MA&Risema==1d, 1d, IF(HV<=MA&Fallma==1d, -1d, 0d)); Sys.Name = "Sys"; Sys.SetAttrs("width2,Colorstick");
			FormulaData[] package = new FormulaData[] {Sys};;
			return new FormulaPackage(package, "");
		}
		public override string LongName
		{
			get
			{
				return "";
			}
		}
		public override string Description
		{
			get
			{
				return "";
			}
		}
	}
}
