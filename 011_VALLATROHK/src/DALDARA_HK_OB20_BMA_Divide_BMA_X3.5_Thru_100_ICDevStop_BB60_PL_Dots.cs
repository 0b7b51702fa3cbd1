/*
 * Builds every plotted series in one pass of Run from the bar data it is handed. The first stage
 * ranks close, Tenkan, Kijun, SenkouA and SenkouB into a score from fixed weights for their strict
 * orders. That score decides which side the seven stop lines sit on. Total is then reused for a
 * count of Butterworth filter pairs, whose parts A1 to A20 drive colouring modes 1 to 21. Modes 22
 * and 23 compare the close with the lagged pivot pair and with the Tenkan and Kijun pair instead.
 */
namespace VALLATRO.HK
{
	using JalveVel.Edge.Scripting;
	/// <summary>
	/// Overlay that draws lagged price bands, volatility stop zones tied to a cloud ranking score,
	/// and short pivot lines, then recolours bars by the mode chosen in DALDARA. Every series is built
	/// bar by bar, so a value that needs more history than the chart holds is empty for the leading
	/// bars.
	/// </summary>
	[JalveVel.Edge.UserCategoryAttribute("HK")]
	public class DALDARA_HK_OB20_BMA_Divide_BMA_X3_5_Thru_100_ICDevStop_BB60_PL_Dots: FormulaBase
	{
		/// <summary>
		/// Bars in both the typical-price average and the close deviation behind MID and the four
		/// bands. With 60, MID on a bar averages the 60 bars before it.
		/// </summary>
		public double BBN;
		/// <summary>
		/// Multiplier of the close deviation for the inner pair, HL and LL.
		/// </summary>
		public double PZ1;
		/// <summary>
		/// Multiplier for the outer pair, HL2 and LL2. The parameter ranges overlap, so a Pz2 set
		/// below Pz1 puts the outer pair inside the inner one.
		/// </summary>
		public double PZ2;
		/// <summary>
		/// Window of highs and lows whose midpoint is Tenkan.
		/// </summary>
		public double TENKANPERIOD;
		/// <summary>
		/// Window for Kijun. It is also the lag of SenkouA and SenkouB, and half the window of
		/// SenkouB's own range, so raising it delays the first bar on which all five ranked values
		/// exist.
		/// </summary>
		public double KIJUNPERIOD;
		public double CHIKOU_PLT;
		/// <summary>
		/// Chooses the colouring rule. Each rule tests DALDARA for equality with a whole number, so
		/// a fractional setting matches none of them.
		/// </summary>
		public double DALDARA;
		/// <summary>
		/// Each AddParam passes the name, a default, then a lower and an upper bound, all as
		/// strings. BBN defaults to 60 within 10 to 100; Pz1 is 1 within 0.8 to 3; Pz2 is 2 within
		/// 1.8 to 4. DALDARA is 2 within 0 to 23, and only 1 through 23 colour any bar.
		/// </summary>
		public DALDARA_HK_OB20_BMA_Divide_BMA_X3_5_Thru_100_ICDevStop_BB60_PL_Dots()
		{
			AddParam("BBN", "60","10","100","", FormulaParamType.Double);
			AddParam("Pz1", "1",".8","3","", FormulaParamType.Double);
			AddParam("Pz2", "2","1.8","4","", FormulaParamType.Double);
			AddParam("TenkanPeriod", "9","0","100","", FormulaParamType.Double);
			AddParam("KijunPeriod", "26","0","100","", FormulaParamType.Double);
			AddParam("Chikou_Plt", "0","0","1","", FormulaParamType.Double);
			AddParam("DALDARA", "2","0","23","", FormulaParamType.Double);
		}
		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			// Stored before any series is built. All the price series used afterwards (H, L, C,
			// OPEN, CLOSE, STOCK) are read only after this assignment.
			DataProvider=DP;
			// Typical price (high + low + close) / 3 is averaged over BBN bars and then shifted
			// one bar back, so a bar never feeds its own midline. On bar t, MID is the mean over
			// bars t−BBN to t−1.
			var MID = REF(MA((H + L + C) / 3.0 ,BBN), 1.0);
			MID.Name="MID";
			MID.SetAttrs("Width3,ColorBlue");
			// The band width uses the population deviation of closes over BBN bars on the current
			// bar, which is not shifted like MID. With MID 100, deviation 2 and Pz1 1, HL is 102
			// and LL is 98.
			var HL = MID + PZ1 * STDP (CLOSE , BBN );
			HL.Name="HL";
			HL.SetAttrs("Width2,ColorBlack");
			var LL = MID - PZ1 * STDP (CLOSE , BBN );
			LL.Name="LL";
			LL.SetAttrs("Width2,ColorBlack");
			// Same deviation, scaled by Pz2. With the numbers above and Pz2 2, HL2 is 104 and LL2
			// is 96.
			var HL2 = MID + PZ2 * STDP (CLOSE , BBN );
			HL2.Name="HL2";
			HL2.SetAttrs("Width2,ColorBlack");
			var LL2 = MID - PZ2 * STDP (CLOSE , BBN );
			LL2.Name="LL2";
			LL2.SetAttrs("Width2,ColorBlack");
			SETTEXTVISIBLE(MID,false);
			SETTEXTVISIBLE(HL,false);
			SETTEXTVISIBLE(LL,false);
			SETTEXTVISIBLE(HL2,false);
			SETTEXTVISIBLE(LL2,false);
			// Midpoint of the highest high and lowest low over TENKANPERIOD bars. A 9-bar high of
			// 110 and low of 90 give 100.
			var Tenkan = ( HHV (H , TENKANPERIOD) + LLV (L , TENKANPERIOD) ) / 2.0 ;
			Tenkan.Name="Tenkan";
			Tenkan.SetAttrs("ColorCyan");
			// The same midpoint over KIJUNPERIOD bars. It is 26 by default, so Kijun usually moves
			// more slowly than Tenkan.
			var Kijun = ( HHV (H , KIJUNPERIOD) + LLV (L , KIJUNPERIOD) ) / 2.0 ;
			Kijun.Name="Kijun";
			Kijun.SetAttrs("ColorMagenta");
			var Chikou = IF(CHIKOU_PLT==0 , double.NaN , REF (C , - KIJUNPERIOD) );
			Chikou.Name="Chikou";
			Chikou.SetAttrs("ColorBlack");
			// Mean of Tenkan and Kijun taken KIJUNPERIOD bars back. The current bar is ranked
			// against a value that was fixed 26 bars earlier by default.
			var SenkouA = REF ((Tenkan + Kijun) / 2.0 , KIJUNPERIOD);
			SenkouA.Name="SenkouA";
			SenkouA.SetAttrs("colorBlue");
			// Midpoint of a range twice KIJUNPERIOD long (52 bars by default), shifted back by
			// KIJUNPERIOD like SenkouA. With defaults it needs about 78 bars before it has a
			// value, and the ranking score needs it too.
			var SenkouB = REF ((HHV (H , 2.0 * KIJUNPERIOD) + LLV (L , 2.0 * KIJUNPERIOD)) / 2.0 , KIJUNPERIOD);
			SenkouB.Name="SenkouB";
			SenkouB.SetAttrs("Colorred");
			// Lower and upper of Tenkan and Kijun. Mode 23 sorts each close into zones against
			// these two.
			var MnTK = MIN(Tenkan,Kijun);
			MnTK.Name="MnTK";
			var MxTK = MAX(Tenkan,Kijun);
			MxTK.Name="MxTK";
			var BLTK = (Tenkan >= Kijun);
			BLTK.Name="BLTK";
			var BRTK = (Tenkan < Kijun);
			BRTK.Name="BRTK";
			// The five ranked values in fixed slots: SMA1 close, SMA2 Tenkan, SMA3 Kijun, SMA4
			// SenkouA, SMA5 SenkouB. Every condition below names slots by these numbers, so
			// changing an assignment changes which market order earns which weight.
			var SMA1 = CLOSE;
			SMA1.Name= "SMA1";
			var SMA2 = Tenkan.Clone();
			SMA2.Name= "SMA2";
			var SMA3 = Kijun.Clone();
			SMA3.Name= "SMA3";
			var SMA4 = SenkouA.Clone();
			SMA4.Name= "SMA4";
			var SMA5 = SenkouB.Clone();
			SMA5.Name= "SMA5";
			// Each Con term is a chain of four strict comparisons that covers all five slots. It
			// is nonzero only for one exact order and is zero whenever any two compared values are
			// equal. The fully stacked order, close over Tenkan over Kijun over SenkouA over
			// SenkouB, scores 10.
			var P10 = IF((SMA1>SMA2 & SMA2>SMA3 & SMA3>SMA4 & SMA4 >SMA5),10,0);
			P10.Name="P10";
			// Each weight-9 order is the full stack with one neighbouring pair swapped. This one
			// has SenkouB above SenkouA; the other three swap close and Tenkan, Tenkan and Kijun,
			// or Kijun and SenkouA.
			var Con9A = IF((SMA1>SMA2 & SMA2>SMA3 & SMA3 >SMA5 & SMA5 >SMA4),9,0);
			Con9A.Name="Con9A";
			var Con9B = IF((SMA1>SMA3 & SMA3>SMA2 & SMA2 >SMA4 & SMA4 >SMA5),9,0);
			Con9B.Name="Con9B";
			var Con9C = IF((SMA2>SMA1 & SMA1>SMA3 & SMA3 >SMA4 & SMA4 >SMA5),9,0);
			Con9C.Name="Con9C";
			var Con9D = IF((SMA1>SMA2 & SMA2>SMA4 & SMA4 >SMA3 & SMA3 >SMA5),9,0);
			Con9D.Name="Con9D";
			// The group adds its terms. On a bar matching one of its orders P9 is 9, and on any
			// other bar it is 0.
			var P9 = Con9A + Con9B + Con9C + Con9D;
			P9.Name="P9";
			// Each weight-8 order swaps two separate neighbouring pairs of the full stack. This
			// one puts Kijun over Tenkan and SenkouB over SenkouA, with close still on top.
			var Con8A = IF((SMA1>SMA3 & SMA3>SMA2 & SMA2 >SMA5 & SMA5 >SMA4),8,0);
			Con8A.Name="Con8A";
			var Con8B = IF((SMA2>SMA1 & SMA1>SMA3 & SMA3 >SMA5 & SMA5 >SMA4),8,0);
			Con8B.Name="Con8B";
			var Con8C = IF((SMA2>SMA1 & SMA1>SMA4 & SMA4 >SMA3 & SMA3 >SMA5),8,0);
			Con8C.Name="Con8C";
			var P8 = Con8A + Con8B + Con8C;
			P8.Name="P8";
			// Lower weights move further from the full stack. Each group still adds only strict
			// five-way orders, so ties leave every term at zero.
			var Con7A = IF((SMA1>SMA2 & SMA2>SMA5 & SMA5 >SMA3 & SMA3 >SMA4),7,0);
			Con7A.Name="Con7A";
			var Con7B = IF((SMA2>SMA3 & SMA3>SMA1 & SMA1 >SMA4 & SMA4 >SMA5),7,0);
			Con7B.Name="Con7B";
			var Con7C = IF((SMA3>SMA1 & SMA1>SMA2 & SMA2 >SMA4 & SMA4 >SMA5),7,0);
			Con7C.Name="Con7C";
			var Con7D = IF((SMA1>SMA2 & SMA2>SMA4 & SMA4 >SMA5 & SMA5 >SMA3),7,0);
			Con7D.Name="Con7D";
			var Con7E = IF((SMA1>SMA3 & SMA3>SMA4 & SMA4 >SMA2 & SMA2 >SMA5),7,0);
			Con7E.Name="Con7E";
			var Con7F = IF((SMA1>SMA4 & SMA4>SMA2 & SMA2 >SMA3 & SMA3 >SMA5),7,0);
			Con7F.Name="Con7F";
			var P7 = Con7A + Con7B + Con7C + Con7D + Con7E + Con7F;
			P7.Name="P7";
			var Con6A = IF((SMA2>SMA1 & SMA1>SMA5 & SMA5 >SMA3 & SMA3 >SMA4),6,0);
			Con6A.Name="Con6A";
			var Con6B = IF((SMA2>SMA3 & SMA3>SMA1 & SMA1 >SMA5 & SMA5 >SMA4),6,0);
			Con6B.Name="Con6B";
			var Con6C = IF((SMA3>SMA1 & SMA1>SMA2 & SMA2 >SMA5 & SMA5 >SMA4),6,0);
			Con6C.Name="Con6C";
			var Con6D = IF((SMA3>SMA2 & SMA2>SMA1 & SMA1 >SMA4 & SMA4 >SMA5),6,0);
			Con6D.Name="Con6D";
			var Con6E = IF((SMA1>SMA2 & SMA2>SMA5 & SMA5 >SMA4 & SMA4 >SMA3),6,0);
			Con6E.Name="Con6E";
			var Con6F = IF((SMA1>SMA4 & SMA4>SMA3 & SMA3 >SMA2 & SMA2 >SMA5),6,0);
			Con6F.Name="Con6F";
			var Con6G = IF((SMA2>SMA1 & SMA1>SMA4 & SMA4 >SMA5 & SMA5 >SMA3),6,0);
			Con6G.Name="Con6G";
			var P6 = Con6A + Con6B + Con6C + Con6D + Con6E + Con6F + Con6G;
			P6.Name="P6";
			var Con5A = IF((SMA1>SMA3 & SMA3>SMA5 & SMA5 >SMA2 & SMA2 >SMA4),5,0);
			Con5A.Name="Con5A";
			var Con5B = IF((SMA3>SMA2 & SMA2>SMA1 & SMA1 >SMA5 & SMA5 >SMA4),5,0);
			Con5B.Name="Con5B";
			var Con5C = IF((SMA2>SMA1 & SMA1>SMA5 & SMA5 >SMA4 & SMA4 >SMA3),5,0);
			Con5C.Name="Con5C";
			var Con5D = IF((SMA3>SMA1 & SMA1>SMA4 & SMA4 >SMA2 & SMA2 >SMA5),5,0);
			Con5D.Name="Con5D";
			var Con5E = IF((SMA1>SMA4 & SMA4>SMA2 & SMA2 >SMA5 & SMA5 >SMA3),5,0);
			Con5E.Name="Con5E";
			var Con5F = IF((SMA2>SMA4 & SMA4>SMA1 & SMA1 >SMA3 & SMA3 >SMA5),5,0);
			Con5F.Name="Con5F";
			var P5 = Con5A + Con5B + Con5C + Con5D + Con5E + Con5F;
			P5.Name="P5";
			var Con4A = IF((SMA1>SMA5 & SMA5>SMA2 & SMA2 >SMA3 & SMA3 >SMA4),4,0);
			Con4A.Name="Con4A";
			var Con4B = IF((SMA1>SMA3 & SMA3>SMA4 & SMA4 >SMA5 & SMA5 >SMA2),4,0);
			Con4B.Name="Con4B";
			var Con4C = IF((SMA2>SMA3 & SMA3>SMA4 & SMA4 >SMA1 & SMA1 >SMA5),4,0);
			Con4C.Name="Con4C";
			var Con4D = IF((SMA4>SMA1 & SMA1>SMA2 & SMA2 >SMA3 & SMA3 >SMA5),4,0);
			Con4D.Name="Con4D";
			var P4 = Con4A + Con4B + Con4C + Con4D;
			P4.Name="P4";
			var Con3A = IF((SMA1>SMA5 & SMA5>SMA3 & SMA3 >SMA2 & SMA2 >SMA4),3,0);
			Con3A.Name="Con3A";
			var Con3B = IF((SMA3>SMA1 & SMA1>SMA5 & SMA5 >SMA2 & SMA2 >SMA4),3,0);
			Con3B.Name="Con3B";
			var Con3C = IF((SMA1>SMA5 & SMA5>SMA2 & SMA2 >SMA4 & SMA4 >SMA3),3,0);
			Con3C.Name="Con3C";
			var Con3D = IF((SMA1>SMA3 & SMA3>SMA5 & SMA5 >SMA4 & SMA4 >SMA2),3,0);
			Con3D.Name="Con3D";
			var Con3E = IF((SMA3>SMA2 & SMA2>SMA4 & SMA4 >SMA1 & SMA1 >SMA5),3,0);
			Con3E.Name="Con3E";
			var Con3F = IF((SMA1>SMA4 & SMA4>SMA3 & SMA3 >SMA5 & SMA5 >SMA2),3,0);
			Con3F.Name="Con3F";
			var Con3G = IF((SMA2>SMA4 & SMA4>SMA1 & SMA1 >SMA5 & SMA5 >SMA3),3,0);
			Con3G.Name="Con3G";
			var Con3H = IF((SMA2>SMA4 & SMA4>SMA3 & SMA3 >SMA1 & SMA1 >SMA5),3,0);
			Con3H.Name="Con3H";
			var Con3I = IF((SMA4>SMA1 & SMA1>SMA3 & SMA3 >SMA2 & SMA2 >SMA5),3,0);
			Con3I.Name="Con3I";
			var Con3J = IF((SMA4>SMA2 & SMA2>SMA1 & SMA1 >SMA3 & SMA3 >SMA5),3,0);
			Con3J.Name="Con3J";
			var P3 = Con3A + Con3B + Con3C + Con3D + Con3E + Con3F + Con3G + Con3H + Con3I + Con3J;
			P3.Name="P3";
			var Con2A = IF((SMA2>SMA5 & SMA5>SMA1 & SMA1 >SMA3 & SMA3 >SMA4),2,0);
			Con2A.Name="Con2A";
			var Con2B = IF((SMA2>SMA3 & SMA3>SMA5 & SMA5 >SMA1 & SMA1 >SMA4),2,0);
			Con2B.Name="Con2B";
			var Con2C = IF((SMA3>SMA1 & SMA1>SMA4 & SMA4 >SMA5 & SMA5 >SMA2),2,0);
			Con2C.Name="Con2C";
			var Con2D = IF((SMA1>SMA4 & SMA4>SMA5 & SMA5 >SMA2 & SMA2 >SMA3),2,0);
			Con2D.Name="Con2D";
			var Con2E = IF((SMA3>SMA4 & SMA4>SMA1 & SMA1 >SMA2 & SMA2 >SMA5),2,0);
			Con2E.Name="Con2E";
			var Con2F = IF((SMA4>SMA1 & SMA1>SMA2 & SMA2 >SMA5 & SMA5 >SMA3),2,0);
			Con2F.Name="Con2F";
			var P2 = Con2A + Con2B + Con2C + Con2D + Con2E + Con2F;
			P2.Name="P2";
			var Con1A = IF((SMA3>SMA2 & SMA2>SMA5 & SMA5 >SMA1 & SMA1 >SMA4),1,0);
			Con1A.Name="Con1A";
			var Con1B = IF((SMA1>SMA5 & SMA5>SMA3 & SMA3 >SMA4 & SMA4 >SMA2),1,0);
			Con1B.Name="Con1B";
			var Con1C = IF((SMA2>SMA5 & SMA5>SMA1 & SMA1 >SMA4 & SMA4 >SMA3),1,0);
			Con1C.Name="Con1C";
			var Con1D = IF((SMA3>SMA1 & SMA1>SMA5 & SMA5 >SMA4 & SMA4 >SMA2),1,0);
			Con1D.Name="Con1D";
			var Con1E = IF((SMA1>SMA5 & SMA5>SMA4 & SMA4 >SMA2 & SMA2 >SMA3),1,0);
			Con1E.Name="Con1E";
			var Con1F = IF((SMA1>SMA4 & SMA4>SMA5 & SMA5 >SMA3 & SMA3 >SMA2),1,0);
			Con1F.Name="Con1F";
			var Con1G = IF((SMA3>SMA4 & SMA4>SMA2 & SMA2 >SMA1 & SMA1 >SMA5),1,0);
			Con1G.Name="Con1G";
			var Con1H = IF((SMA4>SMA2 & SMA2>SMA1 & SMA1>SMA5 & SMA5 >SMA3),1,0);
			Con1H.Name="Con1H";
			var Con1I = IF((SMA4>SMA2 & SMA2>SMA3 & SMA3>SMA1 & SMA1 >SMA5),1,0);
			Con1I.Name="Con1I";
			var Con1J = IF((SMA4>SMA3 & SMA3>SMA1 & SMA1 >SMA2 & SMA2 >SMA5),1,0);
			Con1J.Name="Con1J";
			var P1 = Con1A + Con1B + Con1C + Con1D + Con1E + Con1F + Con1G + Con1H + Con1I + Con1J;
			P1.Name="P1";
			// Negative groups start here. Their terms use the same strict five-way chains,
			// carrying weights from −1 down to −10.
			var ConM1A = IF((SMA5>SMA1 & SMA1>SMA3 & SMA3 >SMA2 & SMA2 >SMA4),-1,0);
			ConM1A.Name="ConM1A";
			var ConM1B = IF((SMA5>SMA2 & SMA2>SMA1 & SMA1 >SMA3 & SMA3 >SMA4),-1,0);
			ConM1B.Name="ConM1B";
			var ConM1C = IF((SMA3>SMA5 & SMA5>SMA1 & SMA1 >SMA2 & SMA2 >SMA4),-1,0);
			ConM1C.Name="ConM1C";
			var ConM1D = IF((SMA5>SMA1 & SMA1>SMA2 & SMA2 >SMA4 & SMA4 >SMA3),-1,0);
			ConM1D.Name="ConM1D";
			var ConM1E = IF((SMA2>SMA3 & SMA3>SMA5 & SMA5 >SMA4 & SMA4 >SMA1),-1,0);
			ConM1E.Name="ConM1E";
			var ConM1F = IF((SMA3>SMA2 & SMA2>SMA4 & SMA4 >SMA5 & SMA5 >SMA1),-1,0);
			ConM1F.Name="ConM1F";
			var ConM1G = IF((SMA2>SMA4 & SMA4>SMA5 & SMA5 >SMA1 & SMA1 >SMA3),-1,0);
			ConM1G.Name="ConM1G";
			var ConM1H = IF((SMA2>SMA4 & SMA4>SMA3 & SMA3 >SMA5 & SMA5 >SMA1),-1,0);
			ConM1H.Name="ConM1H";
			var ConM1I = IF((SMA3>SMA4 & SMA4>SMA1 & SMA1 >SMA5 & SMA5 >SMA2),-1,0);
			ConM1I.Name="ConM1I";
			var ConM1J = IF((SMA4>SMA1 & SMA1>SMA5 & SMA5 >SMA2 & SMA2 >SMA3),-1,0);
			ConM1J.Name="ConM1J";
			var M1 = ConM1A + ConM1B + ConM1C + ConM1D + ConM1E + ConM1F + ConM1G + ConM1H + ConM1I + ConM1J;
			M1.Name="M1";
			var ConM2A = IF((SMA5>SMA2 & SMA2>SMA1 & SMA1 >SMA4 & SMA4 >SMA3),-2,0);
			ConM2A.Name="ConM2A";
			var ConM2B = IF((SMA3>SMA5 & SMA5>SMA2 & SMA2 >SMA1 & SMA1 >SMA4),-2,0);
			ConM2B.Name="ConM2B";
			var ConM2C = IF((SMA3>SMA2 & SMA2>SMA5 & SMA5 >SMA4 & SMA4 >SMA1),-2,0);
			ConM2C.Name="ConM2C";
			var ConM2D = IF((SMA2>SMA5 & SMA5>SMA4 & SMA4 >SMA1 & SMA1 >SMA3),-2,0);
			ConM2D.Name="ConM2D";
			var ConM2E = IF((SMA4>SMA1 & SMA1>SMA5 & SMA5 >SMA3 & SMA3 >SMA2),-2,0);
			ConM2E.Name="ConM2E";
			var ConM2F = IF((SMA4>SMA3 & SMA3>SMA1 & SMA1 >SMA5 & SMA5 >SMA2),-2,0);
			ConM2F.Name="ConM2F";
			var M2 = ConM2A + ConM2B + ConM2C + ConM2D + ConM2E + ConM2F;
			M2.Name="M2";
			var ConM3A = IF((SMA5>SMA2 & SMA2>SMA3 & SMA3 >SMA1 & SMA1 >SMA4),-3,0);
			ConM3A.Name="ConM3A";
			var ConM3B = IF((SMA5>SMA3 & SMA3>SMA1 & SMA1 >SMA2 & SMA2 >SMA4),-3,0);
			ConM3B.Name="ConM3B";
			var ConM3C = IF((SMA5>SMA1 & SMA1>SMA3 & SMA3 >SMA4 & SMA4 >SMA2),-3,0);
			ConM3C.Name="ConM3C";
			var ConM3D = IF((SMA2>SMA5 & SMA5>SMA3 & SMA3 >SMA4 & SMA4 >SMA1),-3,0);
			ConM3D.Name="ConM3D";
			var ConM3E = IF((SMA3>SMA5 & SMA5>SMA1 & SMA1 >SMA4 & SMA4 >SMA2),-3,0);
			ConM3E.Name="ConM3E";
			var ConM3F = IF((SMA5>SMA1 & SMA1>SMA4 & SMA4 >SMA2 & SMA2 >SMA3),-3,0);
			ConM3F.Name="ConM3F";
			var ConM3G = IF((SMA2>SMA4 & SMA4>SMA5 & SMA5 >SMA3 & SMA3 >SMA1),-3,0);
			ConM3G.Name="ConM3G";
			var ConM3H = IF((SMA3>SMA4 & SMA4>SMA2 & SMA2 >SMA5 & SMA5 >SMA1),-3,0);
			ConM3H.Name="ConM3H";
			var ConM3I = IF((SMA4>SMA2 & SMA2>SMA5 & SMA5 >SMA1 & SMA1 >SMA3),-3,0);
			ConM3I.Name="ConM3I";
			var ConM3J = IF((SMA4>SMA2 & SMA2>SMA3 & SMA3 >SMA5 & SMA5 >SMA1),-3,0);
			ConM3J.Name="ConM3J";
			var M3 = ConM3A + ConM3B + ConM3C + ConM3D + ConM3E + ConM3F + ConM3G + ConM3H + ConM3I + ConM3J;
			M3.Name="M3";
			var ConM4A = IF((SMA5>SMA3 & SMA3>SMA2 & SMA2 >SMA1 & SMA1 >SMA4),-4,0);
			ConM4A.Name="ConM4A";
			var ConM4B = IF((SMA5>SMA1 & SMA1>SMA4 & SMA4 >SMA3 & SMA3 >SMA2),-4,0);
			ConM4B.Name="ConM4B";
			var ConM4C = IF((SMA2>SMA5 & SMA5>SMA4 & SMA4 >SMA3 & SMA3 >SMA1),-4,0);
			ConM4C.Name="ConM4C";
			var ConM4D = IF((SMA4>SMA3 & SMA3>SMA2 & SMA2 >SMA5 & SMA5 >SMA1),-4,0);
			ConM4D.Name="ConM4D";
			var M4 = ConM4A + ConM4B + ConM4C + ConM4D;
			M4.Name="M4";
			var ConM5A = IF((SMA5>SMA3 & SMA3>SMA1 & SMA1 >SMA4 & SMA4 >SMA2),-5,0);
			ConM5A.Name="ConM5A";
			var ConM5B = IF((SMA3>SMA5 & SMA5>SMA2 & SMA2 >SMA4 & SMA4 >SMA1),-5,0);
			ConM5B.Name="ConM5B";
			var ConM5C = IF((SMA5>SMA2 & SMA2>SMA4 & SMA4 >SMA1 & SMA1 >SMA3),-5,0);
			ConM5C.Name="ConM5C";
			var ConM5D = IF((SMA3>SMA4 & SMA4>SMA5 & SMA5 >SMA1 & SMA1 >SMA2),-5,0);
			ConM5D.Name="ConM5D";
			var ConM5E = IF((SMA4>SMA5 & SMA5>SMA1 & SMA1 >SMA2 & SMA2 >SMA3),-5,0);
			ConM5E.Name="ConM5E";
			var ConM5F = IF((SMA4>SMA2 & SMA2>SMA5 & SMA5 >SMA3 & SMA3 >SMA1),-5,0);
			ConM5F.Name="ConM5F";
			var M5 = ConM5A + ConM5B + ConM5C + ConM5D + ConM5E + ConM5F;
			M5.Name="M5";
			var ConM6A = IF((SMA5>SMA2 & SMA2>SMA3 & SMA3 >SMA4 & SMA4 >SMA1),-6,0);
			ConM6A.Name="ConM6A";
			var ConM6B = IF((SMA3>SMA5 & SMA5>SMA4 & SMA4 >SMA1 & SMA1 >SMA2),-6,0);
			ConM6B.Name="ConM6B";
			var ConM6C = IF((SMA3>SMA4 & SMA4>SMA5 & SMA5 >SMA2 & SMA2 >SMA1),-6,0);
			ConM6C.Name="ConM6C";
			var ConM6D = IF((SMA5>SMA4 & SMA4>SMA1 & SMA1 >SMA2 & SMA2 >SMA3),-6,0);
			ConM6D.Name="ConM6D";
			var ConM6E = IF((SMA4>SMA5 & SMA5>SMA1 & SMA1 >SMA3 & SMA3 >SMA2),-6,0);
			ConM6E.Name="ConM6E";
			var ConM6F = IF((SMA4>SMA3 & SMA3>SMA5 & SMA5 >SMA1 & SMA1 >SMA2),-6,0);
			ConM6F.Name="ConM6F";
			var ConM6G = IF((SMA4>SMA5 & SMA5>SMA2 & SMA2 >SMA1 & SMA1 >SMA3),-6,0);
			ConM6G.Name="ConM6G";
			var M6 = ConM6A + ConM6B + ConM6C + ConM6D + ConM6E + ConM6F + ConM6G;
			M6.Name="M6";
			var ConM7A = IF((SMA5>SMA3 & SMA3>SMA2 & SMA2 >SMA4 & SMA4 >SMA1),-7,0);
			ConM7A.Name="ConM7A";
			var ConM7B = IF((SMA5>SMA2 & SMA2>SMA4 & SMA4 >SMA3 & SMA3 >SMA1),-7,0);
			ConM7B.Name="ConM7B";
			var ConM7C = IF((SMA3>SMA5 & SMA5>SMA4 & SMA4 >SMA2 & SMA2 >SMA1),-7,0);
			ConM7C.Name="ConM7C";
			var ConM7D = IF((SMA5>SMA4 & SMA4>SMA1 & SMA1 >SMA3 & SMA3 >SMA2),-7,0);
			ConM7D.Name="ConM7D";
			var ConM7E = IF((SMA5>SMA4 & SMA4>SMA2 & SMA2 >SMA1 & SMA1 >SMA3),-7,0);
			ConM7E.Name="ConM7E";
			var ConM7F = IF((SMA4>SMA3 & SMA3>SMA5 & SMA5 >SMA2 & SMA2 >SMA1),-7,0);
			ConM7F.Name="ConM7F";
			var M7 = ConM7A + ConM7B + ConM7C + ConM7D + ConM7E + ConM7F;
			M7.Name="M7";
			var ConM8A = IF((SMA5>SMA3 & SMA3>SMA4 & SMA4 >SMA1 & SMA1 >SMA2),-8,0);
			ConM8A.Name="ConM8A";
			var ConM8B = IF((SMA4>SMA5 & SMA5>SMA2 & SMA2 >SMA3 & SMA3 >SMA1),-8,0);
			ConM8B.Name="ConM8B";
			var ConM8C = IF((SMA4>SMA5 & SMA5>SMA3 & SMA3 >SMA1 & SMA1 >SMA2),-8,0);
			ConM8C.Name="ConM8C";
			var M8 = ConM8A + ConM8B + ConM8C;
			M8.Name="M8";
			var ConM9A = IF((SMA5>SMA3 & SMA3>SMA4 & SMA4 >SMA2 & SMA2 >SMA1),-9,0);
			ConM9A.Name="ConM9A";
			var ConM9B = IF((SMA5>SMA4 & SMA4>SMA2 & SMA2 >SMA3 & SMA3 >SMA1),-9,0);
			ConM9B.Name="ConM9B";
			var ConM9C = IF((SMA5>SMA4 & SMA4>SMA3 & SMA3 >SMA1 & SMA1 >SMA2),-9,0);
			ConM9C.Name="ConM9C";
			var ConM9D = IF((SMA4>SMA5 & SMA5>SMA3 & SMA3 >SMA2 & SMA2 >SMA1),-9,0);
			ConM9D.Name="ConM9D";
			var M9 = ConM9A + ConM9B + ConM9C + ConM9D;
			M9.Name="M9";
			// The full reverse of P10's order, SenkouB down through SenkouA, Kijun and Tenkan to
			// close, scores −10.
			var M10 = IF((SMA5>SMA4 & SMA4>SMA3 & SMA3 >SMA2 & SMA2 >SMA1),-10,0);
			M10.Name="M10";
			// Ranking score over all twenty groups. A tie among the five slots zeroes every term,
			// so Total is 0 and the stop lines below take the long side.
			var Total = P10 + P9 + P8 + P7 + P6 + P5 + P4 + P3 + P2 + P1 + M10 + M9 + M8 + M7 + M6 + M5 + M4 + M3 + M2 + M1;
			Total.Name="Total";
			Total.SetAttrs("Width2,ColorBlack");
			var RT = REF (Total,1);
			RT.Name="RT";
			RT.SetAttrs("width2,ColorBlue");
			// Twenty-bar average of the two-bar range: the higher high of this bar and the last,
			// minus the lower low of the two.
			var AVTR = MA ( HHV (H , 2.0 ) - LLV (L , 2.0 ), 20.0 );
			AVTR.Name="AVTR";
			// Twenty-bar deviation of that same two-bar range. It sets the spacing between
			// neighbouring stop levels.
			var SD = STD ( HHV (H , 2.0 ) - LLV (L , 2.0 ), 20.0 );
			SD.Name="SD";
			// Long-side levels take each bar's high minus AVTR plus k·SD, with k running from −3
			// for BLV7 to +3 for BLV1, then the highest over 20 bars. SD is not negative, so on
			// every bar BLV1 ≥ BLV2 ≥ … ≥ BLV7. If one bar with high 105, AVTR 4 and SD 1 sets
			// each maximum, BLV7 is 98, BLV4 101 and BLV1 104.
			var BLV7 = HHV (H - AVTR - 3.0 * SD , 20.0);
			BLV7.Name="BLV7";
			// Short-side levels mirror this from the lows: low plus AVTR plus k·SD, lowest over 20
			// bars, so BrV7 ≥ … ≥ BrV1. With low 95, AVTR 4 and SD 1 this gives BrV7 102, BrV4 99
			// and BrV1 96.
			var BrV7 = LLV (L + AVTR + 3.0 * SD , 20.0);
			BrV7.Name="BrV7";
			var BLV6 = HHV (H - AVTR - 2.0 * SD , 20.0);
			BLV6.Name="BLV6";
			var BrV6 = LLV (L + AVTR + 2.0 * SD , 20.0);
			BrV6.Name="BrV6";
			var BLV5 = HHV ( H - AVTR - SD , 20.0);
			BLV5.Name="BLV5";
			var BrV5 = LLV ( L + AVTR + SD , 20.0);
			BrV5.Name="BrV5";
			var BLV4 = HHV (H - AVTR , 20.0);
			BLV4.Name="BLV4";
			var BrV4 = LLV ( L + AVTR , 20.0);
			BrV4.Name="BrV4";
			var BLV3 = HHV ( H - AVTR + SD , 20.0);
			BLV3.Name="BLV3";
			var BrV3 = LLV ( L + AVTR - SD , 20.0);
			BrV3.Name="BrV3";
			var BLV2 = HHV (H - AVTR + 2.0 * SD , 20.0);
			BLV2.Name="BLV2";
			var BrV2 = LLV (L + AVTR - 2.0 * SD , 20.0);
			BrV2.Name="BrV2";
			var BLV1 = HHV (H - AVTR + 3.0 * SD , 20.0);
			BLV1.Name="BLV1";
			var BrV1 = LLV (L + AVTR - 3.0 * SD , 20.0);
			BrV1.Name="BrV1";
			// The side comes from the ranking Total built above, not from the filter count that
			// reuses the name further down. A score of 0 counts as long. If these lines moved
			// below that reassignment they would read the count, which is never negative and would
			// keep every line on the long side. Val7 is always the outermost line: lowest when
			// long, highest when short.
			var Val7 = IF( Total >= 0 , BLV7 , BrV7);
			Val7.Name="Val7";
			Val7.SetAttrs("ColorBlack");
			var Val6 = IF( Total >= 0 , BLV6 , BrV6);
			Val6.Name="Val6";
			Val6.SetAttrs("ColorBlue");
			var Val5 = IF( Total >= 0 , BLV5 , BrV5);
			Val5.Name="Val5";
			Val5.SetAttrs("ColorCyan");
			var Val4 = IF( Total >= 0 , BLV4 , BrV4);
			Val4.Name="Val4";
			Val4.SetAttrs("ColorRed");
			var Val3 = IF( Total >= 0 , BLV3 , BrV3);
			Val3.Name="Val3";
			Val3.SetAttrs("ColorGreen");
			var Val2 = IF( Total >= 0 , BLV2 , BrV2);
			Val2.Name="Val2";
			Val2.SetAttrs("ColorLime");
			var Val1 = IF( Total >= 0 , BLV1 , BrV1);
			Val1.Name="Val1";
			Val1.SetAttrs("ColorGold");
			// A first argument of 1 holds on every bar, so each region fills between two adjacent
			// Val lines throughout. Because the levels are ordered, the six regions stack from
			// Val1 out to Val7 without crossing.
			var RA = FILLRGN(1, Val1 , Val2);
			RA.SetAttrs("Brush#45FFD700");
			var RB = FILLRGN(1 , Val2 , Val3);
			RB.SetAttrs("Brush#55ADFF2F");
			var RC = FILLRGN(1, Val3 , Val4);
			RC.SetAttrs("Brush#35008000");
			var RD = FILLRGN(1, Val4 , Val5);
			RD.SetAttrs("Brush#30FF0000");
			var RE = FILLRGN(1, Val5 , Val6);
			RE.SetAttrs("Brush#2000FFFF");
			var RF = FILLRGN(1, Val6 , Val7);
			RF.SetAttrs("Brush#30D3D3D3");
			SETTEXTVISIBLE(Val7,false);
			SETTEXTVISIBLE(Val6,false);
			SETTEXTVISIBLE(Val5,false);
			SETTEXTVISIBLE(Val4,false);
			SETTEXTVISIBLE(Val3,false);
			SETTEXTVISIBLE(Val2,false);
			SETTEXTVISIBLE(Val1,false);
			// A three-bar typical-price average lagged one bar. DD1 is the same value one bar
			// further back, so the pair covers bars t−3 to t−1 and t−4 to t−2.
			var DD = REF (MA((H+L+C)/3 ,3.0) , 1.0);
			DD.Name="DD";
			DD.SetAttrs("Width2,ColorDarkGreen");
			var DD1 = REF (DD , 1.0);
			DD1.Name="DD1";
			DD1.SetAttrs("Width2,ColorDarkGreen");
			// Fifteen-bar typical-price average, also lagged one bar so the current bar is left
			// out. It is drawn beside the pivot pair, and no colouring rule reads it.
			var WD = REF (MA((H+L+C)/3, 15.0), 1.0);
			WD.Name="WD";
			WD.SetAttrs("Width3,ColorRed");
			// Upper and lower of the pivot pair, used by mode 22. When DD equals DD1 the two
			// coincide, so in that mode no close lands in the gold zone: it is either below or
			// at-or-above.
			var PLmx = MAX(DD , DD1);
			PLmx.Name="PLmx";
			var PLmn = MIN(DD , DD1);
			PLmn.Name="PLmn";
			SETTEXTVISIBLE(DD,false);
			SETTEXTVISIBLE(DD1,false);
			SETTEXTVISIBLE(WD,false);
			// The first fill covers bars where DD is above DD1, the second bars where it is below;
			// on a bar where they are equal neither fills. With DD 101 and DD1 100, only PLT
			// fills, from 100 to 101.
			var PLT = FILLRGN( DD > DD1 , DD , DD1);
			PLT.SetAttrs("Brush#5000FF00");
			var PLF = FILLRGN( DD < DD1 , DD , DD1);
			PLF.SetAttrs("Brush#80008000");
			// Two-pole Butterworth filters of the open–close midpoint at 34 periods: 5 to 105 in
			// steps of 5 for B1–B21, then 120 to 300 in steps of 15 for B22–B34.
			var B1 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/ 2.0 , 5.0);
			B1.Name="B1";
			var B2 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/ 2.0 , 10.0);
			B2.Name="B2";
			var B3 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/ 2.0 , 15.0);
			B3.Name="B3";
			var B4 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/ 2.0 , 20.0);
			B4.Name="B4";
			var B5 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/ 2.0 , 25.0);
			B5.Name="B5";
			var B6 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/ 2.0 , 30.0);
			B6.Name="B6";
			var B7 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/ 2.0 , 35.0);
			B7.Name="B7";
			var B8 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/ 2.0 , 40.0);
			B8.Name="B8";
			var B9 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/ 2.0 , 45.0);
			B9.Name="B9";
			var B10 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/ 2.0 , 50.0);
			B10.Name="B10";
			var B11 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/ 2.0 , 55.0);
			B11.Name="B11";
			var B12 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/ 2.0 , 60.0);
			B12.Name="B12";
			var B13 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/ 2.0 , 65.0);
			B13.Name="B13";
			var B14 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/ 2.0 , 70.0);
			B14.Name="B14";
			var B15 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/ 2.0 , 75.0);
			B15.Name="B15";
			var B16 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/ 2.0 , 80.0);
			B16.Name="B16";
			var B17 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/ 2.0 , 85.0);
			B17.Name="B17";
			var B18 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/ 2.0 , 90.0);
			B18.Name="B18";
			var B19 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/ 2.0 , 95.0);
			B19.Name="B19";
			var B20 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/ 2.0 , 100.0);
			B20.Name="B20";
			var B21 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/ 2.0 , 105.0);
			B21.Name="B21";
			var B22 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/ 2.0 , 120.0);
			B22.Name="B22";
			var B23 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/ 2.0 , 135.0);
			B23.Name="B23";
			var B24 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/ 2.0 , 150.0);
			B24.Name="B24";
			var B25 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/ 2.0 , 165.0);
			B25.Name="B25";
			var B26 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/ 2.0 , 180.0);
			B26.Name="B26";
			var B27 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/ 2.0 , 195.0);
			B27.Name="B27";
			var B28 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/ 2.0 , 210.0);
			B28.Name="B28";
			var B29 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/ 2.0 , 225.0);
			B29.Name="B29";
			var B30 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/ 2.0 , 240.0);
			B30.Name="B30";
			var B31 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/ 2.0 , 255.0);
			B31.Name="B31";
			var B32 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/ 2.0 , 270.0);
			B32.Name="B32";
			var B33 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/ 2.0 , 285.0);
			B33.Name="B33";
			var B34 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/ 2.0 , 300.0);
			B34.Name="B34";
			// A_k compares the filter at period 5k with the one at three times that period. A1 is
			// 5 against 15, A8 is 40 against 120, and A20 is 100 against 300. A ratio above 1
			// means the short filter is above the long one while the long value is positive; a
			// negative long value reverses that reading.
			var A1 = IF((B1 / B3 > 1) , 1 , 0);
			A1.Name="A1";
			var A2 = IF((B2 / B6 > 1) , 1 , 0);
			A2.Name="A2";
			var A3 = IF((B3 / B9 > 1) , 1 , 0);
			A3.Name="A3";
			var A4 = IF((B4 / B12 > 1) , 1 , 0);
			A4.Name="A4";
			var A5 = IF((B5 / B15 > 1) , 1 , 0);
			A5.Name="A5";
			var A6 = IF((B6 / B18 > 1) , 1 , 0);
			A6.Name="A6";
			var A7 = IF((B7 / B21 > 1) , 1 , 0);
			A7.Name="A7";
			var A8 = IF((B8 / B22 > 1) , 1 , 0);
			A8.Name="A8";
			var A9 = IF((B9 / B23 > 1) , 1 , 0);
			A9.Name="A9";
			var A10 = IF((B10 / B24 > 1) , 1 , 0);
			A10.Name="A10";
			var A11 = IF((B11 / B25 > 1) , 1 , 0);
			A11.Name="A11";
			var A12 = IF((B12 / B26 > 1) , 1 , 0);
			A12.Name="A12";
			var A13 = IF((B13 / B27 > 1) , 1 , 0);
			A13.Name="A13";
			var A14 = IF((B14 / B28 > 1) , 1 , 0);
			A14.Name="A14";
			var A15 = IF((B15 / B29 > 1) , 1 , 0);
			A15.Name="A15";
			var A16 = IF((B16 / B30 > 1) , 1 , 0);
			A16.Name="A16";
			var A17 = IF((B17 / B31 > 1) , 1 , 0);
			A17.Name="A17";
			var A18 = IF((B18 / B32 > 1) , 1 , 0);
			A18.Name="A18";
			var A19 = IF((B19 / B33 > 1) , 1 , 0);
			A19.Name="A19";
			var A20 = IF((B20 / B34 > 1) , 1 , 0);
			A20.Name="A20";
			// From here on, Total is the number of A terms at 1, from 0 to 20, and this count is
			// what mode 1 reads. The ranking score has already been consumed by the Val lines.
			Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
			Total.Name="Total";
			Total.SetAttrs("Width3,ColorBlack");
			// A close equal to the previous one counts as up, so Closeup and CloseDn split every
			// bar that has a prior close into exactly two groups.
			var Closeup = CLOSE >= REF (CLOSE,1);
			Closeup.Name="Closeup";
			var CloseDn = CLOSE < REF (CLOSE,1);
			CloseDn.Name="CloseDn";
			// The nested IFs try each mode in turn. DALDARA holds one value, so at most one mode
			// test can pass, and a bar that fails it falls through to NaN. Mode 1 tests whether
			// the count fell from the prior bar. Modes 2 to 21 test the A whose index is the mode
			// minus one; for example, mode 5 reads A4, 20 against 60. AA1 takes bars where that
			// test gives a falling count or an A of 0 and the close rose.
			var AA1 = IF((DALDARA==1 & Total < REF (Total,1) & Closeup) , STOCK, 
                        IF((DALDARA==2 & A1==0 & Closeup) , STOCK, 
                        IF((DALDARA==3 & A2==0 & Closeup) , STOCK, 
                        IF((DALDARA==4 & A3==0 & Closeup) , STOCK, 
                        IF((DALDARA==5 & A4==0 & Closeup) , STOCK, 
                        IF((DALDARA==6 & A5==0 & Closeup) , STOCK, 
                        IF((DALDARA==7 & A6==0 & Closeup) , STOCK, 
                        IF((DALDARA==8 & A7==0 & Closeup) , STOCK, 
                        IF((DALDARA==9 & A8==0 & Closeup) , STOCK, 
                        IF((DALDARA==10 & A9==0 & Closeup) , STOCK, 
                        IF((DALDARA==11 & A10==0 & Closeup) , STOCK, 
                        IF((DALDARA==12 & A11==0 & Closeup) , STOCK, 
                        IF((DALDARA==13 & A12==0 & Closeup) , STOCK, 
                        IF((DALDARA==14 & A13==0 & Closeup) , STOCK, 
                        IF((DALDARA==15 & A14==0 & Closeup) , STOCK, 
                        IF((DALDARA==16 & A15==0 & Closeup) , STOCK, 
                        IF((DALDARA==17 & A16==0 & Closeup) , STOCK, 
                        IF((DALDARA==18 & A17==0 & Closeup) , STOCK, 
                        IF((DALDARA==19 & A18==0 & Closeup) , STOCK, 
                        IF((DALDARA==20 & A19==0 & Closeup) , STOCK,
                        IF((DALDARA==21 & A20==0 & Closeup) , STOCK, double.NaN) 
                        ))))))))))))))))))));
			AA1.Name="AA1";
			AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			// The same tests as AA1 but with falling closes. AA1 gets a white brush and AA2 a
			// brush in the line colour, so rising and falling closes differ only in fill.
			var AA2 = IF((DALDARA==1 & Total < REF (Total,1) & CloseDn) , STOCK, 
                        IF((DALDARA==2 & A1==0 & CloseDn) , STOCK, 
                        IF((DALDARA==3 & A2==0 & CloseDn) , STOCK, 
                        IF((DALDARA==4 & A3==0 & CloseDn) , STOCK, 
                        IF((DALDARA==5 & A4==0 & CloseDn) , STOCK, 
                        IF((DALDARA==6 & A5==0 & CloseDn) , STOCK, 
                        IF((DALDARA==7 & A6==0 & CloseDn) , STOCK, 
                        IF((DALDARA==8 & A7==0 & CloseDn) , STOCK, 
                        IF((DALDARA==9 & A8==0 & CloseDn) , STOCK, 
                        IF((DALDARA==10 & A9==0 & CloseDn) , STOCK, 
                        IF((DALDARA==11 & A10==0 & CloseDn) , STOCK, 
                        IF((DALDARA==12 & A11==0 & CloseDn) , STOCK, 
                        IF((DALDARA==13 & A12==0 & CloseDn) , STOCK, 
                        IF((DALDARA==14 & A13==0 & CloseDn) , STOCK, 
                        IF((DALDARA==15 & A14==0 & CloseDn) , STOCK, 
                        IF((DALDARA==16 & A15==0 & CloseDn) , STOCK, 
                        IF((DALDARA==17 & A16==0 & CloseDn) , STOCK, 
                        IF((DALDARA==18 & A17==0 & CloseDn) , STOCK, 
                        IF((DALDARA==19 & A18==0 & CloseDn) , STOCK, 
                        IF((DALDARA==20 & A19==0 & CloseDn) , STOCK,
                        IF((DALDARA==21 & A20==0 & CloseDn) , STOCK, double.NaN)
                    ))))))))))))))))))));
			AA2.Name="AA2";
			AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
			// The complement of AA1's test: the count held or rose, or the chosen A is 1. Each A
			// is only 0 or 1 and the close groups split the bars, so in modes 1 to 21 a bar with a
			// prior bar lands in exactly one of AA1 to AA4.
			var AA3 = IF((DALDARA==1 & Total >= REF (Total,1) & Closeup) , STOCK, 
                        IF((DALDARA==2 & A1==1 & Closeup) , STOCK, 
                        IF((DALDARA==3 & A2==1 & Closeup) , STOCK, 
                        IF((DALDARA==4 & A3==1 & Closeup) , STOCK, 
                        IF((DALDARA==5 & A4==1 & Closeup) , STOCK, 
                        IF((DALDARA==6 & A5==1 & Closeup) , STOCK, 
                        IF((DALDARA==7 & A6==1 & Closeup) , STOCK, 
                        IF((DALDARA==8 & A7==1 & Closeup) , STOCK, 
                        IF((DALDARA==9 & A8==1 & Closeup) , STOCK, 
                        IF((DALDARA==10 & A9==1 & Closeup) , STOCK, 
                        IF((DALDARA==11 & A10==1 & Closeup) , STOCK, 
                        IF((DALDARA==12 & A11==1 & Closeup) , STOCK, 
                        IF((DALDARA==13 & A12==1 & Closeup) , STOCK, 
                        IF((DALDARA==14 & A13==1 & Closeup) , STOCK, 
                        IF((DALDARA==15 & A14==1 & Closeup) , STOCK, 
                        IF((DALDARA==16 & A15==1 & Closeup) , STOCK, 
                        IF((DALDARA==17 & A16==1 & Closeup) , STOCK, 
                        IF((DALDARA==18 & A17==1 & Closeup) , STOCK, 
                        IF((DALDARA==19 & A18==1 & Closeup) , STOCK, 
                        IF((DALDARA==20 & A19==1 & Closeup) , STOCK,
                        IF((DALDARA==21 & A20==1 & Closeup) , STOCK, double.NaN)
                    ))))))))))))))))))));
			AA3.Name="AA3";
			AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			// Worked case: in mode 2, on a bar where B1 is above positive B3 and the close
			// dropped, A1 is 1 and CloseDn holds, so only AA4 carries the bar.
			var AA4 = IF((DALDARA==1 & Total >= REF (Total,1) & CloseDn) , STOCK, 
                        IF((DALDARA==2 & A1==1 & CloseDn) , STOCK, 
                        IF((DALDARA==3 & A2==1 & CloseDn) , STOCK, 
                        IF((DALDARA==4 & A3==1 & CloseDn) , STOCK, 
                        IF((DALDARA==5 & A4==1 & CloseDn) , STOCK, 
                        IF((DALDARA==6 & A5==1 & CloseDn) , STOCK, 
                        IF((DALDARA==7 & A6==1 & CloseDn) , STOCK, 
                        IF((DALDARA==8 & A7==1 & CloseDn) , STOCK, 
                        IF((DALDARA==9 & A8==1 & CloseDn) , STOCK, 
                        IF((DALDARA==10 & A9==1 & CloseDn) , STOCK, 
                        IF((DALDARA==11 & A10==1 & CloseDn) , STOCK, 
                        IF((DALDARA==12 & A11==1 & CloseDn) , STOCK, 
                        IF((DALDARA==13 & A12==1 & CloseDn) , STOCK, 
                        IF((DALDARA==14 & A13==1 & CloseDn) , STOCK, 
                        IF((DALDARA==15 & A14==1 & CloseDn) , STOCK, 
                        IF((DALDARA==16 & A15==1 & CloseDn) , STOCK, 
                        IF((DALDARA==17 & A16==1 & CloseDn) , STOCK, 
                        IF((DALDARA==18 & A17==1 & CloseDn) , STOCK, 
                        IF((DALDARA==19 & A18==1 & CloseDn) , STOCK, 
                        IF((DALDARA==20 & A19==1 & CloseDn) , STOCK, 
                        IF((DALDARA==21 & A20==1 & CloseDn) , STOCK, double.NaN)
                    ))))))))))))))))))));
			AA4.Name="AA4";
			AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			// Mode 22 colours by the pivot pair: red below PLmn, blue at or above PLmx, and gold
			// between them (or on PLmn). A close exactly on PLmn, below PLmx, is gold.
			var AA5 = IF((DALDARA==22 & CLOSE < PLmn & Closeup) , STOCK, double.NaN);
			AA5.Name="AA5";
			AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			var AA6 = IF((DALDARA==22 & CLOSE < PLmn & CloseDn) , STOCK, double.NaN);
			AA6.Name="AA6";
			AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			var AA7 = IF((DALDARA==22 & CLOSE >= PLmx & Closeup) , STOCK, double.NaN);
			AA7.Name="AA7";
			AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			var AA8 = IF((DALDARA==22 & CLOSE >= PLmx & CloseDn) , STOCK, double.NaN);
			AA8.Name="AA8";
			AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			var AA9 = IF((DALDARA==22 & CLOSE >= PLmn & CLOSE < PLmx & Closeup) , STOCK, double.NaN);
			AA9.Name="AA9";
			AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			var AA10 = IF((DALDARA==22 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn) , STOCK, double.NaN);
			AA10.Name="AA10";
			AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			// Mode 23 repeats mode 22's three zones against Tenkan and Kijun instead of the pivot
			// pair. When Tenkan equals Kijun, MnTK equals MxTK and no close can fall in the gold
			// zone.
			var AA11 = IF((DALDARA==23 & CLOSE < MnTK & Closeup) , STOCK, double.NaN);
			AA11.Name="AA11";
			AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			var AA12 = IF((DALDARA==23 & CLOSE < MnTK & CloseDn) , STOCK, double.NaN);
			AA12.Name="AA12";
			AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			var AA13 = IF((DALDARA==23 & CLOSE >= MxTK & Closeup) , STOCK, double.NaN);
			AA13.Name="AA13";
			AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			var AA14 = IF((DALDARA==23 & CLOSE >= MxTK & CloseDn) , STOCK, double.NaN);
			AA14.Name="AA14";
			AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			var AA15 = IF((DALDARA==23 & CLOSE >= MnTK & CLOSE < MxTK & Closeup) , STOCK, double.NaN);
			AA15.Name="AA15";
			AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			var AA16 = IF((DALDARA==23 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn) , STOCK, double.NaN);
			AA16.Name="AA16";
			AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			SETTEXTVISIBLE(AA1,false);
			SETTEXTVISIBLE(AA2,false);
			SETTEXTVISIBLE(AA3,false);
			SETTEXTVISIBLE(AA4,false);
			SETTEXTVISIBLE(AA5,false);
			SETTEXTVISIBLE(AA6,false);
			SETTEXTVISIBLE(AA7,false);
			SETTEXTVISIBLE(AA8,false);
			SETTEXTVISIBLE(AA9,false);
			SETTEXTVISIBLE(AA10,false);
			SETTEXTVISIBLE(AA11,false);
			SETTEXTVISIBLE(AA12,false);
			SETTEXTVISIBLE(AA13,false);
			SETTEXTVISIBLE(AA14,false);
			SETTEXTVISIBLE(AA15,false);
			SETTEXTVISIBLE(AA16,false);
			// Only the series listed here go into the package. The ranking groups, filters, A
			// terms and stop levels exist to feed these bands, lines, fills and bar series.
			return new FormulaPackage(new FormulaData[]{
			MID, HL, LL, HL2, LL2,
			Val7, Val6, Val5, Val4, Val3, Val2, Val1, RA, RB, RC, RD, RE, RF,
			DD, DD1, WD,
			PLT, PLF,
			AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16
			}, "");
		}
		/// <summary>
		/// The display name returned here is not the class name.
		/// </summary>
		public override string LongName { get { return  "Clouds"; } }
		public override string Description { get { return ""; } }
	}
}
