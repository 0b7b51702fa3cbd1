/*
 * Builds oscillators from a weighted blend, FO, of ten RSI series whose periods run through the
 * Fibonacci numbers from 3 to 233. Both classes compute FO the same way and smooth it with an
 * N1-bar SMA. The first plots FO against that average with shaded zones around 50, a 34-bar band,
 * and ratio levels cut from the prior 233-bar range of FO. The second plots only FO divided by its
 * average, shaded against 1.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
	#region HK_RSI_Fib_Cycles
	[UserCategory("HK")]
	public class HK_RSI_Fib_Cycles : FormulaBase
	{
		/// <summary>
		/// SMA period applied to FO; AddParam is given 3, 0 and 100 for it.
		/// </summary>
		public double N1;
		
		
		public HK_RSI_Fib_Cycles()
		{
			AddParam("N1", "3", "0", "100", "", FormulaParamType.Integer);
		}
		
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			
			FormulaData A1 = RSI(CLOSE,3);
			A1.Name = "A1";
			
			FormulaData A2 = RSI(CLOSE,5);
			A2.Name= "A2";
			
			FormulaData A3 = RSI(CLOSE,8);
			A3.Name = "A3";
			
			FormulaData A4 = RSI(CLOSE,13);
			A4.Name = "A4";
			
			FormulaData A5 = RSI(CLOSE,21);
			A5.Name = "A5";
			
			FormulaData A6 = RSI(CLOSE,34);
			A6.Name = "A6";
			
			FormulaData A7 = RSI(CLOSE,55);
			A7.Name = "A7";
			
			FormulaData A8 = RSI(CLOSE,89);
			A8.Name = "A8";
			
			FormulaData A9 = RSI(CLOSE,144);
			A9.Name = "A9";
			
			FormulaData A10 = RSI(CLOSE,233);
			A10.Name = "A10";
			
			// Weights 1 to 10 rise with the RSI period and sum to 55, so FO is a weighted mean on
			// the same 0 to 100 scale as RSI; all ten inputs at 60 give 60 * 55 / 55 = 60.
			FormulaData FO = (A1 + 2* A2 + 3* A3 + 4* A4+ 5* A5+ 6* A6+ 7*A7+ 8*A8+ 9*A9 +10*A10) / 55 ;
			FO.Name = "FO";
			FO.SetAttrs("width2,ColorBlue");
			
			FormulaData Avg = SMA(FO,N1);
			Avg.Name = "Avg";
			Avg.SetAttrs("width2,ColorRed");
			
			FormulaData MaxR = MAX(FO,Avg);
			MaxR.Name = "MAXR";
			
			FormulaData MinR = MIN(FO,Avg);
			MinR.Name = "MINR";
			
			// Zones are measured from 50, the middle of the RSI scale: shaded only where FO and
			// Avg are both above 50 or both below it.
			FormulaData FillPart1 = FILLRGN ( MinR > 50,MinR, 50);
			FillPart1.SetAttrs("Brush#150000FF");
			
			FormulaData FillPart2 = FILLRGN(MaxR < 50, MaxR,50);
			FillPart2.SetAttrs("Brush#15FF0000");
			
			FormulaData FillPart3 =FILLRGN(FO > Avg ,FO , Avg);
			FillPart3.SetAttrs("Brush#450000FF");
			
			FormulaData FillPart4 = FILLRGN(FO < Avg ,FO , Avg);
			FillPart4.SetAttrs("Brush#45FF0000");
			
			
			// NF and F hold the constant levels 95 and 5.
			FormulaData NF = 95;
			NF.Name = "NF";
			NF.SetAttrs("width2,ColorBlack");
			
			FormulaData F = 5;
			F.Name = "F";
			F.SetAttrs("width2,ColorBlack");
			
			
			// Shifting FO by one bar keeps the current value out of its own 233-bar high and low,
			// so a new extreme can rise above hl or fall below ll.
			FormulaData hl = HHV(REF(FO,1),233);
			hl.Name = "hl";
			hl.SetAttrs("Width2,ColorBlue");
			FormulaData ll = LLV(REF(FO,1),233);
			ll.Name = "ll";
			ll.SetAttrs("Width2,ColorBlue");
			
			FormulaData dist = hl - ll;
			dist.Name = "dist";
			
			
			// Levels step down from hl by fractions of the range. With hl 80 and ll 20, dist is 60
			// and the levels are hf 65.84, cfh 57.08, mid 50, cfl 42.92 and lf 34.16; since 0.764
			// is 1 - 0.236, lf sits as far above ll as hf sits below hl.
			FormulaData hf = hl - dist*0.236;
			hf.Name = "hf";
			
			
			FormulaData cfh = hl - dist*0.382;
			cfh.Name = "cfh";
			
			
			FormulaData mid= hl - dist*0.5;
			mid.Name = "Mid";
			mid.SetAttrs("Crossdot,ColorBlack");
			
			
			FormulaData cfl= hl - dist*0.618;
			cfl.Name = "cfl";
			
			
			FormulaData lf= hl - dist*0.764;
			lf.Name = "lf";
			
			
			// FillPart5 and FillPart7 shade the outer bands next to hl and ll, and FillPart6 the
			// middle band from cfh to cfl; the condition 1 applies each fill on every bar.
			FormulaData FillPart5= FILLRGN(1,hl,hf);FillPart5.SetAttrs("ExtendLR,Brush#30FFA500");//fill area
			FormulaData FillPart6= FILLRGN(1,cfh,cfl);FillPart6.SetAttrs("ExtendLR,Brush#60B0C4DE");//fill area
			FormulaData FillPart7= FILLRGN(1,ll,lf);FillPart7.SetAttrs("ExtendLR,Brush#30FFA500");//fill area
			
			// hf, cfh, cfl and lf are not in the returned array and reach the chart only through
			// the fills.
			SETTEXTVISIBLE(NF,false);
			SETTEXTVISIBLE(F,false);
			SETTEXTVISIBLE(hl,false);
			SETTEXTVISIBLE(ll,false);
			SETTEXTVISIBLE(mid,false);
			
			
			// Same 34-bar, 1.3185-deviation band as the weighted-change formulas, here around FO.
			FormulaData UZ = MA(FO,34) + (1.3185 * STD(FO,34));
			UZ.Name = "UZ";
			
			UZ.SetAttrs("width2,ColorViolet");
			FormulaData LZ = MA(FO,34) - (1.3185 * STD(FO,34));
			LZ.Name = "LZ";
			LZ.SetAttrs("width2,ColorViolet");
			
			
			SETTEXTVISIBLE(UZ,false);
			SETTEXTVISIBLE(LZ,false);
			
			
			return new FormulaPackage(new FormulaData[] {FO ,Avg,FillPart1,FillPart2,FillPart3,FillPart4,hl,ll,mid,FillPart5,FillPart6,FillPart7,UZ,LZ }, "");
		}
		
		public override string LongName
		{
			get { return ""; }
		}

		public override string Description
		{
			get { return ""; }
		}
		
	}
	#endregion 
	#region HK_RSI_Fib_Cycles_Divided_Ma
	/// <summary>
	/// Shares FO and Avg with HK_RSI_Fib_Cycles but outputs only their ratio and two fills against
	/// 1.
	/// </summary>
	[UserCategory("HK")]
	public class HK_RSI_Fib_Cycles_Divided_Ma : FormulaBase
	{
		public double N1;
		
		
		public HK_RSI_Fib_Cycles_Divided_Ma()
		{
			AddParam("N1", "3", "0", "100", "", FormulaParamType.Integer);
		}
		
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			
			FormulaData A1 = RSI(CLOSE,3);
			A1.Name = "A1";
			
			FormulaData A2 = RSI(CLOSE,5);
			A2.Name= "A2";
			
			FormulaData A3 = RSI(CLOSE,8);
			A3.Name = "A3";
			
			FormulaData A4 = RSI(CLOSE,13);
			A4.Name = "A4";
			
			FormulaData A5 = RSI(CLOSE,21);
			A5.Name = "A5";
			
			FormulaData A6 = RSI(CLOSE,34);
			A6.Name = "A6";
			
			FormulaData A7 = RSI(CLOSE,55);
			A7.Name = "A7";
			
			FormulaData A8 = RSI(CLOSE,89);
			A8.Name = "A8";
			
			FormulaData A9 = RSI(CLOSE,144);
			A9.Name = "A9";
			
			FormulaData A10 = RSI(CLOSE,233);
			A10.Name = "A10";
			

			
			FormulaData FO = (A1 + 2* A2 + 3* A3 + 4* A4+ 5* A5+ 6* A6+ 7*A7+ 8*A8+ 9*A9 +10*A10) / 55 ;
			FO.Name = "FO";
			FO.SetAttrs("width2,ColorBlue");
			
			FormulaData Avg = SMA(FO,N1);
			Avg.Name = "Avg";
			Avg.SetAttrs("width2,ColorRed");

			// A ratio above 1 means FO is above its N1-bar average. FO 60 over Avg 50 gives 1.2
			// and falls in FillPart1, while FO 45 over Avg 50 gives 0.9 and falls in FillPart2.
			FormulaData i = FO/Avg;
			i.Name = "I";
			i.SetAttrs("Width2,ColorBlue");
			
			FormulaData FillPart1 = FILLRGN ( i  > 1,i, 1);
			FillPart1.SetAttrs("Brush#150000FF");
			
			FormulaData FillPart2 = FILLRGN(i < 1, i,1);
			FillPart2.SetAttrs("Brush#15FF0000");
			


			return new FormulaPackage(new FormulaData[] {i ,FillPart1,FillPart2 }, "");
		}
		
		public override string LongName
		{
			get { return ""; }
		}

		public override string Description
		{
			get { return ""; }
		}
		
	}
	#endregion 
}
