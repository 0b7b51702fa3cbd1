/*
 * Builds one chart study from the bars given to Run. It draws a band around a one-bar-lagged
 * typical-price average with two standard-deviation envelopes, Ichimoku-style lines with coloured
 * fills, a short-average dot band, and sixteen bar-colouring series. The constructor declares
 * seven parameters with defaults and limits, and Run reads its settings from the public fields.
 * Run builds each series from ones made before it and returns them in a fixed array. For any one
 * DALDARA value, only the colouring series of that mode can hold bars; the others are NaN
 * throughout.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class DALDARA_HK_OB20_PS_LRC_5_Thru_100_IC_BB60_PL_Dots:
		FormulaBase
	{
		/// <summary>
		/// Window for the MID average and for the standard deviation of the close, which P1 and P2
		/// scale for the inner and outer envelopes.
		/// </summary>
		public double BBN;
		public double P1;
		public double P2;
		/// <summary>
		/// Lookbacks for the Tenkan and Kijun midpoints. KIJUNPERIOD also sets the Senkou and
		/// Chikou shifts, and twice its value is the SenkouB window.
		/// </summary>
		public double TENKANPERIOD;
		public double KIJUNPERIOD;
		/// <summary>
		/// While this is 0, the default, Chikou is NaN on every bar.
		/// </summary>
		public double CHIKOU_PLT;
		/// <summary>
		/// Compared with ==, so a value between the limits that is not whole matches no mode.
		/// </summary>
		public double DALDARA;
		
		/// <summary>
		/// Each AddParam call gives a name, a default, a lower limit and an upper limit, in that
		/// order.
		/// </summary>
		public DALDARA_HK_OB20_PS_LRC_5_Thru_100_IC_BB60_PL_Dots()
		{
			AddParam ("BBN", "60", "10", "100", "");
			AddParam ("P1", "1", ".8", "3", "");
			AddParam ("P2", "2", "1.8", "4", "");
			AddParam ("TenkanPeriod", "9", "0", "100", "");
			AddParam ("KijunPeriod", "26", "0", "100", "");
			AddParam ("Chikou_Plt", "0", "0", "1", "");
			// DALDARA range 0 to 23: 1 is the aggregate Total mode, 2 to 21 are single lengths 5 to
			// 100, 22 is the dots band and 23 is the Tenkan/Kijun band.
			AddParam ("DALDARA", "2", "0", "23", "");
		}

		/// <summary>
		/// Builds the series in dependency order: bands, Ichimoku lines and fills, dots, the
		/// per-length flags, Total, then the AA colouring series that read from them.
		/// </summary>
		public override FormulaPackage Run (IDataProvider DP)
		{
		    this.DataProvider = DP;
			// Typical price (H+L+C)/3 averaged over BBN bars and shifted one bar back, so with BBN
			// 60 it covers the 60 bars ending one bar earlier.
			FormulaData MID = REF(MA((H+L+C)/3,BBN),1);
			MID.Name="MID";
			MID.SetAttrs("Width3,ColorBlue");
			
			// The deviation term is taken on the current bar, not shifted like MID. Example: MID
			// 100, deviation 2, P1 1 and P2 2 give HL 102, LL 98, HL2 104 and LL2 96.
			FormulaData HL = MID+P1*STDP(CLOSE,BBN);
			HL.Name="HL";
			HL.SetAttrs("Width2,ColorBlack");
			
			FormulaData LL = MID-P1*STDP(CLOSE,BBN);
			LL.Name="LL";
			LL.SetAttrs("Width2,ColorBlack");
			
			FormulaData HL2 = MID+P2*STDP(CLOSE,BBN);
			HL2.Name="HL2";
			HL2.SetAttrs("Width2,ColorBlack");
			
			FormulaData LL2 = MID-P2*STDP(CLOSE,BBN);
			LL2.Name="LL2";
			LL2.SetAttrs("Width2,ColorBlack");
			
			SETTEXTVISIBLE(MID,false);
			SETTEXTVISIBLE(HL,false);
			SETTEXTVISIBLE(LL,false);
			SETTEXTVISIBLE(HL2,false);
			SETTEXTVISIBLE(LL2,false);
			
			//Ichimoku Formula
			
			FormulaData Tenkan = (HHV(H,TENKANPERIOD) + LLV(L,TENKANPERIOD))/2;
			Tenkan.Name="Tenkan";
			Tenkan.SetAttrs("ColorCyan");
			
			// Tenkan and Kijun are each the midpoint of the highest high and the lowest low over
			// their period, so a 9-bar high of 110 and low of 100 give a Tenkan of 105.
			FormulaData Kijun = (HHV(H,KIJUNPERIOD) + LLV(L,KIJUNPERIOD))/2;
			Kijun.Name="Kijun";
			Kijun.SetAttrs("ColorMagenta");
			
			// The offset is minus KIJUNPERIOD, the opposite direction to the SenkouA and SenkouB
			// shift.
			FormulaData Chikou = IF(CHIKOU_PLT==0,double.NaN,REF(C,-KIJUNPERIOD));
			Chikou.Name="Chikou";
			Chikou.SetAttrs("ColorBlack");
			
			//Formula for the Cloud
			
			FormulaData MnTK = MIN(Tenkan,Kijun);
			// Lower and upper of Tenkan and Kijun on each bar. FG1 and FG2 compare these with the
			// cloud edges, and DALDARA 23 uses them as its band.
			MnTK.Name="MnTK";
			FormulaData MxTK = MAX(Tenkan,Kijun);
			MxTK.Name="MxTK";
			(Tenkan>=Kijun).Name="BLTK";
			(Tenkan<Kijun).Name="BRTK";
			
			FormulaData SenkouA = REF((Tenkan+Kijun)/2,KIJUNPERIOD);
			SenkouA.Name="SenkouA";
			SenkouA.SetAttrs("colorBlue");
			// Midpoint over twice KIJUNPERIOD (52 bars at the default 26), shifted by the same
			// KIJUNPERIOD as SenkouA so both edges line up.
			FormulaData SenkouB = REF((HHV(H,2*KIJUNPERIOD) + LLV(L,2*KIJUNPERIOD))/2,KIJUNPERIOD);
			SenkouB.Name="SenkouB";
			SenkouB.SetAttrs("Colorred");
			FormulaData MnSAB = MIN(SenkouA,SenkouB);
			MnSAB.Name="MnSAB";
			FormulaData MxSAB = MAX(SenkouA,SenkouB);
			MxSAB.Name="MxSAB";
			
			(SenkouA>=SenkouB).Name="BLSAB";
			(SenkouA<SenkouB).Name="BRSAB";
			
			
			// FG1 fills where even the lower of Tenkan and Kijun is above the cloud top, and FG2
			// where even the upper is below the cloud bottom. When the pair overlaps the cloud,
			// neither applies.
			FormulaData FG1 = FILLRGN(MnTK>MxSAB,MnTK,MxSAB);
			FG1.SetAttrs("Brush#307FFF00");
			FormulaData FG2 = FILLRGN(MxTK<MnSAB,MxTK,MnSAB);
			FG2.SetAttrs("Brush#30F4A460");
			// FG3 and FG4 shade the cloud by which span is higher, and FG5 and FG6 shade the
			// Tenkan/Kijun gap by which line is higher. On equal values the strict comparisons
			// leave the bar unfilled, as FG and FGDn do for equal dots.
			FormulaData FG3 = FILLRGN(SenkouA>SenkouB,SenkouA,SenkouB);
			FG3.SetAttrs("Brush#300000FF");
			FormulaData FG4 = FILLRGN(SenkouB>SenkouA,SenkouA,SenkouB);
			FG4.SetAttrs("Brush#30FF0000");
			FormulaData FG5 = FILLRGN(Tenkan>Kijun,Tenkan,Kijun);
			FG5.SetAttrs("Brush#3500FFFF");
			FormulaData FG6 = FILLRGN(Kijun>Tenkan,Tenkan,Kijun);
			FG6.SetAttrs("Brush#30FF00FF");
			
			SETTEXTVISIBLE(Tenkan,false);
			SETTEXTVISIBLE(Kijun,false);
			SETTEXTVISIBLE(Chikou,false);
			SETTEXTVISIBLE(SenkouA,false);
			SETTEXTVISIBLE(SenkouB,false);
			
			//Dot Formula
			
			FormulaData DD = REF(MA((H+L+C)/3,3),1);		
			// DD is a 3-bar typical-price average shifted one bar, DD1 is DD one more bar back,
			// and WD is the same as DD over 15 bars.
			DD.Name="DD";
			DD.SetAttrs("Width2,ColorDarkGreen");
			FormulaData DD1 = REF(DD,1);
			DD1.Name="DD1";
			DD1.SetAttrs("Width2,ColorDarkGreen");
			FormulaData WD = REF(MA((H+L+C)/3,15),1);
			WD.Name="WD";
			WD.SetAttrs("Width3,ColorRed");
			
			// PLmx and PLmn bound the two latest dots, so DD 101 and DD1 99 give a band from 99 to
			// 101.
			FormulaData PLmx = MAX(DD,DD1);
			PLmx.Name="PLmx";
			FormulaData PLmn = MIN(DD,DD1);	
			PLmn.Name="PLmn";
			
			SETTEXTVISIBLE(DD,false);
			SETTEXTVISIBLE(DD1,false);
			SETTEXTVISIBLE(WD,false);
			
			FormulaData FG = FILLRGN(DD>DD1,DD,DD1);
			FG.SetAttrs("Brush#5000FF00");
			FormulaData FGDn = FILLRGN(DD<DD1,DD,DD1);
			FGDn.SetAttrs("Brush#80008000");
			
			//DALDARA Code
			
			FormulaData D1 = LRC(C,5)>MA(C,5);
			// For each length n from 5 to 100 in steps of 5, with k = n/5, Dk holds when LRC of
			// the close over n bars is above the n-bar MA and Ek holds when it is below. When the
			// two are equal, neither holds.
			D1.Name="D1";
			FormulaData E1 = LRC(C,5)<MA(C,5);
			E1.Name="E1";
		
			FormulaData D2 = LRC(C,10)>MA(C,10);
			D2.Name="D2";
			FormulaData E2 = LRC(C,10)<MA(C,10);
			E2.Name="E2";
		
			FormulaData D3 = LRC(C,15)>MA(C,15);
			D3.Name="D3";
			FormulaData E3 = LRC(C,15)<MA(C,15);
			E3.Name="E3";
		
			FormulaData D4 = LRC(C,20)>MA(C,20);
			D4.Name="D4";
			FormulaData E4 = LRC(C,20)<MA(C,20);
			E4.Name="E4";
		
			FormulaData D5 = LRC(C,25)>MA(C,25);
			D5.Name="D5";
			FormulaData E5 = LRC(C,25)<MA(C,25);
			E5.Name="E5";
		
			FormulaData D6 = LRC(C,30)>MA(C,30);
			D6.Name="D6";
			FormulaData E6 = LRC(C,30)<MA(C,30);
			E6.Name="E6";
		
			FormulaData D7 = LRC(C,35)>MA(C,35);
			D7.Name="D7";
			FormulaData E7 = LRC(C,35)<MA(C,35);
			E7.Name="E7";
		
			FormulaData D8 = LRC(C,40)>MA(C,40);
			D8.Name="D8";
			FormulaData E8 = LRC(C,40)<MA(C,40);
			E8.Name="E8";
		
			FormulaData D9 = LRC(C,45)>MA(C,45);
			D9.Name="D9";
			FormulaData E9 = LRC(C,45)<MA(C,45);
			E9.Name="E9";
		
			FormulaData D10 = LRC(C,50)>MA(C,50);
			D10.Name="D10";
			FormulaData E10 = LRC(C,50)<MA(C,50);
			E10.Name="E10";
		
			FormulaData D11 = LRC(C,55)>MA(C,55);
			D11.Name="D11";
			FormulaData E11 = LRC(C,55)<MA(C,55);
			E11.Name="E11";
		
			FormulaData D12 = LRC(C,60)>MA(C,60);
			D12.Name="D12";
			FormulaData E12 = LRC(C,60)<MA(C,60);
			E12.Name="E12";
		
			FormulaData D13 = LRC(C,65)>MA(C,65);
			D13.Name="D13";
			FormulaData E13 = LRC(C,65)<MA(C,65);
			E13.Name="E13";
		
			FormulaData D14 = LRC(C,70)>MA(C,70);
			D14.Name="D14";
			FormulaData E14 = LRC(C,70)<MA(C,70);
			E14.Name="E14";
		
			FormulaData D15 = LRC(C,75)>MA(C,75);
			D15.Name="D15";
			FormulaData E15 = LRC(C,75)<MA(C,75);
			E15.Name="E15";
		
			FormulaData D16 = LRC(C,80)>MA(C,80);
			D16.Name="D16";
			FormulaData E16 = LRC(C,80)<MA(C,80);
			E16.Name="E16";
		
			FormulaData D17 = LRC(C,85)>MA(C,85);
			D17.Name="D17";
			FormulaData E17 = LRC(C,85)<MA(C,85);
			E17.Name="E17";
		
			FormulaData D18 = LRC(C,90)>MA(C,90);
			D18.Name="D18";
			FormulaData E18 = LRC(C,90)<MA(C,90);
			E18.Name="E18";
		
			FormulaData D19 = LRC(C,95)>MA(C,95);
			D19.Name="D19";
			FormulaData E19 = LRC(C,95)<MA(C,95);
			E19.Name="E19";
		
			FormulaData D20 = LRC(C,100)>MA(C,100);
			D20.Name="D20";
			FormulaData E20 = LRC(C,100)<MA(C,100);
			E20.Name="E20";
		
			// Each Ax is 1 when Dk held more recently than Ek, and 0 otherwise, ties included.
			// Example: D1 last true 2 bars ago and E1 7 bars ago gives 2 < 7, so A1 is 1. The
			// variable letters do not follow k: D11A is A1, E11A is A2, and so on to W11A as A20
			// for length 100.
			FormulaData D11A = IF(BARSSINCE(D1)<BARSSINCE(E1),1,0);
			D11A.Name="A1";		
		
			FormulaData E11A = IF(BARSSINCE(D2)<BARSSINCE(E2),1,0);
			E11A.Name="A2";
		
			FormulaData F11A = IF(BARSSINCE(D3)<BARSSINCE(E3),1,0);
			F11A.Name="A3";
		
			FormulaData G11A = IF(BARSSINCE(D4)<BARSSINCE(E4),1,0);
			G11A.Name="A4";
		
			FormulaData H11A = IF(BARSSINCE(D5)<BARSSINCE(E5),1,0);
			H11A.Name="A5";
		
			FormulaData I11A = IF(BARSSINCE(D6)<BARSSINCE(E6),1,0);
			I11A.Name="A6";
		
			FormulaData J11A = IF(BARSSINCE(D7)<BARSSINCE(E7),1,0);
			J11A.Name="A7";

			FormulaData K11A = IF(BARSSINCE(D8)<BARSSINCE(E8),1,0);
			K11A.Name="A8";
		
			FormulaData L11A = IF(BARSSINCE(D9)<BARSSINCE(E9),1,0);
			L11A.Name="A9";
		
			FormulaData M11A = IF(BARSSINCE(D10)<BARSSINCE(E10),1,0);
			M11A.Name="A10";
		
			FormulaData N11A = IF(BARSSINCE(D11)<BARSSINCE(E11),1,0);
			N11A.Name="A11";
		
			FormulaData O11A = IF(BARSSINCE(D12)<BARSSINCE(E12),1,0);
			O11A.Name="A12";
		
			FormulaData P11A = IF(BARSSINCE(D13)<BARSSINCE(E13),1,0);
			P11A.Name="A13";
		
			FormulaData Q11A = IF(BARSSINCE(D14)<BARSSINCE(E14),1,0);
			Q11A.Name="A14";
		
			FormulaData R11A = IF(BARSSINCE(D15)<BARSSINCE(E15),1,0);
			R11A.Name="A15";
		
			FormulaData S11A = IF(BARSSINCE(D16)<BARSSINCE(E16),1,0);
			S11A.Name="A16";
		
			FormulaData T11A = IF(BARSSINCE(D17)<BARSSINCE(E17),1,0);
			T11A.Name="A17";
		
			FormulaData U11A = IF(BARSSINCE(D18)<BARSSINCE(E18),1,0);
			U11A.Name="A18";
		
			FormulaData V11A = IF(BARSSINCE(D19)<BARSSINCE(E19),1,0);
			V11A.Name="A19";
		
			FormulaData W11A = IF(BARSSINCE(D20)<BARSSINCE(E20),1,0);
			W11A.Name="A20";

			// Total counts how many of the twenty lengths currently lean up, from 0 to 20. DALDARA 1
			// compares it with the prior bar: a drop paints AA1/AA2, no change or a rise paints
			// AA3/AA4.
			FormulaData Total = D11A+E11A+F11A+G11A+H11A+I11A+J11A+K11A+L11A+M11A+N11A+O11A+P11A+Q11A+R11A+S11A+T11A+U11A+V11A+W11A;
			// As a sum of 0/1 terms it moves in whole steps. A bar where three lengths turn to 0
			// and one turns to 1 drops it by 2 and, under DALDARA 1, paints AA1 or AA2.
			Total.Name = "Total";
			Total.SetAttrs("Width3,ColorBlack");
			FormulaData TotalA = MA(Total,5);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width3,ColorRed");
			
			// An unchanged close counts as up, so a close of 50 after 50 sets Closeup. CloseDn is
			// the strict opposite, and the two never hold on the same bar.
			FormulaData Closeup = CLOSE >= REF(CLOSE,1);
			Closeup.Name="Closeup";
			FormulaData CloseDn = CLOSE < REF(CLOSE,1);
			CloseDn.Name="CloseDn";
			
			// DALDARA 2 to 21 pick one lookback (DALDARA 2 reads A1, length 5; DALDARA 21 reads A20, length
			// 100); an Ax of 0 means the last bar where LRC exceeded MA is no nearer than the last
			// where it fell below. DALDARA 0, 22 and 23 fall through every branch to NaN, so no bar is
			// coloured here.
			FormulaData AA1 = IF((DALDARA==1)&(Total<REF(Total,1))&(Closeup),STOCK,
				IF((DALDARA==2)&(D11A==0)&(Closeup),STOCK,
					IF((DALDARA==3)&(E11A==0)&(Closeup),STOCK,
						IF((DALDARA==4)&(F11A==0)&(Closeup),STOCK,
							IF((DALDARA==5)&(G11A==0)&(Closeup),STOCK,
								IF((DALDARA==6)&(H11A==0)&(Closeup),STOCK,
									IF((DALDARA==7)&(I11A==0)&(Closeup),STOCK,
										IF((DALDARA==8)&(J11A==0)&(Closeup),STOCK,
											IF((DALDARA==9)&(K11A==0)&(Closeup),STOCK,
												IF((DALDARA==10)&(L11A==0)&(Closeup),STOCK,
													IF((DALDARA==11)&(M11A==0)&(Closeup),STOCK,
														IF((DALDARA==12)&(N11A==0)&(Closeup),STOCK,
															IF((DALDARA==13)&(O11A==0)&(Closeup),STOCK,
																IF((DALDARA==14)&(P11A==0)&(Closeup),STOCK,
																	IF((DALDARA==15)&(Q11A==0)&(Closeup),STOCK,
																		IF((DALDARA==16)&(R11A==0)&(Closeup),STOCK,
																			IF((DALDARA==17)&(S11A==0)&(Closeup),STOCK,
																				IF((DALDARA==18)&(T11A==0)&(Closeup),STOCK,
																					IF((DALDARA==19)&(U11A==0)&(Closeup),STOCK,
																						IF((DALDARA==20)&(V11A==0)&(Closeup),STOCK,
																							IF((DALDARA==21)&(W11A==0)&(Closeup),STOCK,
																								double.NaN)))))))))))))))))))));
						
			// For DALDARA 1 to 21, exactly one of AA1 to AA4 holds STOCK on a bar whose
			// comparisons have values. AA1 and AA2 take Ax 0 or a falling Total, AA3 and AA4 take
			// Ax 1 or a steady or rising one, and Closeup or CloseDn picks within each pair.
			AA1.Name="AA1";
			AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
		
		// Same chain as AA1 with CloseDn in place of Closeup. Its branches mirror AA1 one for one,
		// which keeps the pair exclusive.
		FormulaData AA2 = IF((DALDARA==1)&(Total<REF(Total,1))&(CloseDn),STOCK,
				IF((DALDARA==2)&(D11A==0)&(CloseDn),STOCK,
					IF((DALDARA==3)&(E11A==0)&(CloseDn),STOCK,
						IF((DALDARA==4)&(F11A==0)&(CloseDn),STOCK,
							IF((DALDARA==5)&(G11A==0)&(CloseDn),STOCK,
								IF((DALDARA==6)&(H11A==0)&(CloseDn),STOCK,
									IF((DALDARA==7)&(I11A==0)&(CloseDn),STOCK,
										IF((DALDARA==8)&(J11A==0)&(CloseDn),STOCK,
											IF((DALDARA==9)&(K11A==0)&(CloseDn),STOCK,
												IF((DALDARA==10)&(L11A==0)&(CloseDn),STOCK,
													IF((DALDARA==11)&(M11A==0)&(CloseDn),STOCK,
														IF((DALDARA==12)&(N11A==0)&(CloseDn),STOCK,
															IF((DALDARA==13)&(O11A==0)&(CloseDn),STOCK,
																IF((DALDARA==14)&(P11A==0)&(CloseDn),STOCK,
																	IF((DALDARA==15)&(Q11A==0)&(CloseDn),STOCK,
																		IF((DALDARA==16)&(R11A==0)&(CloseDn),STOCK,
																			IF((DALDARA==17)&(S11A==0)&(CloseDn),STOCK,
																				IF((DALDARA==18)&(T11A==0)&(CloseDn),STOCK,
																					IF((DALDARA==19)&(U11A==0)&(CloseDn),STOCK,
																						IF((DALDARA==20)&(V11A==0)&(CloseDn),STOCK,
																							IF((DALDARA==21)&(W11A==0)&(CloseDn),STOCK,
																								double.NaN)))))))))))))))))))));
						
			AA2.Name="AA2";
			AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
		
		// Here Ax must be 1, and for DALDARA 1 Total must be at least its prior value, so an
		// unchanged Total lands here rather than in AA1 or AA2.
		FormulaData AA3 = IF((DALDARA==1)&(Total>=REF(Total,1))&(Closeup),STOCK,
			IF((DALDARA==2)&(D11A==1)&(Closeup),STOCK,
				IF((DALDARA==3)&(E11A==1)&(Closeup),STOCK,
					IF((DALDARA==4)&(F11A==1)&(Closeup),STOCK,
						IF((DALDARA==5)&(G11A==1)&(Closeup),STOCK,
							IF((DALDARA==6)&(H11A==1)&(Closeup),STOCK,
								IF((DALDARA==7)&(I11A==1)&(Closeup),STOCK,
									IF((DALDARA==8)&(J11A==1)&(Closeup),STOCK,
										IF((DALDARA==9)&(K11A==1)&(Closeup),STOCK,
											IF((DALDARA==10)&(L11A==1)&(Closeup),STOCK,
												IF((DALDARA==11)&(M11A==1)&(Closeup),STOCK,
													IF((DALDARA==12)&(N11A==1)&(Closeup),STOCK,
														IF((DALDARA==13)&(O11A==1)&(Closeup),STOCK,
															IF((DALDARA==14)&(P11A==1)&(Closeup),STOCK,
																IF((DALDARA==15)&(Q11A==1)&(Closeup),STOCK,
																	IF((DALDARA==16)&(R11A==1)&(Closeup),STOCK,
																		IF((DALDARA==17)&(S11A==1)&(Closeup),STOCK,
																			IF((DALDARA==18)&(T11A==1)&(Closeup),STOCK,
																				IF((DALDARA==19)&(U11A==1)&(Closeup),STOCK,
																					IF((DALDARA==20)&(V11A==1)&(Closeup),STOCK,
																						IF((DALDARA==21)&(W11A==1)&(Closeup),STOCK,
																							double.NaN)))))))))))))))))))));
		
			AA3.Name="AA3";
			AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

		FormulaData AA4 = IF((DALDARA==1)&(Total>=REF(Total,1))&(CloseDn),STOCK,
			IF((DALDARA==2)&(D11A==1)&(CloseDn),STOCK,
				IF((DALDARA==3)&(E11A==1)&(CloseDn),STOCK,
					IF((DALDARA==4)&(F11A==1)&(CloseDn),STOCK,
						IF((DALDARA==5)&(G11A==1)&(CloseDn),STOCK,
							IF((DALDARA==6)&(H11A==1)&(CloseDn),STOCK,
								IF((DALDARA==7)&(I11A==1)&(CloseDn),STOCK,
									IF((DALDARA==8)&(J11A==1)&(CloseDn),STOCK,
										IF((DALDARA==9)&(K11A==1)&(CloseDn),STOCK,
											IF((DALDARA==10)&(L11A==1)&(CloseDn),STOCK,
												IF((DALDARA==11)&(M11A==1)&(CloseDn),STOCK,
													IF((DALDARA==12)&(N11A==1)&(CloseDn),STOCK,
														IF((DALDARA==13)&(O11A==1)&(CloseDn),STOCK,
															IF((DALDARA==14)&(P11A==1)&(CloseDn),STOCK,
																IF((DALDARA==15)&(Q11A==1)&(CloseDn),STOCK,
																	IF((DALDARA==16)&(R11A==1)&(CloseDn),STOCK,
																		IF((DALDARA==17)&(S11A==1)&(CloseDn),STOCK,
																			IF((DALDARA==18)&(T11A==1)&(CloseDn),STOCK,
																				IF((DALDARA==19)&(U11A==1)&(CloseDn),STOCK,
																					IF((DALDARA==20)&(V11A==1)&(CloseDn),STOCK,
																						IF((DALDARA==21)&(W11A==1)&(CloseDn),STOCK,
																							double.NaN)))))))))))))))))))));
		
			AA4.Name="AA4";
			AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

		// DALDARA 22 colours against the dots band. A close exactly on PLmn, below PLmx, is gold; a
		// close equal to PLmx counts as above.
		FormulaData AA5 = IF((DALDARA==22)&(CLOSE<PLmn)&(Closeup),STOCK,double.NaN);
		// Example: PLmn 99 and PLmx 101. A close of 98 gives AA5 or AA6, 100 gives AA9 or AA10,
		// and 101 or above gives AA7 or AA8.
		AA5.Name="AA5";
		AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
		FormulaData AA6 = IF((DALDARA==22)&(CLOSE<PLmn)&(CloseDn),STOCK,double.NaN);
		AA6.Name="AA6";
		AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
		FormulaData AA7 = IF((DALDARA==22)&(CLOSE>=PLmx)&(Closeup),STOCK,double.NaN);
		AA7.Name="AA7";
		AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
		FormulaData AA8 = IF((DALDARA==22)&(CLOSE>=PLmx)&(CloseDn),STOCK,double.NaN);
		AA8.Name="AA8";
		AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
		FormulaData AA9 = IF((DALDARA==22)&(CLOSE>=PLmn)&(CLOSE<PLmx)&(Closeup),STOCK,double.NaN);
		AA9.Name="AA9";
		AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
		FormulaData AA10 = IF((DALDARA==22)&(CLOSE>=PLmn)&(CLOSE<PLmx)&(CloseDn),STOCK,double.NaN);
		AA10.Name="AA10";
		AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
		
		// DALDARA 23 does the same against the Tenkan/Kijun band, with the same rule at a close
		// equal to MnTK.
		FormulaData AA11 = IF((DALDARA==23)&(CLOSE<MnTK)&(Closeup),STOCK,double.NaN);
		// With MnTK 100 and MxTK 104, a close of 100 is gold through AA15 or AA16, and 104 is blue
		// through AA13 or AA14. If Tenkan equals Kijun, the gold range is empty.
		AA11.Name="AA11";
		AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
		FormulaData AA12 = IF((DALDARA==23)&(CLOSE<MnTK)&(CloseDn),STOCK,double.NaN);
		AA12.Name="AA12";
		AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
		FormulaData AA13 = IF((DALDARA==23)&(CLOSE>=MxTK)&(Closeup),STOCK,double.NaN);
		AA13.Name="AA13";
		AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
		FormulaData AA14 = IF((DALDARA==23)&(CLOSE>=MxTK)&(CloseDn),STOCK,double.NaN);
		AA14.Name="AA14";
		AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
		FormulaData AA15 = IF((DALDARA==23)&(CLOSE>=MnTK)&(CLOSE<MxTK)&(Closeup),STOCK,double.NaN);
		AA15.Name="AA15";
		AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
		FormulaData AA16 = IF((DALDARA==23)&(CLOSE>=MnTK)&(CLOSE<MxTK)&(CloseDn),STOCK,double.NaN);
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
		
			// The 37 series are returned in this order: five band lines, five Ichimoku lines, six
			// Ichimoku fills, three dot lines, two dot fills, then AA1 to AA16. Helpers such as
			// MnTK, PLmx, the D and E flags, the A series and Total are not in the list.
			return new FormulaPackage(
				new FormulaData[]{MID,HL,LL,HL2,LL2,Tenkan,Kijun,Chikou,SenkouA,SenkouB,FG1,FG2,FG3,FG4,FG5,FG6,DD,DD1,WD,FG,FGDn,AA1,AA2,AA3,AA4,AA5,AA6,AA7,AA8,AA9,AA10,AA11,AA12,AA13,AA14,AA15,AA16},
				""
				);
		}

		public override string LongName
		{
			get 
			{
				return "Clouds";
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
