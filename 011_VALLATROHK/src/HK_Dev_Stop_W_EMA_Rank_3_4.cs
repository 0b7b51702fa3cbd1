/*
 * Ranks four EMAs of the bar's mean price into a score from 5 to -5. The score's sign places a
 * stop band above or below price, which is shaded between the 1 and 2 deviation levels. Run
 * computes the EMAs, the ordering scores and their sum Total, then the 20-bar mean and deviation
 * of the two-bar range. It then computes levels trailing the highs when Total is positive and the
 * lows otherwise. Only the two fill series are returned.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Dev_Stop_w_EMA_Rank_3_4 : FormulaBase
	{
		/// <summary>
		/// EMA periods used in Run, from N1 for SMA1 through N4 for SMA4.
		/// </summary>
		public double N1;
		public double N2;
        public double N3;
        public double N4;
		
		public HK_Dev_Stop_w_EMA_Rank_3_4()
		{
    		AddParam("N1", "18", "2", "100", "");
       		AddParam("N2", "50", "4", "150", "");
      		AddParam("N3", "100", "6", "200", "");
       		AddParam("N4", "200", "8", "350", "");       		
		}

public override FormulaPackage Run(IDataProvider DP)
{
    DataProvider = DP;
    FormulaData Typical;
    FormulaData Avg, vSD;
    FormulaData Val1, Val2, Val3, Val4, Val5, Val6;
    FormulaData FillLongRGN, FillShortRGN;

	// Trend Layer
	FormulaData SMA1, SMA2, SMA3, SMA4;

	// Conditions
	FormulaData Con1A, Con1B, Con2A, Con2B, Con2C, Con2D;
	FormulaData Con4A, Con4B, Con4C;
	FormulaData ConM1A, ConM1B, ConM2A, ConM2B, ConM2C, ConM2D;
	FormulaData ConM4A, ConM4B, ConM4C;

	// Signals
	FormulaData P1, P2, P3, P4, P5;
	FormulaData M1, M2, M3, M4, M5;
	FormulaData TotalSignal;

    //--- Price
    Typical = (O+H+L+C)/4;
    // Price is the average of the four bar prices. For example, O=10, H=12, L=9 and C=11 give
    // 10.5.
    Typical.Name = "Price";

	// EMA Ranking Table

	SMA1 = EMA(Typical, N1);
	// All four lines use EMA on Typical.
	SMA1.Name = "SMA1";
	SMA2 = EMA(Typical, N2);
	SMA2.Name = "SMA2";
	SMA3 = EMA(Typical, N3);
	SMA3.Name = "SMA3";
	SMA4 = EMA(Typical, N4);
	SMA4.Name = "SMA4";

	// Buy signals

	// (1) SMA1 > SMA2 > SMA3 > SMA4
	P5 = IF(SMA1>SMA2 & SMA2>SMA3 & SMA3>SMA4, 5, 0);
	// Every score below requires all three strict comparisons to hold, so one ordering at most
	// matches per bar and equal EMAs score nothing.
	P5.Name = "P5";
	P5.SetAttrs("Width2,PointDot,ColorGreen");

	// (2) Multiple signals
	Con4A = IF(SMA1>SMA2 & SMA2>SMA4 & SMA4>SMA3, 4, 0);
	Con4A.Name = "Con4A";
	Con4B = IF(SMA1>SMA3 & SMA3>SMA2 & SMA2>SMA4, 4, 0);
	Con4B.Name = "Con4B";
	Con4C = IF(SMA2>SMA1 & SMA1>SMA3 & SMA3>SMA4, 4, 0);
	Con4C.Name = "Con4C";
	// Because its three orderings cannot coexist, P4 is either 4 or 0. The other summed groups
	// behave alike.
	P4 = Con4A + Con4B + Con4C;
	P4.Name = "P4";	
	P4.SetAttrs("Width2,PointDot,ColorGreen");

	// (3) SMA2 > SMA1 > SMA4 > SMA3
	P3 = IF(SMA2>SMA1 & SMA1>SMA4 & SMA4>SMA3, 3, 0);
	P3.Name = "P3";
	P3.SetAttrs("Width2,PointDot,ColorGreen");

	// (4) Multiple signals
	Con2A = IF(SMA1>SMA3 & SMA3>SMA4 & SMA4>SMA2, 2, 0);
	Con2A.Name = "Con2A";
	Con2B = IF(SMA1>SMA4 & SMA4>SMA2 & SMA2>SMA3, 2, 0); 
	Con2B.Name = "Con2B";
	Con2C = IF(SMA2>SMA3 & SMA3>SMA1 & SMA1>SMA4, 2, 0); 
	Con2C.Name = "Con2C";
	Con2D = IF(SMA3>SMA1 & SMA1>SMA2 & SMA2>SMA4, 2, 0); 
	Con2D.Name = "Con2D";
	P2 = Con2A + Con2B + Con2C + Con2D;
	P2.Name = "P2";
	P2.SetAttrs("Width2,PointDot,ColorGreen");

	// (5) Mutiple signals
	Con1A = IF(SMA1>SMA4 & SMA4>SMA3 & SMA3>SMA2, 1, 0); 
	Con1A.Name = "Con1A";
	Con1B = IF(SMA3>SMA2 & SMA2>SMA1 & SMA1>SMA4, 1, 0); 
	Con1B.Name = "Con1B";
	P1 = Con1A + Con1B;
	P1.Name = "P1";
	P1.SetAttrs("Width2,PointDot,ColorGreen");

	// Sell Signals

	// M5 : SMA4 > SMA3 > SMA2 > SMA1
	M5 = IF(SMA4>SMA3 & SMA3>SMA2 & SMA2>SMA1 , -5, 0);
	M5.Name = "M5";
	M5.SetAttrs("Width2,PointDot,ColorRed");

	// M4: Multiple signals
	ConM4A = IF(SMA3>SMA4 & SMA4>SMA2 & SMA2>SMA1, -4, 0); 
	ConM4A.Name = "ConM4A";
	ConM4B = IF(SMA4>SMA2 & SMA2>SMA3 & SMA3>SMA1, -4, 0); 
	ConM4B.Name = "ConM4B";
	ConM4C = IF(SMA4>SMA3 & SMA3>SMA1 & SMA1>SMA2, -4, 0); 
	ConM4C.Name = "ConM4C";
	M4 = ConM4A + ConM4B + ConM4C;
	M4.Name = "M4";
	M4.SetAttrs("Width2,PointDot,ColorRed");

	// M3
	M3 = IF(SMA3>SMA4 & SMA4>SMA1 & SMA1>SMA2, -3, 0);
	M3.Name = "M3";
	M3.SetAttrs("Width2,PointDot,ColorRed");

	// M2: Multiple signals
	ConM2A = IF(SMA2>SMA4 & SMA4>SMA3 & SMA3>SMA1, -2, 0); 
	ConM2A.Name = "ConM2A";
	ConM2B = IF(SMA3>SMA2 & SMA2>SMA4 & SMA4>SMA1, -2, 0); 
	ConM2B.Name = "ConM2B";
	ConM2C = IF(SMA4>SMA1 & SMA1>SMA3 & SMA3>SMA2, -2, 0); 
	ConM2C.Name = "ConM2C";
	ConM2D = IF(SMA4>SMA2 & SMA2>SMA1 & SMA1>SMA3, -2, 0); 
	ConM2D.Name = "ConM2D";
	M2 = ConM2A + ConM2B + ConM2C + ConM2D;
	M2.Name = "M2";
	M2.SetAttrs("Width2,PointDot,ColorRed");

	// M1: Multiple signals
	ConM1A = IF(SMA2>SMA3 & SMA3>SMA4 & SMA4>SMA1, -1, 0); 
	ConM1A.Name = "ConM1A";
	ConM1B = IF(SMA4>SMA1 & SMA1>SMA2 & SMA2>SMA3, -1, 0); 
	ConM1B.Name = "ConM1B";
	M1 = ConM1A + ConM1B; 
	M1.Name = "M1";
	M1.SetAttrs("Width2,PointDot,ColorRed");

	// Sum
	TotalSignal = P5+P4+P3+P2+P1+M5+M4+M3+M2+M1;
	// For example, SMA2=104, SMA1=103, SMA4=101 and SMA3=100 match only P3, so Total is 3. The
	// orderings SMA2>SMA4>SMA1>SMA3 and SMA3>SMA1>SMA4>SMA2 have no condition and yield 0.
	TotalSignal.Name = "Total";
	TotalSignal.SetAttrs("ColorStick,ColorBlack");

    // Average True Range to build Dev Stop indicator
    Avg = MA(HHV(H,2) - LLV(L,2) ,20);
    Avg.Name = "AVTR";


    // Same 20-bar window as Avg, over the range from the lowest low to the highest high of the
    // last two bars.
    vSD = STD(HHV(H,2) - LLV(L,2) ,20);
    vSD.Name = "SD";

    // Total of 0 falls into the short branch. The deviation multiple k is 4 for Val6 and drops by
    // one per level to 0 at Val2, and Val1 adds one deviation back.
    Val6 = IF( TotalSignal>0, HHV(H - Avg - 4*vSD,20), LLV( L + Avg + 4*vSD,20)  );
    Val6.Name = "Val6";
    Val6.SetAttrs("crossdot"); 
    
    Val5 = IF( TotalSignal>0, HHV(H - Avg - 3*vSD,20), LLV( L + Avg + 3*vSD,20)   );
    Val5.Name = "Val5";
    Val5.SetAttrs("crossdot");
    
    Val4 = IF( TotalSignal>0, HHV(H - Avg - 2*vSD,20), LLV( L + Avg + 2*vSD,20)   );
    Val4.Name = "Val4";
    Val4.SetAttrs("crossdot");
    
    Val3 = IF( TotalSignal > 0, HHV(H - Avg - vSD,20), LLV( L + Avg + vSD,20)   );
    Val3.Name = "Val3";
    Val3.SetAttrs("crossdot");
    
    Val2 = IF( TotalSignal>0,HHV(H - Avg,20), LLV( L + Avg,20) );
    Val2.Name = "Val2";
    Val2.SetAttrs("crossdot");
    
    Val1 = IF( TotalSignal>0,HHV(H - Avg + vSD,20), LLV( L + Avg - vSD, 20));
    Val1.Name = "Val1";
    Val1.SetAttrs("crossdot");
  
    // The long band spans Val3 to Val4, one deviation wide before the 20-bar highest is taken. For
    // example, H=100, Avg=2 and vSD=0.5 give 97.5 and 97.
    FillLongRGN = FILLRGN( TotalSignal > 0, Val3, Val4);
    FillLongRGN.SetAttrs("ExtendLR,Brush#30FFFF00");
    FillShortRGN = FILLRGN( TotalSignal < 0, Val3, Val4);
    FillShortRGN.SetAttrs("ExtendLR,Brush#50FFFF00");
   

    // Only these fills are handed back, and nothing is shaded on bars where Total is 0.
    return new FormulaPackage(new FormulaData[] {FillLongRGN,FillShortRGN},"");
}

public override string LongName {
   get{
    return "DevStop";}
  }

  public override string Description {
  get{
    return "";
    }
  }
}
}
