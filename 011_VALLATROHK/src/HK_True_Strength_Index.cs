/*
 * Computes a True Strength Index. The one-bar close change and its absolute value are each
 * smoothed by an EMA over LONGL and then over SHORTL, and their ratio times 100 is TSI. TSI is
 * split into four series by its sign and by whether it rose or fell from the previous bar, and
 * each series is coloured and shaded down to zero. A SIGNALL-bar EMA signal line, bands around
 * TSI's 30-bar average and a zero line complete the output.
 */
using System.Drawing;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using DataProvider = JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	 [UserCategory("HK")]
	 public class HK_True_Strength_Index:FormulaBase
		{
		  public double LONGL;
		  public double SHORTL;
          public double SIGNALL;
            public HK_True_Strength_Index()
			{
			 AddParam("LongL","25","5","100","",FormulaParamType.Normal);
                 AddParam("ShortL","13","2","100","",FormulaParamType.Normal);
                 AddParam("SignalL","8","2","100","",FormulaParamType.Normal);
            
            
			}

			public override  FormulaPackage Run(DataProvider.IDataProvider DP)
			{       
				DataProvider=DP; 
				FormulaData diff =CLOSE -REF(CLOSE,1);diff.Name="diff";
				 FormulaData doubleSmoothedAbsDiff=EMA(EMA(ABS(diff),LONGL),SHORTL); doubleSmoothedAbsDiff.Name="doubleSmoothedAbsDiff";

				// Flat prices make the smoothed absolute change zero, and the guard returns 0
				// there instead of dividing by zero.
				FormulaData TSI =IF(doubleSmoothedAbsDiff==0,0,EMA(EMA(diff,LONGL),SHORTL)/doubleSmoothedAbsDiff *100);TSI.Name="TSI";
				TSI.SetAttrs("Colorstick");

				// Zero counts as bullish, so every bar falls into exactly one of Con1 and Con2.
				FormulaData Con1=TSI>=0;Con1.Name="Con1";
				FormulaData Con2=TSI<0;Con2.Name="Con2";
				// When TSI equals its previous value, neither Con3 nor Con4 holds, so all four
				// coloured series are 0 on that bar.
				FormulaData Con3=TSI>REF(TSI,1);Con3.Name="Con3";
				FormulaData Con4=TSI<REF(TSI,1);Con4.Name="Con4";

				FormulaData BullRise=IF(Con1 & Con3, TSI, 0);BullRise.Name="BullRise"; BullRise.SetAttrs("Width2,ColorLime");
				FormulaData BullFall=IF(Con1 & Con4, TSI, 0);BullFall.Name="BullFall"; BullFall.SetAttrs("Width2,ColorGreen");
				FormulaData BearFall=IF(Con2 & Con4, TSI, 0);BearFall.Name="BearFall"; BearFall.SetAttrs("Width2,ColorRed");
				FormulaData BearRise=IF(Con2 & Con3, TSI, 0);BearRise.Name="BearRise"; BearRise.SetAttrs("Width2,ColorDarkRed");

				// The fill condition is always true, but shading shows only where the series is
				// nonzero, because each series was set to 0 outside its own state.
				FormulaData BullRise_RG = FILLRGN(1,BullRise,0); BullRise_RG.SetAttrs("ExtendLR,Brush#5000FF00");
				FormulaData BullFall_RG = FILLRGN(1,BullFall,0); BullFall_RG.SetAttrs("ExtendLR,Brush#50006400");
				FormulaData BearRise_RG = FILLRGN(1,BearRise,0); BearRise_RG.SetAttrs("ExtendLR,Brush#50FF0000");
				FormulaData BearFall_RG = FILLRGN(1,BearFall,0); BearFall_RG.SetAttrs("ExtendLR,Brush#508B0000");

			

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
