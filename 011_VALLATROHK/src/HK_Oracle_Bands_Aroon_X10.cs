/*
 * Stacks ten Aroon readings into a banded chart. For each period N1 to N10 it scores 1 when Aroon
 * up minus Aroon down is zero or more and 0 otherwise. That score becomes level k of a ladder: a
 * bull line and a bear line that each sit at k or k-1, and two fills between k-1 and k that colour
 * whichever side holds. The ten scores are also summed into a bull count and a bear count on the
 * same 0-to-10 scale. All forty level series and the two counts are returned in one package.
 */
using System.Drawing;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
	[UserCategoryAttribute("HK")]
    public class HK_Oracle_Bands_Aroon_X10:FormulaBase
	{
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider=DP;

			// A1 is 1 when Aroon up over N1 is at least Aroon down, else 0, so a tie counts as
			// bullish. A2 to A10 repeat this with N2 to N10.
			FormulaData A1=IF(FML("Aroon(N1)[UP]")-FML("Aroon(N1)[DOWN]")>=0,1,0); 
			A1.Name="A1"; 

			FormulaData A2=IF(FML("Aroon(N2)[UP]")-FML("Aroon(N2)[DOWN]")>=0,1,0); 
			A2.Name="A2"; 

			FormulaData A3=IF(FML("Aroon(N3)[UP]")-FML("Aroon(N3)[DOWN]")>=0,1,0); 
			A3.Name="A3"; 

			FormulaData A4=IF(FML("Aroon(N4)[UP]")-FML("Aroon(N4)[DOWN]")>=0,1,0); 
			A4.Name="A4"; 

			FormulaData A5=IF(FML("Aroon(N5)[UP]")-FML("Aroon(N5)[DOWN]")>=0,1,0); 
			A5.Name="A5"; 

			FormulaData A6=IF(FML("Aroon(N6)[UP]")-FML("Aroon(N6)[DOWN]")>=0,1,0); 
			A6.Name="A6"; 

			FormulaData A7=IF(FML("Aroon(N7)[UP]")-FML("Aroon(N7)[DOWN]")>=0,1,0); 
			A7.Name="A7"; 

			FormulaData A8=IF(FML("Aroon(N8)[UP]")-FML("Aroon(N8)[DOWN]")>=0,1,0); 
			A8.Name="A8"; 

			FormulaData A9=IF(FML("Aroon(N9)[UP]")-FML("Aroon(N9)[DOWN]")>=0,1,0); 
			A9.Name="A9"; 

			FormulaData A10=IF(FML("Aroon(N10)[UP]")-FML("Aroon(N10)[DOWN]")>=0,1,0); 
			A10.Name="A10"; 

			// Level 1 spans 0 to 1, so Bull1 equals A1 and Bear1 equals 1 minus A1.
			FormulaData Bull1=IF(A1==1,1,0); 
			Bull1.Name="Bull1"; 

			FormulaData Bear1=IF(A1==0,1,0);
			Bear1.Name="Bear1"; 

			// From level 2 on, level k spans k-1 to k. Bullk sits at k when Ak is 1 and drops to
			// k-1 otherwise, and Beark does the reverse. For A2 = 1, Bull2 = 2 and Bear2 = 1; for
			// A2 = 0 they swap. On every bar one line of each pair is on the top edge and the
			// other is on the bottom.
			FormulaData Bull2=IF(A2==1,2,1); 
			Bull2.Name="Bull2"; 

			FormulaData Bear2=IF(A2==0,2,1);
			Bear2.Name="Bear2"; 

			FormulaData Bull3=IF(A3==1,3,2); 
			Bull3.Name="Bull3"; 

			FormulaData Bear3=IF(A3==0,3,2);
			Bear3.Name="Bear3"; 

			FormulaData Bull4=IF(A4==1,4,3); 
			Bull4.Name="Bull4"; 

			FormulaData Bear4=IF(A4==0,4,3);
			Bear4.Name="Bear4"; 

			FormulaData Bull5=IF(A5==1,5,4); 
			Bull5.Name="Bull5"; 

			FormulaData Bear5=IF(A5==0,5,4);
			Bear5.Name="Bear5"; 

			FormulaData Bull6=IF(A6==1,6,5); 
			Bull6.Name="Bull6"; 

			FormulaData Bear6=IF(A6==0,6,5);
			Bear6.Name="Bear6"; 

			FormulaData Bull7=IF(A7==1,7,6); 
			Bull7.Name="Bull7"; 

			FormulaData Bear7=IF(A7==0,7,6);
			Bear7.Name="Bear7"; 

			FormulaData Bull8=IF(A8==1,8,7); 
			Bull8.Name="Bull8"; 

			FormulaData Bear8=IF(A8==0,8,7);
			Bear8.Name="Bear8"; 

			FormulaData Bull9=IF(A9==1,9,8); 
			Bull9.Name="Bull9"; 

			FormulaData Bear9=IF(A9==0,9,8);
			Bear9.Name="Bear9";

			FormulaData Bull10=IF(A10==1,10,9); 
			Bull10.Name="Bull10"; 

			FormulaData Bear10=IF(A10==0,10,9);
			Bear10.Name="Bear10";

            // Make lines for the bands
			FormulaData Bull2C=IF(A2==1,1,0); 
			// The C series bring each level back to a plain 0 or 1 per side. They are not returned
			// and only feed the BullCT and BearCT sums. Level 1 has no C copy because Bull1 and
			// Bear1 are already 0 or 1.
			Bull2C.Name="Bull2C";

			FormulaData Bear2C=IF(A2==0,1,0);
			Bear2C.Name="Bear2C"; 

			FormulaData Bull3C=IF(A3==1,1,0); 
			Bull3C.Name="Bull3C";

			FormulaData Bear3C=IF(A3==0,1,0);
			Bear3C.Name="Bear3C";

			FormulaData Bull4C=IF(A4==1,1,0); 
			Bull4C.Name="Bull4C";

			FormulaData Bear4C=IF(A4==0,1,0);
			Bear4C.Name="Bear4C";

			FormulaData Bull5C=IF(A5==1,1,0); 
			Bull5C.Name="Bull5C";

			FormulaData Bear5C=IF(A5==0,1,0);
			Bear5C.Name="Bear5C"; 

			FormulaData Bull6C=IF(A6==1,1,0); 
			Bull6C.Name="Bull6C";

			FormulaData Bear6C=IF(A6==0,1,0);
			Bear6C.Name="Bear6C"; 

			FormulaData Bull7C=IF(A7==1,1,0); 
			Bull7C.Name="Bull7C";

			FormulaData Bear7C=IF(A7==0,1,0);
			Bear7C.Name="Bear7C"; 

			FormulaData Bull8C=IF(A8==1,1,0); 
			Bull8C.Name="Bull8C";

			FormulaData Bear8C=IF(A8==0,1,0);
			Bear8C.Name="Bear8C"; 

			FormulaData Bull9C=IF(A9==1,1,0); 
			Bull9C.Name="Bull9C";

			FormulaData Bear9C=IF(A9==0,1,0);
			Bear9C.Name="Bear9C"; 

			FormulaData Bull10C=IF(A10==1,1,0); 
			Bull10C.Name="Bull10C";

			FormulaData Bear10C=IF(A10==0,1,0);
			Bear10C.Name="Bear10C"; 

			// All twenty level lines share one width and colour, so direction shows only through
			// the fills.
			Bull1.SetAttrs("Width2,ColorGray");
			Bull2.SetAttrs("Width2,ColorGray");
			Bull3.SetAttrs("Width2,ColorGray");
			Bull4.SetAttrs("Width2,ColorGray");
			Bull5.SetAttrs("Width2,ColorGray");
			Bull6.SetAttrs("Width2,ColorGray");
			Bull7.SetAttrs("Width2,ColorGray");
			Bull8.SetAttrs("Width2,ColorGray");
			Bull9.SetAttrs("Width2,ColorGray");
			Bull10.SetAttrs("Width2,ColorGray");

			Bear1.SetAttrs("Width2,ColorGray");
			Bear2.SetAttrs("Width2,ColorGray");
			Bear3.SetAttrs("Width2,ColorGray");
			Bear4.SetAttrs("Width2,ColorGray");
			Bear5.SetAttrs("Width2,ColorGray");
			Bear6.SetAttrs("Width2,ColorGray");
			Bear7.SetAttrs("Width2,ColorGray");
			Bear8.SetAttrs("Width2,ColorGray");
			Bear9.SetAttrs("Width2,ColorGray");
			Bear10.SetAttrs("Width2,ColorGray");

            // Now make the colored bands
			
			FormulaData B1=FILLRGN(Bull1==1,1,0);
			// Each fill covers level k down to k-1 wherever its line is on the top edge. Exactly
			// one of Bk and Sk is active on any bar, and the bull and bear fills use different
			// brushes.
			B1.SetAttrs("ExtendLR,Brush#650000FF");
			
			FormulaData S1=FILLRGN(Bear1==1,1,0);
			S1.SetAttrs("ExtendLR,Brush#65FF0000");

            // Level 2 tests against 2 and fills from 2 down to 1. Each later level shifts all
            // three numbers up by one, matching the Bullk and Beark formulas.
            FormulaData B2=FILLRGN(Bull2==2,2,1);
			B2.SetAttrs("ExtendLR,Brush#650000FF");
			
			FormulaData S2=FILLRGN(Bear2==2,2,1);
			S2.SetAttrs("ExtendLR,Brush#65FF0000");

			FormulaData B3=FILLRGN(Bull3==3,3,2);
			B3.SetAttrs("ExtendLR,Brush#650000FF");
			
			FormulaData S3=FILLRGN(Bear3==3,3,2);
			S3.SetAttrs("ExtendLR,Brush#65FF0000");

			FormulaData B4=FILLRGN(Bull4==4,4,3);
			B4.SetAttrs("ExtendLR,Brush#650000FF");
			
			FormulaData S4=FILLRGN(Bear4==4,4,3);
			S4.SetAttrs("ExtendLR,Brush#65FF0000");

			FormulaData B5=FILLRGN(Bull5==5,5,4);
			B5.SetAttrs("ExtendLR,Brush#650000FF");
			
			FormulaData S5=FILLRGN(Bear5==5,5,4);
			S5.SetAttrs("ExtendLR,Brush#65FF0000");

			FormulaData B6=FILLRGN(Bull6==6,6,5);
			B6.SetAttrs("ExtendLR,Brush#650000FF");
			
			FormulaData S6=FILLRGN(Bear6==6,6,5);
			S6.SetAttrs("ExtendLR,Brush#65FF0000");

			FormulaData B7=FILLRGN(Bull7==7,7,6);
			B7.SetAttrs("ExtendLR,Brush#650000FF");
			
			FormulaData S7=FILLRGN(Bear7==7,7,6);
			S7.SetAttrs("ExtendLR,Brush#65FF0000");

			FormulaData B8=FILLRGN(Bull8==8,8,7);
			B8.SetAttrs("ExtendLR,Brush#650000FF");
			
			FormulaData S8=FILLRGN(Bear8==8,8,7);
			S8.SetAttrs("ExtendLR,Brush#65FF0000");

			FormulaData B9=FILLRGN(Bull9==9,9,8);
			B9.SetAttrs("ExtendLR,Brush#650000FF");
			
			FormulaData S9=FILLRGN(Bear9==9,9,8);
			S9.SetAttrs("ExtendLR,Brush#65FF0000");

			FormulaData B10=FILLRGN(Bull10==10,10,9);
			B10.SetAttrs("ExtendLR,Brush#650000FF");
			
			FormulaData S10=FILLRGN(Bear10==10,10,9);
			S10.SetAttrs("ExtendLR,Brush#65FF0000");

			// Finally let's add a line that distinctly shows and easily tracks when the trend is bull or bear

			FormulaData BullCT=Bull1+Bull2C+Bull3C+Bull4C+Bull5C+Bull6C+Bull7C+Bull8C+Bull9C+Bull10C;
			// BullCT counts the bullish periods and BearCT the bearish ones, so the two always add
			// up to 10. With A1 to A7 at 1 and A8 to A10 at 0, BullCT is 1+6 = 7 and BearCT is 0+3
			// = 3. The two lines meet at 5 when the periods split evenly.
			BullCT.Name="BullCT";
			BullCT.SetAttrs("Width2,ColorBlue");

			FormulaData BearCT=Bear1+Bear2C+Bear3C+Bear4C+Bear5C+Bear6C+Bear7C+Bear8C+Bear9C+Bear10C;
			BearCT.Name="BearCT";
			BearCT.SetAttrs("Width2,ColorRed");
			
            // Series are returned four per level, in level order, with the two counts last. A1 to
            // A10 and the C series stay internal.
            return new FormulaPackage(new FormulaData[]{
				Bull1,Bear1,B1,S1,
				Bull2,Bear2,B2,S2,
				Bull3,Bear3,B3,S3,
				Bull4,Bear4,B4,S4,
				Bull5,Bear5,B5,S5,
				Bull6,Bear6,B6,S6,
				Bull7,Bear7,B7,S7,
				Bull8,Bear8,B8,S8,
				Bull9,Bear9,B9,S9,
				Bull10,Bear10,B10,S10,
				BullCT,BearCT},"");
		}
		public override string LongName{get{return "Bands";}}
		public override string Description{get{return "";}}
		
        public double N1;
        public double N10;
        public double N2;
		public double N3;
        public double N4;
        public double N5;
        public double N6;
        public double N7;
        public double N8;
        public double N9;

        public HK_Oracle_Bands_Aroon_X10()
        {
            // The numeric strings step evenly across levels: 6, 8, …, 24 in the second argument
            // and 3, 4, …, 12 in the third, always half the second. N10 is registered right after
            // N1, the same order in which the fields are declared.
            AddParam("N1","6","3","1000","",FormulaParamType.INTEGER);
			AddParam("N10","24","12","1000","",FormulaParamType.INTEGER);
            AddParam("N2","8","4","1000","",FormulaParamType.INTEGER);
			AddParam("N3","10","5","1000","",FormulaParamType.INTEGER);
			AddParam("N4","12","6","1000","",FormulaParamType.INTEGER);
			AddParam("N5","14","7","1000","",FormulaParamType.INTEGER);
			AddParam("N6","16","8","1000","",FormulaParamType.INTEGER);
			AddParam("N7","18","9","1000","",FormulaParamType.INTEGER);
			AddParam("N8","20","10","1000","",FormulaParamType.INTEGER);
			AddParam("N9","22","11","1000","",FormulaParamType.INTEGER);
		}
	}
}
