/*
 * Builds a set of chart series from the provider's bars in one pass of Run. It takes the bar
 * midpoint (OPEN+CLOSE)/2 and forms four groups, A to D, each being a fast EMA minus a slow EMA
 * with period pairs 5/17, 5/34, 10/70 and 25/85. For each group it derives a smoothed line, a
 * ratio, state flags, a band 1.3185 STD either side of a 34-bar MA, and crossing signals. Each
 * series is built from earlier ones, so the steps must stay in order after DataProvider is set.
 * The named and styled results come back together in one FormulaPackage.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	//用于说明是一个公式
	[JalveVel.Edge.UserCategory("HK")]
	public class HK_AGET_Osc_Template : FormulaBase
	{
		/// <summary>
		/// Does no setup of its own, because all computation happens in Run against the provider
		/// passed there.
		/// </summary>
		public HK_AGET_Osc_Template()
		{
		}
	/// <summary>
	/// Each call recomputes every series from scratch for the given provider, so no state from an
	/// earlier call is carried over.
	/// </summary>
	public override FormulaPackage Run(IDataProvider DP)
	{
//传递数据
    DataProvider = DP;     		
		 FormulaData Price = (OPEN+CLOSE)/2;
  	 Price.Name = "Price";
     // Group A spread: the 5-period EMA minus the 17-period EMA of Price. It is positive while the
     // short average is above the long one.
     FormulaData data1 = EMA(Price, 5) - EMA(Price, 17);
     data1.Name = "data1";
     // The smoothed line for group A is built from MA(Price,5) minus EMA(Price,17), then smoothed
     // by a 5-period EMA. Groups B to D follow the same shape with their own periods, and each
     // smoothing length equals that group's fast period.
     FormulaData data2 = EMA(MA(Price,5) - EMA(Price, 17), 5);    
     data2.Name = "data2";
     data2.SetAttrs("colorBlue");
     FormulaData data3 = EMA(Price, 5) - EMA(Price, 34);
     data3.Name = "data3";
     FormulaData data4 = EMA(MA(Price,5) - EMA(Price, 34), 5);    
     data4.Name = "data4";
     data4.SetAttrs("colorBlue");
     FormulaData data5 = EMA(Price, 10) - EMA(Price, 70);
     data5.Name = "data5";
     FormulaData data6 = EMA(MA(Price,10) - EMA(Price, 70), 10);    
     data6.Name = "data6";
     data6.SetAttrs("colorBlue");
     FormulaData data7 = EMA(Price, 25) - EMA(Price, 85);
     data7.Name = "data7";
     FormulaData data8 = EMA(MA(Price,25) - EMA(Price, 85), 25);    
     data8.Name = "data8";
     data8.SetAttrs("colorBlue");
     // Each ratio divides a spread by its smoothed line, bar by bar. Nothing here guards against a
     // zero divisor, so bars where data2, data4, data6 or data8 is zero give whatever FormulaData
     // division yields.
     FormulaData OSA = data1 / data2;   
     OSA.Name = "OSA";
     FormulaData OSB = data3 / data4;   
     OSB.Name = "OSB";
     FormulaData OSC = data5 / data6;   
     OSC.Name = "OSC";
     FormulaData OSD = data7 / data8;   
     OSD.Name = "OSD";     
     // Con1A and Con2A split every bar by the sign of data1, and zero counts as non-negative.
     // Con3A and Con4A compare data1 with its previous bar. When the value is unchanged, both are
     // false.
     FormulaData Con1A = (data1 >= 0);   
     Con1A.Name = "Con1A";
     FormulaData Con2A = (data1 < 0);   
     Con2A.Name = "Con2A";
     FormulaData Con3A = (data1 > REF(data1,1));   
     Con3A.Name = "Con3A";
     FormulaData Con4A = (data1 < REF(data1,1));   
     Con4A.Name = "Con4A";     
     FormulaData Con1B = (data3 >= 0);   
     Con1B.Name = "Con1B";
     FormulaData Con2B = (data3 < 0);   
     Con2B.Name = "Con2B";
     FormulaData Con3B = (data3 > REF(data3,1));   
     Con3B.Name = "Con3B";
     FormulaData Con4B = (data3 < REF(data3,1));   
     Con4B.Name = "Con4B";     
     FormulaData Con1C = (data5 >= 0);   
     Con1C.Name = "Con1C";
     FormulaData Con2C = (data5 < 0);   
     Con2C.Name = "Con2C";
     FormulaData Con3C = (data5 > REF(data5,1));   
     Con3C.Name = "Con3C";
     FormulaData Con4C = (data5 < REF(data5,1));   
     Con4C.Name = "Con4C";     
     FormulaData Con1D = (data7 >= 0);   
     Con1D.Name = "Con1D";
     FormulaData Con2D = (data7 < 0);   
     Con2D.Name = "Con2D";
     FormulaData Con3D = (data7 > REF(data7,1));   
     Con3D.Name = "Con3D";
     FormulaData Con4D = (data7 < REF(data7,1));   
     Con4D.Name = "Con4D";     
     // Each of the four flags pairs a sign condition with a direction condition, so at most one
     // flag is 1 per bar. If data1 equals its previous value, all four are 0. For example, data1
     // going 0.4 then 0.3 gives BullFallA = 1 and the other three 0.
     FormulaData BullRiseA = IF(Con1A&Con3A,1,0);    
     BullRiseA.Name = "BullRiseA";
     BullRiseA.SetAttrs("Width2,ColorLime");
     FormulaData BullFallA = IF(Con1A&Con4A,1,0);    
     BullFallA.Name = "BullFallA";
     BullFallA.SetAttrs("Width2,ColorGreen");
     FormulaData BearFallA = IF(Con2A&Con4A,1,0);    
     BearFallA.Name = "BearFallA";
     BearFallA.SetAttrs("Width2,ColorRed");
     FormulaData BearRiseA = IF(Con2A&Con3A,1,0);    
     BearRiseA.Name = "BearRiseA";
     BearRiseA.SetAttrs("Width2,ColorDarkRed");     
     // Group B repeats group A's classification on data3.
     FormulaData BullRiseB = IF(Con1B&Con3B,1,0);    
     BullRiseB.Name = "BullRiseB";   
     BullRiseB.SetAttrs("Width2,ColorLime");
     FormulaData BullFallB = IF(Con1B&Con4B,1,0);    
     BullFallB.Name = "BullFallB";     
     BullFallB.SetAttrs("Width2,ColorGreen");
     FormulaData BearFallB = IF(Con2B&Con4B,1,0);    
     BearFallB.Name = "BearFallB";
     BearFallB.SetAttrs("Width2,ColorRed");
     FormulaData BearRiseB = IF(Con2B&Con3B,1,0);
     BearRiseB.Name = "BearRiseB";
     BearRiseB.SetAttrs("Width2,ColorDarkRed");           
     // Group C repeats the classification on data5.
     FormulaData BullRiseC = IF(Con1C&Con3C,1,0);    
     BullRiseC.Name = "BullRiseC";
     BullRiseC.SetAttrs("Width2,ColorLime");
     FormulaData BullFallC = IF(Con1C&Con4C,1,0);    
     BullFallC.Name = "BullFallC";
     BullFallC.SetAttrs("Width2,ColorGreen");
     FormulaData BearFallC = IF(Con2C&Con4C,1,0);    
     BearFallC.Name = "BearFallC";
     BearFallC.SetAttrs("Width2,ColorRed");
     FormulaData BearRiseC = IF(Con2C&Con3C,1,0);    
     BearRiseC.Name = "BearRiseC";
     BearRiseC.SetAttrs("Width2,ColorDarkRed");     
     // Group D repeats the classification on data7.
     FormulaData BullRiseD = IF(Con1D&Con3D,1,0);    
     BullRiseD.Name = "BullRiseD";
     BullRiseD.SetAttrs("Width2,ColorLime");
     FormulaData BullFallD = IF(Con1D&Con4D,1,0);    
     BullFallD.Name = "BullFallD";
     BullFallD.SetAttrs("Width2,ColorGreen");
     FormulaData BearFallD = IF(Con2D&Con4D,1,0);    
     BearFallD.Name = "BearFallD";
     BearFallD.SetAttrs("Width2,ColorRed");
     FormulaData BearRiseD = IF(Con2D&Con3D,1,0);    
     BearRiseD.Name = "BearRiseD";
     BearRiseD.SetAttrs("Width2,ColorDarkRed");     
     // The band centre is the 34-bar MA of the same spread as data1, recomputed inline rather than
     // reusing data1. The half-width is 1.3185 times its 34-bar STD. For example, a mean of 0.2
     // and a STD of 0.1 give an upper band of 0.33185 and a lower band of 0.06815.
     FormulaData UpperA = MA(EMA(Price, 5) - EMA(Price, 17), 34) + (1.3185*STD(EMA(Price, 5) - EMA(Price, 17), 34));   
     UpperA.Name = "UpperA";
     UpperA.SetAttrs("Width2,colorViolet"); 
     FormulaData LowerA = MA(EMA(Price, 5) - EMA(Price, 17), 34) - (1.3185*STD(EMA(Price, 5) - EMA(Price, 17), 34));  
     LowerA.Name = "LowerA"; 
     LowerA.SetAttrs("Width2,ColorViolet");
     // Every band uses the same 34-bar window and factor. Only the underlying spread changes:
     // data3, data5 and data7 for B, C and D.
     FormulaData UpperB = MA(EMA(Price, 5) - EMA(Price, 34), 34) + (1.3185*STD(EMA(Price, 5) - EMA(Price, 34), 34));   
     UpperB.Name = "UpperB";    
     UpperB.SetAttrs("Width2,colorViolet");
     FormulaData LowerB = MA(EMA(Price, 5) - EMA(Price, 34), 34) - (1.3185*STD(EMA(Price, 5) - EMA(Price, 34), 34));  
     LowerB.Name = "LowerB"; 
     LowerB.SetAttrs("Width2,ColorViolet");
     FormulaData UpperC = MA(EMA(Price, 10) - EMA(Price, 70), 34) + (1.3185*STD(EMA(Price, 10) - EMA(Price, 70), 34));   
     UpperC.Name = "UpperC";
     UpperC.SetAttrs("Width2,colorViolet");
     FormulaData LowerC = MA(EMA(Price, 10) - EMA(Price, 70), 34) - (1.3185*STD(EMA(Price, 10) - EMA(Price, 70), 34));  
     LowerC.Name = "LowerC"; 
     LowerC.SetAttrs("Width2,ColorViolet");
     FormulaData UpperD = MA(EMA(Price, 25) - EMA(Price, 85), 34) + (1.3185*STD(EMA(Price, 25) - EMA(Price, 85), 34));   
     UpperD.Name = "UpperD";
     UpperD.SetAttrs("Width2,colorViolet");     
     FormulaData LowerD = MA(EMA(Price, 25) - EMA(Price, 85), 34) - (1.3185*STD(EMA(Price, 25) - EMA(Price, 85), 34));
     LowerD.Name = "LowerD"; 
     LowerD.SetAttrs("Width2,ColorViolet");
		 // The zero-line cross code is 1 on a bar where the spread crosses above zero, -1 where it
		 // crosses below, and 0 otherwise. The above test is checked first.
		 FormulaData AX0 = IF(CROSSABOVE(data1, 0), 1, IF(CROSSBELOW(data1, 0), -1, 0));
     AX0.Name = "AX0";
     FormulaData BX0 = IF(CROSSABOVE(data3, 0), 1, IF(CROSSBELOW(data3, 0), -1, 0));
     BX0.Name = "BX0";
     FormulaData CX0 = IF(CROSSABOVE(data5, 0), 1, IF(CROSSBELOW(data5, 0), -1, 0));
     CX0.Name = "CX0";
     FormulaData DX0 = IF(CROSSABOVE(data7, 0), 1, IF(CROSSBELOW(data7, 0), -1, 0));
     DX0.Name = "DX0";
     // These codes use the same 1/-1/0 scheme for the spread crossing its own smoothed line.
     FormulaData AXDATA = IF(CROSSABOVE(data1, data2), 1, IF(CROSSBELOW(data1, data2), -1, 0));
     AXDATA.Name = "AXDATA";
     FormulaData BXDATA = IF(CROSSABOVE(data3, data4), 1, IF(CROSSBELOW(data3, data4), -1, 0));
     BXDATA.Name = "BXDATA";
     FormulaData CXDATA = IF(CROSSABOVE(data5, data6), 1, IF(CROSSBELOW(data5, data6), -1, 0));
     CXDATA.Name = "CXDATA";
     FormulaData DXDATA = IF(CROSSABOVE(data7, data8), 1, IF(CROSSBELOW(data7, data8), -1, 0));
     DXDATA.Name = "DXDATA";
     // These codes use the same scheme for the spread crossing its upper band.
     FormulaData AXUZ = IF(CROSSABOVE(data1, UpperA), 1, IF(CROSSBELOW(data1, UpperA), -1, 0));
     AXUZ.Name = "AXUZ";
     FormulaData BXUZ = IF(CROSSABOVE(data3, UpperB), 1, IF(CROSSBELOW(data3, UpperB), -1, 0));
     BXUZ.Name = "BXUZ";
     FormulaData CXUZ = IF(CROSSABOVE(data5, UpperC), 1, IF(CROSSBELOW(data5, UpperC), -1, 0));
     CXUZ.Name = "CXUZ";
     FormulaData DXUZ = IF(CROSSABOVE(data7, UpperD), 1, IF(CROSSBELOW(data7, UpperD), -1, 0));
     DXUZ.Name = "DXUZ";
     // These codes use the same scheme for the spread crossing its lower band.
     FormulaData AXLZ = IF(CROSSABOVE(data1, LowerA), 1, IF(CROSSBELOW(data1, LowerA), -1, 0));
     AXLZ.Name = "AXLZ";
     FormulaData BXLZ = IF(CROSSABOVE(data3, LowerB), 1, IF(CROSSBELOW(data3, LowerB), -1, 0));
     BXLZ.Name = "BXLZ";
     FormulaData CXLZ = IF(CROSSABOVE(data5, LowerC), 1, IF(CROSSBELOW(data5, LowerC), -1, 0));
     CXLZ.Name = "CXLZ";
     FormulaData DXLZ = IF(CROSSABOVE(data7, LowerD), 1, IF(CROSSBELOW(data7, LowerD), -1, 0));
     DXLZ.Name = "DXLZ";
     // A Sig series is 1 only on the bar where its flag becomes 1 after being 0 on the previous
     // bar. For example, BullRiseA going 0,1,1,0,1 gives 0,1,0,0,1. A run of flagged bars produces
     // a single signal at its start.
     FormulaData BullRiseASig = IF((BullRiseA==1) & (REF(BullRiseA,1)==0),1,0);    
     BullRiseASig.Name = "BullRiseASig";
     FormulaData BullRiseBSig = IF((BullRiseB==1) & (REF(BullRiseB,1)==0),1,0);    
     BullRiseBSig.Name = "BullRiseBSig";
     FormulaData BullRiseCSig = IF((BullRiseC==1) & (REF(BullRiseC,1)==0),1,0);    
     BullRiseCSig.Name = "BullRiseCSig";
     FormulaData BullRiseDSig = IF((BullRiseD==1) & (REF(BullRiseD,1)==0),1,0);    
     BullRiseDSig.Name = "BullRiseDSig";     
     FormulaData BullFallASig = IF((BullFallA==1) & (REF(BullFallA,1)==0),1,0);    
     BullFallASig.Name = "BullFallASig";
     FormulaData BullFallBSig = IF((BullFallB==1) & (REF(BullFallB,1)==0),1,0);    
     BullFallBSig.Name = "BullFallBSig";
     FormulaData BullFallCSig = IF((BullFallC==1) & (REF(BullFallC,1)==0),1,0);    
     BullFallCSig.Name = "BullFallCSig";
     FormulaData BullFallDSig = IF((BullFallD==1) & (REF(BullFallD,1)==0),1,0);    
     BullFallDSig.Name = "BullFallDSig";     
     FormulaData BearRiseASig = IF((BearRiseA==1) & (REF(BearRiseA,1)==0),1,0);    
     BearRiseASig.Name = "BearRiseASig";
     FormulaData BearRiseBSig = IF((BearRiseB==1) & (REF(BearRiseB,1)==0),1,0);    
     BearRiseBSig.Name = "BearRiseBSig";
     FormulaData BearRiseCSig = IF((BearRiseC==1) & (REF(BearRiseC,1)==0),1,0);    
     BearRiseCSig.Name = "BearRiseCSig";
     FormulaData BearRiseDSig = IF((BearRiseD==1) & (REF(BearRiseD,1)==0),1,0);    
     BearRiseDSig.Name = "BearRiseDSig";     
     FormulaData BearFallASig = IF((BearFallA==1) & (REF(BearFallA,1)==0),1,0);    
     BearFallASig.Name = "BearFallASig";
     FormulaData BearFallBSig = IF((BearFallB==1) & (REF(BearFallB,1)==0),1,0);    
     BearFallBSig.Name = "BearFallBSig";
     FormulaData BearFallCSig = IF((BearFallC==1) & (REF(BearFallC,1)==0),1,0);    
     BearFallCSig.Name = "BearFallCSig"                           ;
     FormulaData BearFallDSig = IF((BearFallD==1) & (REF(BearFallD,1)==0),1,0);    
     BearFallDSig.Name = "BearFallDSig";     
     // These EMAs repeat the legs of the four spreads as plain series so they can be paired below:
     // MA1/MA3 for A, MA1/MA5 for B, MA2/MA6 for C and MA4/MA7 for D.
     FormulaData MA1 = EMA(Price, 5);
     MA1.Name = "MA1";
     FormulaData MA2 = EMA(Price, 10);
     MA2.Name = "MA2";
     FormulaData MA3 = EMA(Price, 17);
     MA3.Name = "MA3";
     FormulaData MA4 = EMA(Price, 25);
     MA4.Name = "MA4";
     FormulaData MA5 = EMA(Price, 34);
     MA5.Name = "MA5";
     FormulaData MA6 = EMA(Price, 70);
     MA6.Name = "MA6";
     FormulaData MA7 = EMA(Price, 85);
     MA7.Name = "MA7";
     // MX and MN take the higher and lower of each pair per bar, giving the upper and lower edge
     // of the zone between the two averages.
     FormulaData MX1 = MAX(MA1,MA3);     
     MX1.Name = "MX1";
     FormulaData MN1 = MIN(MA1,MA3);     
     MN1.Name = "MN1";  
     FormulaData MX2 = MAX(MA1,MA5);     
     MX2.Name = "MX2";
     FormulaData MN2 = MIN(MA1,MA5);     
     MN2.Name = "MN2";
     FormulaData MX3 = MAX(MA2,MA6);     
     MX3.Name = "MX3";
     FormulaData MN3 = MIN(MA2,MA6);     
     MN3.Name = "MN3";
     FormulaData MX4 = MAX(MA4,MA7);     
     MX4.Name = "MX4";
     FormulaData MN4 = MIN(MA4,MA7);     
     MN4.Name = "MN4";
     // Sig1 is 1 when Price crosses above the higher average and -1 when it crosses below the
     // lower one. Moves that stay between the two averages give 0, so the signal needs a clear
     // exit from the zone on one side.
     FormulaData Sig1 = IF(CROSSABOVE(Price, MX1), 1, IF(CROSSBELOW(Price, MN1), -1, 0));
     Sig1.Name = "Sig1";
     FormulaData Sig2 = IF(CROSSABOVE(Price, MX2), 1, IF(CROSSBELOW(Price, MN2), -1, 0));
     Sig2.Name = "Sig2";
     FormulaData Sig3 = IF(CROSSABOVE(Price, MX3), 1, IF(CROSSBELOW(Price, MN3), -1, 0));
     Sig3.Name = "Sig3";
     FormulaData Sig4 = IF(CROSSABOVE(Price, MX4), 1, IF(CROSSBELOW(Price, MN4), -1, 0));
     Sig4.Name = "Sig4";       
     //返回计算结果
	   return new FormulaPackage(new FormulaData[]{data2,data4,data6,data8,OSA,OSB,OSC,OSD,BullRiseA,BullFallA,BearFallA,BearRiseA,
	   BullRiseB,BullFallB,BearFallB,BearRiseB,BullRiseC,BullFallC,BearFallC,BearRiseC,BullRiseD,BullFallD,BearFallD,BearRiseD,
	   UpperA,LowerA,UpperB,LowerB,UpperC,LowerC,UpperD,LowerD,AX0,BX0,CX0,DX0, AXDATA,BXDATA,CXDATA,DXDATA,AXUZ,BXUZ,CXUZ,DXUZ,
	   AXLZ,BXLZ,CXLZ,DXLZ,BullRiseASig,BullRiseBSig,BullRiseCSig,BullRiseDSig,
	   BullFallASig,BullFallBSig,BullFallCSig,BullFallDSig,BearRiseASig,BearRiseBSig,BearRiseCSig,BearRiseDSig,
	   BearFallASig,BearFallBSig,BearFallCSig,BearFallDSig,Sig1,Sig2,Sig3,Sig4}, "");
	}
			/// <summary>
			/// Gives the fixed display name the framework reads for this formula.
			/// </summary>
			public override string LongName
		{
			get
			{
				return "Template";
			}
		}	

		/// <summary>
		/// Returns the description text, which is held as a constant here.
		/// </summary>
		public override string Description
		{
			get 
			{
				return "";
			}
		}

	}	
}
