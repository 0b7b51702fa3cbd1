  /*
   * Builds an oscillator, OST, from STOCKHEIKINASHI data over lookbacks of 13, 21, 34, 55 and 89
   * bars. Each length passes through two rescaling stages, P then A, before the five results are
   * blended by weight. OST then feeds the state conditions, the Signal average, the 34-bar
   * deviation bands and the 89-bar level zones, all returned together in one package.
   */
  using System;
using JalveVel.Edge.Scripting;
using System.Drawing;
using JalveVel.Edge;     



namespace VALLATRO
{
	namespace LANDERA
	{	
		[UserCategory("LANDERA"),Serializable]
		public class HK_HA_Cycles_13_21_34_55_89 : FormulaBase
		{
			public HK_HA_Cycles_13_21_34_55_89() : base()
			{  }
			
			
			public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
			{			
			    this.DataProvider = DP;
			
				FormulaData HC  = STOCKHEIKINASHI;HC.Name = "HC";
				(HC["O"]).Name = "HO";
				FormulaData HH = HC["H"];HH.Name = "HH";
				FormulaData HL = HC["L"];HL.Name = "HL";


				// Each P is the close's position within the high-low window of one cycle length,
				// with a value from 0 to 1, smoothed over 3 bars. A flat window divides by 1
				// instead.
				FormulaData P0 = EMA((HC-LLV(HL,13))/IF(HHV(HH,13)>LLV(HL,13),HHV(HH,13)-LLV(HL,13),(FormulaData)1),3);P0.Name = "P0";
				FormulaData P1 = EMA((HC-LLV(HL,21))/IF(HHV(HH,21)>LLV(HL,21),HHV(HH,21)-LLV(HL,21),(FormulaData)1),3);P1.Name = "P1";
				FormulaData P2 = EMA((HC - LLV(HL,34))/IF(HHV(HH,34)>LLV(HL,34),HHV(HH,34)-LLV(HL,34),(FormulaData)1),3);P2.Name = "P2";
				FormulaData P3 = EMA((HC-LLV(HL,55))/IF(HHV(HH,55)>LLV(HL,55),HHV(HH,55)-LLV(HL,55),(FormulaData)1),3);P3.Name = "P3";
				FormulaData P4 = EMA((HC-LLV(HL,89))/IF(HHV(HH,89)>LLV(HL,89),HHV(HH,89)-LLV(HL,89),(FormulaData)1),3);P4.Name = "P4";
				

				// Each A places its P between the lowest and highest P over the same cycle length,
				// then smooths that position with a 3-bar EMA.
				FormulaData A0 = EMA((P0-LLV(P0,13))/(HHV(P0,13)-LLV(P0,13)),3);A0.Name = "A0";
				FormulaData A1 = EMA((P1-LLV(P1,21))/(HHV(P1,21)-LLV(P1,21)),3);A1.Name = "A1";
				FormulaData A2 = EMA((P2 - LLV(P2,34))/(HHV(P2,34)-LLV(P2,34)),3);A2.Name = "A2";
				FormulaData A3 = EMA((P3-LLV(P3,55))/(HHV(P3,55)-LLV(P3,55)),3);A3.Name = "A3";
				FormulaData A4 = EMA((P4-LLV(P4,89))/(HHV(P4,89)-LLV(P4,89)),3);A4.Name = "A4";
				
				// Longer cycles weigh more: weights 1 to 5 sum to 15, so dividing by 15 keeps the
				// blend on the A scale; all A at 0.5 gives 7.5 / 15 = 0.5, which two 2-bar
				// averages keep and the factor 100 turns into 50.
				FormulaData OST = MA(MA((A0 + A1*2 + A2*3+A3*4+A4*5)/15, 2),2)*100;OST.Name = "OST";
				
				// Con1 and Con2 split bars at the 50 line, while Con3 and Con4 compare OST with
				// the previous bar; a bar equal to the previous one sets neither Con3 nor Con4.
				FormulaData Con1= OST>= 50; Con1.Name = "Con1";
				FormulaData Con2= (OST < 50); Con2.Name = "Con2";
				FormulaData Con3 = OST>REF(OST,1);Con3.Name = "Con3";
				FormulaData Con4 = OST < REF(OST, 1);Con4.Name = "Con4";

				FormulaData BullRise = IF(Con1 & Con3, OST, 50);BullRise.Name = "BullRise";BullRise.SetAttrs("ColorLime");
				FormulaData BullFall = IF(Con1 & Con4, OST, 50);BullFall.Name = "BullFall";BullFall.SetAttrs("ColorGreen");
				FormulaData BearFall = IF(Con2 & Con4, OST, 50);BearFall.Name = "BearFall";BearFall.SetAttrs("ColorRed");
				FormulaData BearRise = IF(Con2 & Con3, OST, 50);BearRise.Name = "BearRise";BearRise.SetAttrs("ColorDarkRed");
				FormulaData Signal = MA(OST, 2);Signal.Name = "Signal";Signal.SetAttrs("width2,ColorBlue");


				FormulaData MaxX = MAX(new FormulaData[]{OST,Signal});MaxX.Name = "MaxX";
				FormulaData MinX = MIN(new FormulaData[]{OST,Signal});MinX.Name = "MinX";

			

				Con1= OST>= 50; Con1.Name = "Con1";
				Con2= (OST < 50); Con2.Name = "Con2";
				Con3 = OST>REF(OST,1);Con3.Name = "Con3";
				Con4 = OST < REF(OST, 1);Con4.Name = "Con4";


				 // These replace the first four series. On each bar at most one leaves 50: it
				 // takes MinX, the lower of OST and Signal, when OST is at or above 50, and MaxX,
				 // the higher, when below.
				 BullRise = IF(Con1 & Con3, MinX, 50);BullRise.Name = "BullRise";BullRise.SetAttrs("ColorLime");
				 BullFall = IF(Con1 & Con4, MinX, 50);BullFall.Name = "BullFall";BullFall.SetAttrs("ColorGreen");
				 BearFall = IF(Con2 & Con4, MaxX, 50);BearFall.Name = "BearFall";BearFall.SetAttrs("ColorRed");
				 BearRise = IF(Con2 & Con3, MaxX, 50);BearRise.Name = "BearRise";BearRise.SetAttrs("ColorDarkRed");
				

				
				FormulaData UZ = MA(OST,34) + 1.3185 * STD(OST,34);UZ.Name = "UZ";UZ.SetAttrs("width2,ColorViolet");
				FormulaData LZ = MA(OST,34) - 1.3185 * STD(OST, 34);LZ.Name = "LZ";LZ.SetAttrs("width2,ColorViolet");
				

				// Each fill condition is the constant 1, so the band between a state line and 50
				// is drawn on every bar and is empty wherever that line sits at 50.
				FormulaData FILL  = FILLRGN(1, BullRise,50);FILL.SetAttrs("Brush#5000FF00");
				FormulaData FILL1  = FILLRGN(1, BullFall, 50);FILL1.SetAttrs("Brush#50006400");
				FormulaData FILL2  = FILLRGN(1, BearRise,50);FILL2.SetAttrs("Brush#508B0000");
				FormulaData FILL3 = FILLRGN(1, BearFall, 50);FILL3.SetAttrs("Brush#50FF0000");


				// Shades the gap between OST and Signal blue where OST is above Signal and red
				// where it is below.
				FormulaData FILLA = FILLRGN(OST>Signal,OST,Signal);FILLA.SetAttrs("Brush#FF0000FF");
				FormulaData FILLB= FILLRGN(OST<Signal,OST,Signal);FILLB.SetAttrs("Brush#FFFF0000");



				FormulaData NF = 95; NF.Name="NF";NF.SetAttrs("width2,ColorBlack");
				FormulaData F = 5; F.Name="F";F.SetAttrs("width2,ColorBlack");
				// Levels use OST shifted back one bar, so the current bar is excluded from the
				// 89-bar high and low. With HV 80 and LLval 20, Dist is 60, giving hf 65.84, cfh
				// 57.08, Mid 50, cfl 42.92 and lf 34.16.
				FormulaData Aver = REF(OST,1);
				FormulaData HV = HHV(Aver, 89);HV.Name = "hlVal";HV.SetAttrs("Width2,ColorBlue");
				FormulaData LLval= LLV(Aver,89);LLval.Name = "llval";LLval.SetAttrs("Width2,ColorBlue");
				FormulaData Dist= HV-LLval;Dist.Name = "dist";
				FormulaData HF = HV-0.236*Dist;HF.Name = "hf";
				FormulaData CFH = HV-0.382*Dist;CFH.Name = "cfh";
				FormulaData Mid = HV-0.5*Dist;Mid.Name = "Mid";Mid.SetAttrs("Crossdot,ColorBlack");
				FormulaData CFL = HV-0.618*Dist;CFL.Name = "cfl";
				FormulaData LF = HV-0.764*Dist;LF.Name = "lf";
				// F1 and F3 shade the outer zones next to HV and LLval, and F2 shades the middle
				// band between cfh and cfl.
				FormulaData F1 =FILLRGN(1,HV,HF);F1.SetAttrs("ExtendLR,Brush#30FFA500");
				FormulaData F2 =FILLRGN(1,CFH, CFL);F2.SetAttrs("ExtendLR,Brush#60B0C4DE");
				FormulaData F3 = FILLRGN(1,LLval, LF);F3.SetAttrs("ExtendLR,Brush#30FFA500");
				


				return new FormulaPackage (new FormulaData []{BullRise, BullFall, BearFall, BearRise, Signal, BullRise, BullFall, BearFall, BearRise, UZ, LZ,FILL, FILL1, FILL2, FILL3,
				                                              FILLA, FILLB, NF, F, HV, LLval,  Mid, F1, F2, F3},"");

			}
			public override string LongName { get { return "Cycles"; } }
			public override string Description { get { return ""; } }
		}
	}
}
