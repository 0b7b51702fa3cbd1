/*
 * Blends three True Strength Indexes, each built from its own long and short EMA periods, into one
 * weighted oscillator. The blend is then drawn like the single-index version: four coloured and
 * shaded series by sign and direction, an EMA signal line, bands around its 30-bar average and a
 * zero line. The A, B and C parameter sets default to short, middle and long smoothing. Each set
 * feeds both the numerator and the denominator of its own index.
 */
using System.Drawing;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using DataProvider = JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	 [UserCategory("HK")]
	 public class HK_True_Strength_Index_Triple_Combo:FormulaBase
		{
		  public double LONGLA;
			public double LONGLB;
			public double LONGLC;
			public double SHORTLA;
			public double SHORTLB;
			public double SHORTLC;
          public double SIGNALL;
            public HK_True_Strength_Index_Triple_Combo()
			{
			 AddParam("longLA","5","0","100","",FormulaParamType.Normal);
             AddParam("longLB","13","0","100","",FormulaParamType.Normal);
             AddParam("longLC","34","0","100","",FormulaParamType.Normal);
			 AddParam("shortLA","3","0","100","",FormulaParamType.Normal);
                 AddParam("shortLB","8","0","100","",FormulaParamType.Normal);
				 AddParam("shortLC","21","0","100","",FormulaParamType.Normal);
                 AddParam("SignalL","5","0","100","",FormulaParamType.Normal);
            
            
			}

			public override  FormulaPackage Run(DataProvider.IDataProvider DP)
			{       
				DataProvider=DP; 
				FormulaData diff =CLOSE -REF(CLOSE,1);diff.Name="diff";
				 FormulaData doubleSmoothedAbsDiffA=EMA(EMA(ABS(diff),LONGLA),SHORTLA); doubleSmoothedAbsDiffA.Name="doubleSmoothedAbsDiffA";
				 FormulaData doubleSmoothedAbsDiffB=EMA(EMA(ABS(diff),LONGLB),SHORTLB); doubleSmoothedAbsDiffB.Name="doubleSmoothedAbsDiffB";
				 FormulaData doubleSmoothedAbsDiffC=EMA(EMA(ABS(diff),LONGLC),SHORTLC); doubleSmoothedAbsDiffC.Name="doubleSmoothedAbsDiffC";

				// Each index returns 0 when its smoothed absolute change is zero, as over a run of
				// unchanged closes, rather than dividing by zero.
				FormulaData TSIA =IF(doubleSmoothedAbsDiffA==0,0,EMA(EMA(diff,LONGLA),SHORTLA)/doubleSmoothedAbsDiffA *100);TSIA.Name="TSIA";
				FormulaData TSIB =IF(doubleSmoothedAbsDiffB==0,0,EMA(EMA(diff,LONGLB),SHORTLB)/doubleSmoothedAbsDiffB *100);TSIB.Name="TSIB";
				FormulaData TSIC =IF(doubleSmoothedAbsDiffC==0,0,EMA(EMA(diff,LONGLC),SHORTLC)/doubleSmoothedAbsDiffC *100);TSIC.Name="TSIC";

				// The weights 1, 2 and 3 sum to 6, so the result is a weighted average leaning
				// toward the longest index; e.g. TSIA 30, TSIB 12 and TSIC -6 give (30 + 24 - 18)
				// / 6 = 6.
				FormulaData TSI =(TSIA+2*TSIB+3*TSIC)/6;TSI.Name="TSICombo";
				TSI.SetAttrs("Colorstick");


				// A blended value of exactly zero counts as bullish, so each bar lands in one of
				// Con1 and Con2. A bar equal to the previous one meets neither Con3 nor Con4,
				// which leaves all four coloured series at 0.
				FormulaData Con1=TSI>=0;Con1.Name="Con1";
				FormulaData Con2=TSI<0;Con2.Name="Con2";
				FormulaData Con3=TSI>REF(TSI,1);Con3.Name="Con3";
				FormulaData Con4=TSI<REF(TSI,1);Con4.Name="Con4";

				FormulaData BullRise=IF(Con1 & Con3, TSI, 0);BullRise.Name="BullRise"; BullRise.SetAttrs("Width2,ColorLime");
				FormulaData BullFall=IF(Con1 & Con4, TSI, 0);BullFall.Name="BullFall"; BullFall.SetAttrs("Width2,ColorGreen");
				FormulaData BearFall=IF(Con2 & Con4, TSI, 0);BearFall.Name="BearFall"; BearFall.SetAttrs("Width2,ColorRed");
				FormulaData BearRise=IF(Con2 & Con3, TSI, 0);BearRise.Name="BearRise"; BearRise.SetAttrs("Width2,ColorDarkRed");

				// The always-true condition fills between each series and zero, and since each
				// series is 0 outside its state, shading appears only on that state's bars.
				FormulaData BullRise_RG = FILLRGN(1,BullRise,0); BullRise_RG.SetAttrs("ExtendLR,Brush#5000FF00");
				FormulaData BullFall_RG = FILLRGN(1,BullFall,0); BullFall_RG.SetAttrs("ExtendLR,Brush#50006400");
				FormulaData BearRise_RG = FILLRGN(1,BearRise,0); BearRise_RG.SetAttrs("ExtendLR,Brush#50FF0000");
				FormulaData BearFall_RG = FILLRGN(1,BearFall,0); BearFall_RG.SetAttrs("ExtendLR,Brush#508B0000");

			

				 // The signal line and both bands are taken from the blended value, not from any
				 // single index.
				 FormulaData Signal=EMA(TSI,SIGNALL);  Signal.Name="Signal";Signal.SetAttrs("Width2,ColorBlue");
				 FormulaData UZ = MA(TSI, 30) + 1.3185* STD (TSI , 30);UZ.Name="UZ";UZ.SetAttrs("Width2,ColorViolet");
				 FormulaData LZ = MA(TSI, 30) - 1.3185* STD (TSI , 30);LZ.Name="LZ";LZ.SetAttrs("Width2,ColorViolet");
				 FormulaData ZeroLine = 0;ZeroLine.Name="ZeroLine";ZeroLine.SetAttrs("ColorBlack");
				 return(new  FormulaPackage(new FormulaData[]{TSI,BullRise,BullFall,BearFall,BearRise,BullRise_RG,BullFall_RG,BearRise_RG,BearFall_RG,
					 Signal,UZ,LZ,ZeroLine},""));
			}

			public override string LongName
			{
				get
				{
					return "OSC";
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
