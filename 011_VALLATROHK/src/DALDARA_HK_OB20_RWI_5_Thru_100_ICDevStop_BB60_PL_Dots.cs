/*
 * Turns a series of price bars into a chart overlay made of four parts: bands around a lagged
 * typical-price average, seven stepped levels with the gaps between them filled, two short pivot
 * averages, and price bars recoloured by one of twenty-three rules. The constructor registers
 * seven tunable parameters, and Run builds its series in one pass, top to bottom, over the bar
 * data it is handed. Five lines (the close, two high-low midpoints and two shifted midpoints) are
 * ranked into a signed score, and the sign of that score decides whether the stepped levels sit
 * below recent highs or above recent lows. Twenty range flags are counted next, and DALDARA picks
 * which flag, count, pivot pair or midpoint pair colours the bars. The local Total is reused: the
 * score feeds the levels, and the later flag count feeds the bar colours.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class DALDARA_HK_OB20_RWI_5_Thru_100_ICDevStop_BB60_PL_Dots : FormulaBase 
	{
		/// <summary>
		/// Each field matches, apart from letter case, a parameter added in the constructor, and
		/// Run reads them as plain doubles. DALDARA and CHIKOU_PLT are only ever tested with ==, so
		/// a fractional DALDARA such as 2.5 matches none of the painting branches and leaves every
		/// bar series NaN.
		/// </summary>
		public double BBN;
		public double PZ1;
		public double PZ2;
		public double TENKANPERIOD;
		public double KIJUNPERIOD;
		public double CHIKOU_PLT;
		public double DALDARA;

		/// <summary>
		/// Registers the seven parameters. In each call the number after the name lies between the
		/// next two, as with BBN's 60 between 10 and 100.
		/// </summary>
		public DALDARA_HK_OB20_RWI_5_Thru_100_ICDevStop_BB60_PL_Dots()
		{

			this.AddParam("BBN", "60", "10", "100","",FormulaParamType.REGULAR);
			this.AddParam("Pz1", "1", ".8", "3","",FormulaParamType.REGULAR);
			this.AddParam("Pz2", "2", "1.8", "4","",FormulaParamType.REGULAR);
			this.AddParam("TenkanPeriod", "9", "0", "100","",FormulaParamType.REGULAR);  // Tenkan
			// KijunPeriod sizes three things below: the Kijun window, the shift applied to both
			// Senkou lines, and, doubled, the SenkouB window. With the default 26, SenkouB
			// therefore spans 52 bars.
			this.AddParam("KijunPeriod", "26", "0", "100","",FormulaParamType.REGULAR);
			// Chikou_Plt matters only as 0 versus any other value: 0 blanks the whole Chikou
			// series.
			this.AddParam("Chikou_Plt", "0", "0", "1","",FormulaParamType.REGULAR);
			// DALDARA takes 0 to 23. With 0 none of the painting rules hold, so bars keep the
			// platform's own colours.
			this.AddParam("DALDARA", "2", "0", "23","",FormulaParamType.REGULAR);
		}

        
				public override FormulaPackage Run(IDataProvider DP)
		{
			// The provider is stored before any series is built, so every calculation below runs
			// on the bars of this DP.
			DataProvider = DP;

				// MID is the BBN-bar average of typical price (H+L+C)/3 as it stood one bar
				// earlier. With BBN 60, the value on a bar averages the 60 typical prices that end
				// at the previous bar.
				FormulaData MID=REF(MA((H+L+C)/3,BBN),1);
					MID.Name="MID";
                    MID.SetAttrs("Width3,ColorBlue");               // Color( Blue );
				 // The band offsets multiply the population standard deviation of the close over
				 // BBN bars, and unlike MID that window includes the current bar. With PZ1 1 and
				 // PZ2 2, a MID of 100 and a deviation of 1.5 put HL and LL at 101.5 and 98.5, and
				 // HL2 and LL2 at 103 and 97.
				 FormulaData HL=MID+PZ1*STDP(CLOSE,BBN);
					HL.Name="HL";
                    HL.SetAttrs("Width2,ColorBlack");               // Color( Black );
				FormulaData LL=MID-PZ1*STDP(CLOSE,BBN);
					LL.Name="LL";
                    LL.SetAttrs("Width2,ColorBlack");               // Color( Black );
				FormulaData HL2=MID+PZ2*STDP(CLOSE,BBN);
					HL2.Name="HL2";
                    HL2.SetAttrs("Width2,ColorBlack");              // Color( Black );

				FormulaData LL2=MID-PZ2*STDP(CLOSE,BBN);
					LL2.Name="LL2";
                    LL2.SetAttrs("Width2,ColorBlack");              // Color( Black );

				SETTEXTVISIBLE(MID, false);
				SETTEXTVISIBLE(HL,false);
				SETTEXTVISIBLE(LL,false);
				SETTEXTVISIBLE(HL2,false);
				SETTEXTVISIBLE(LL2,false);

				// Tenkan is the midpoint of the highest high and the lowest low over TENKANPERIOD
				// bars, so a 9-bar high of 110 and low of 100 give 105. Kijun does the same over
				// KIJUNPERIOD bars.
				FormulaData Tenkan=(HHV(H,TENKANPERIOD)+LLV(L,TENKANPERIOD))/2;
					Tenkan.Name="Tenkan";
                    Tenkan.SetAttrs("ColorCyan");                       // Color( Cyan  );
				FormulaData Kijun=(HHV(H,KIJUNPERIOD)+LLV(L,KIJUNPERIOD))/2;
					Kijun.Name="Kijun";
                    Kijun.SetAttrs("ColorMagenta");                       // Color( magenta  );
				// When CHIKOU_PLT is nonzero, REF gets a negative offset, the opposite direction
				// from the REF(...,1) used for MID, so each bar takes the close from KIJUNPERIOD
				// bars later.
				FormulaData Chikou=IF(CHIKOU_PLT==0,double.NaN,REF(C,-KIJUNPERIOD ));
					Chikou.Name="Chikou";
                    Chikou.SetAttrs("ColorBlack");                      // Color( Black  );
				// SenkouA on a bar is the Tenkan-Kijun average from KIJUNPERIOD bars earlier. With
				// the default 26, bar 100 shows the average computed at bar 74.
				FormulaData SenkouA=REF((Tenkan+Kijun)/2,KIJUNPERIOD);
					SenkouA.Name="SenkouA";
                    SenkouA.SetAttrs("colorBlue");                      // Color( Blue );
				// SenkouB takes the high-low midpoint over twice KIJUNPERIOD bars and then applies
				// the same KIJUNPERIOD shift as SenkouA.
				FormulaData SenkouB=REF((HHV(H,2*KIJUNPERIOD)+LLV(L,2*KIJUNPERIOD))/2,KIJUNPERIOD);
					SenkouB.Name="SenkouB";
                    SenkouB.SetAttrs("Colorred");                       // Color( Red  );
				// MnTK and MxTK are the lower and upper of Tenkan and Kijun, giving the zone used
				// by DALDARA 23.
				FormulaData MnTK=MIN(Tenkan,Kijun);
					MnTK.Name="MnTK";

				FormulaData MxTK=MAX(Tenkan,Kijun);
					MxTK.Name="MxTK";

				// BLTK and BRTK split bars by the order of Tenkan and Kijun. A tie falls in BLTK,
				// so where both lines have values exactly one of the pair is true.
				FormulaData BLTK=(Tenkan>=Kijun ) ;
					BLTK.Name="BLTK";

				FormulaData BRTK=(Tenkan<Kijun ) ;
					BRTK.Name="BRTK";

				// SMA1 to SMA5 stand for the five lines ranked below: the close, Tenkan, Kijun,
				// SenkouA and SenkouB, in that order. Each Con term tests one full strict ordering
				// of all five, from top to bottom, and yields its points or 0.
				FormulaData SMA1=CLOSE;
					SMA1.Name="SMA1";
				FormulaData SMA2=Tenkan.Clone();
					SMA2.Name="SMA2";
				FormulaData SMA3=Kijun.Clone();
					SMA3.Name="SMA3";
				FormulaData SMA4=SenkouA.Clone();
					SMA4.Name="SMA4";
				FormulaData SMA5=SenkouB.Clone();
					SMA5.Name="SMA5";
					// P10 scores 10 when the lines fall in index order, from the close down to
					// SenkouB; a close of 105, Tenkan 104, Kijun 103, SenkouA 102 and SenkouB 101
					// meets it. Every term uses strict >, so if any two of the five lines are
					// equal, no ordering can be met and the bar scores nothing.
					FormulaData P10=IF( SMA1>SMA2 & SMA2>SMA3 & SMA3>SMA4 & SMA4>SMA5,10,0) ;
					P10.Name="P10";

					// The four nine-point orderings are exactly the four ways to swap one adjacent
					// pair of the ten-point order. Con9A swaps SenkouA and SenkouB, Con9B swaps
					// Tenkan and Kijun, Con9C swaps the close and Tenkan, and Con9D swaps Kijun
					// and SenkouA.
					FormulaData Con9A=IF(SMA1>SMA2 & SMA2>SMA3 & SMA3>SMA5 & SMA5>SMA4,9,0);
					Con9A.Name="Con9A";
					FormulaData Con9B=IF(SMA1>SMA3 & SMA3>SMA2 & SMA2>SMA4 & SMA4>SMA5,9,0);
					Con9B.Name="Con9B";
					FormulaData Con9C=IF(SMA2>SMA1 & SMA1>SMA3 & SMA3>SMA4 & SMA4>SMA5,9,0);
					Con9C.Name="Con9C";
					FormulaData Con9D=IF(SMA1>SMA2 & SMA2>SMA4 & SMA4>SMA3 & SMA3>SMA5,9,0);
					Con9D.Name="Con9D";
					FormulaData P9=Con9A+Con9B+Con9C+Con9D;
					P9.Name="P9";

					// Each of the three eight-point orderings swaps two separate adjacent pairs of
					// the ten-point order. Con8A, for one, swaps Tenkan with Kijun and SenkouA
					// with SenkouB.
					FormulaData Con8A=IF(SMA1>SMA3 & SMA3>SMA2 & SMA2>SMA5 & SMA5>SMA4,8,0);
					Con8A.Name="Con8A";
					FormulaData Con8B=IF(SMA2>SMA1 & SMA1>SMA3 & SMA3>SMA5 & SMA5>SMA4,8,0);
					Con8B.Name="Con8B";
					FormulaData Con8C=IF(SMA2>SMA1 & SMA1>SMA4 & SMA4>SMA3 & SMA3>SMA5,8,0);
					Con8C.Name="Con8C";
					FormulaData P8=Con8A+Con8B+Con8C;
					P8.Name="P8";

					FormulaData Con7A=IF(SMA1>SMA2 & SMA2>SMA5 & SMA5>SMA3 & SMA3>SMA4,7,0);
					Con7A.Name="Con7A";
					FormulaData Con7B=IF(SMA2>SMA3 & SMA3>SMA1 & SMA1>SMA4 & SMA4>SMA5,7,0);
					Con7B.Name="Con7B";
					FormulaData Con7C=IF(SMA3>SMA1 & SMA1>SMA2 & SMA2>SMA4 & SMA4>SMA5,7,0);
					Con7C.Name="Con7C";
					FormulaData Con7D=IF(SMA1>SMA2 & SMA2>SMA4 & SMA4>SMA5 & SMA5>SMA3,7,0);
					Con7D.Name="Con7D";
					FormulaData Con7E=IF(SMA1>SMA3 & SMA3>SMA4 & SMA4>SMA2 & SMA2>SMA5,7,0);
					Con7E.Name="Con7E";
					FormulaData Con7F=IF(SMA1>SMA4 & SMA4>SMA2 & SMA2>SMA3 & SMA3>SMA5,7,0);
					Con7F.Name="Con7F";
					FormulaData P7=Con7A+Con7B+Con7C+Con7D+Con7E+Con7F;
					P7.Name="P7";

					FormulaData Con6A=IF(SMA2>SMA1 & SMA1>SMA5 & SMA5>SMA3 & SMA3>SMA4,6,0);
					Con6A.Name="Con6A";
					FormulaData Con6B=IF(SMA2>SMA3 & SMA3>SMA1 & SMA1>SMA5 & SMA5>SMA4,6,0);
					Con6B.Name="Con6B";
					FormulaData Con6C=IF(SMA3>SMA1 & SMA1>SMA2 & SMA2>SMA5 & SMA5>SMA4,6,0);
					Con6C.Name="Con6C";
					FormulaData Con6D=IF(SMA3>SMA2 & SMA2>SMA1 & SMA1>SMA4 & SMA4>SMA5,6,0);
					Con6D.Name="Con6D";
					FormulaData Con6E=IF(SMA1>SMA2 & SMA2>SMA5 & SMA5>SMA4 & SMA4>SMA3,6,0);
					Con6E.Name="Con6E";
					FormulaData Con6F=IF(SMA1>SMA4 & SMA4>SMA3 & SMA3>SMA2 & SMA2>SMA5,6,0);
					Con6F.Name="Con6F";
					FormulaData Con6G=IF(SMA2>SMA1 & SMA1>SMA4 & SMA4>SMA5 & SMA5>SMA3,6,0);
					Con6G.Name="Con6G";
					FormulaData P6=Con6A+Con6B+Con6C+Con6D+Con6E+Con6F+Con6G;
					P6.Name="P6";

					FormulaData Con5A=IF(SMA1>SMA3 & SMA3>SMA5 & SMA5>SMA2 & SMA2>SMA4,5,0);
					Con5A.Name="Con5A";
					FormulaData Con5B=IF(SMA3>SMA2 & SMA2>SMA1 & SMA1>SMA5 & SMA5>SMA4,5,0);
					Con5B.Name="Con5B";
					FormulaData Con5C=IF(SMA2>SMA1 & SMA1>SMA5 & SMA5>SMA4 & SMA4>SMA3,5,0);
					Con5C.Name="Con5C";
					FormulaData Con5D=IF(SMA3>SMA1 & SMA1>SMA4 & SMA4>SMA2 & SMA2>SMA5,5,0);
					Con5D.Name="Con5D";
					FormulaData Con5E=IF(SMA1>SMA4 & SMA4>SMA2 & SMA2>SMA5 & SMA5>SMA3,5,0);
					Con5E.Name="Con5E";
					FormulaData Con5F=IF(SMA2>SMA4 & SMA4>SMA1 & SMA1>SMA3 & SMA3>SMA5,5,0);
					Con5F.Name="Con5F";
					FormulaData P5=Con5A+Con5B+Con5C+Con5D+Con5E+Con5F;
					P5.Name="P5";

					FormulaData Con4A=IF(SMA1>SMA5 & SMA5>SMA2 & SMA2>SMA3 & SMA3>SMA4,4,0);
					Con4A.Name="Con4A";
					FormulaData Con4B=IF(SMA1>SMA3 & SMA3>SMA4 & SMA4>SMA5 & SMA5>SMA2,4,0);
					Con4B.Name="Con4B";
					FormulaData Con4C=IF(SMA2>SMA3 & SMA3>SMA4 & SMA4>SMA1 & SMA1>SMA5,4,0);
					Con4C.Name="Con4C";
					FormulaData Con4D=IF(SMA4>SMA1 & SMA1>SMA2 & SMA2>SMA3 & SMA3>SMA5,4,0);
					Con4D.Name="Con4D";
					FormulaData P4=Con4A+Con4B+Con4C+Con4D;
					P4.Name="P4";

					FormulaData Con3A=IF(SMA1>SMA5 & SMA5>SMA3 & SMA3>SMA2 & SMA2>SMA4,3,0);
					Con3A.Name="Con3A";
					FormulaData Con3B=IF(SMA3>SMA1 & SMA1>SMA5 & SMA5>SMA2 & SMA2>SMA4,3,0);
					Con3B.Name="Con3B";
					FormulaData Con3C=IF(SMA1>SMA5 & SMA5>SMA2 & SMA2>SMA4 & SMA4>SMA3,3,0);
					Con3C.Name="Con3C";
					FormulaData Con3D=IF(SMA1>SMA3 & SMA3>SMA5 & SMA5>SMA4 & SMA4>SMA2,3,0);
					Con3D.Name="Con3D";
					FormulaData Con3E=IF(SMA3>SMA2 & SMA2>SMA4 & SMA4>SMA1 & SMA1>SMA5,3,0);
					Con3E.Name="Con3E";
					FormulaData Con3F=IF(SMA1>SMA4 & SMA4>SMA3 & SMA3>SMA5 & SMA5>SMA2,3,0);
					Con3F.Name="Con3F";
					FormulaData Con3G=IF(SMA2>SMA4 & SMA4>SMA1 & SMA1>SMA5 & SMA5>SMA3,3,0);
					Con3G.Name="Con3G";
					FormulaData Con3H=IF(SMA2>SMA4 & SMA4>SMA3 & SMA3>SMA1 & SMA1>SMA5,3,0);
					Con3H.Name="Con3H";
					FormulaData Con3I=IF(SMA4>SMA1 & SMA1>SMA3 & SMA3>SMA2 & SMA2>SMA5,3,0);
					Con3I.Name="Con3I";
					FormulaData Con3J=IF(SMA4>SMA2 & SMA2>SMA1 & SMA1>SMA3 & SMA3>SMA5,3,0);
					Con3J.Name="Con3J";
					FormulaData P3=Con3A+Con3B+Con3C+Con3D+Con3E+Con3F+Con3G+Con3H+Con3I+Con3J;
					P3.Name="P3";

					FormulaData Con2A=IF(SMA2>SMA5 & SMA5>SMA1 & SMA1>SMA3 & SMA3>SMA4,2,0);
					Con2A.Name="Con2A";
					FormulaData Con2B=IF(SMA2>SMA3 & SMA3>SMA5 & SMA5>SMA1 & SMA1>SMA4,2,0);
					Con2B.Name="Con2B";
					FormulaData Con2C=IF(SMA3>SMA1 & SMA1>SMA4 & SMA4>SMA5 & SMA5>SMA2,2,0);
					Con2C.Name="Con2C";
					FormulaData Con2D=IF(SMA1>SMA4 & SMA4>SMA5 & SMA5>SMA2 & SMA2>SMA3,2,0);
					Con2D.Name="Con2D";
					FormulaData Con2E=IF(SMA3>SMA4 & SMA4>SMA1 & SMA1>SMA2 & SMA2>SMA5,2,0);
					Con2E.Name="Con2E";
					FormulaData Con2F=IF(SMA4>SMA1 & SMA1>SMA2 & SMA2>SMA5 & SMA5>SMA3,2,0);
					Con2F.Name="Con2F";
					FormulaData P2=Con2A+Con2B+Con2C+Con2D+Con2E+Con2F;
					P2.Name="P2";

					FormulaData Con1A=IF(SMA3>SMA2 & SMA2>SMA5 & SMA5>SMA1 & SMA1>SMA4,1,0);
					Con1A.Name="Con1A";
					FormulaData Con1B=IF(SMA1>SMA5 & SMA5>SMA3 & SMA3>SMA4 & SMA4>SMA2,1,0);
					Con1B.Name="Con1B";
					FormulaData Con1C=IF(SMA2>SMA5 & SMA5>SMA1 & SMA1>SMA4 & SMA4>SMA3,1,0);
					Con1C.Name="Con1C";
					FormulaData Con1D=IF(SMA3>SMA1 & SMA1>SMA5 & SMA5>SMA4 & SMA4>SMA2,1,0);
					Con1D.Name="Con1D";
					FormulaData Con1E=IF(SMA1>SMA5 & SMA5>SMA4 & SMA4>SMA2 & SMA2>SMA3,1,0);
					Con1E.Name="Con1E";
					FormulaData Con1F=IF(SMA1>SMA4 & SMA4>SMA5 & SMA5>SMA3 & SMA3>SMA2,1,0);
					Con1F.Name="Con1F";
					FormulaData Con1G=IF(SMA3>SMA4 & SMA4>SMA2 & SMA2>SMA1 & SMA1>SMA5,1,0);
					Con1G.Name="Con1G";
					FormulaData Con1H=IF(SMA4>SMA2 & SMA2>SMA1 & SMA1>SMA5 & SMA5>SMA3,1,0);
					Con1H.Name="Con1H";
					FormulaData Con1I=IF(SMA4>SMA2 & SMA2>SMA3 & SMA3>SMA1 & SMA1>SMA5,1,0);
					Con1I.Name="Con1I";
					FormulaData Con1J=IF(SMA4>SMA3 & SMA3>SMA1 & SMA1>SMA2 & SMA2>SMA5,1,0);
					Con1J.Name="Con1J";
					FormulaData P1=Con1A+Con1B+Con1C+Con1D+Con1E+Con1F+Con1G+Con1H+Con1I+Con1J;
					P1.Name="P1";

					// The negative scores mirror the positive ones. M10 is the ten-point order
					// reversed, and each M9 and M8 ordering, read from bottom to top, is one of
					// the P9 or P8 orderings.
					FormulaData ConM1A=IF(SMA5>SMA1 & SMA1>SMA3 & SMA3>SMA2 & SMA2>SMA4,-1,0);
					ConM1A.Name="ConM1A";
					FormulaData ConM1B=IF(SMA5>SMA2 & SMA2>SMA1 & SMA1>SMA3 & SMA3>SMA4,-1,0);
					ConM1B.Name="ConM1B";
					FormulaData ConM1C=IF(SMA3>SMA5 & SMA5>SMA1 & SMA1>SMA2 & SMA2>SMA4,-1,0);
					ConM1C.Name="ConM1C";
					FormulaData ConM1D=IF(SMA5>SMA1 & SMA1>SMA2 & SMA2>SMA4 & SMA4>SMA3,-1,0);
					ConM1D.Name="ConM1D";
					FormulaData ConM1E=IF(SMA2>SMA3 & SMA3>SMA5 & SMA5>SMA4 & SMA4>SMA1,-1,0);
					ConM1E.Name="ConM1E";
					FormulaData ConM1F=IF(SMA3>SMA2 & SMA2>SMA4 & SMA4>SMA5 & SMA5>SMA1,-1,0);
					ConM1F.Name="ConM1F";
					FormulaData ConM1G=IF(SMA2>SMA4 & SMA4>SMA5 & SMA5>SMA1 & SMA1>SMA3,-1,0);
					ConM1G.Name="ConM1G";
					FormulaData ConM1H=IF(SMA2>SMA4 & SMA4>SMA3 & SMA3>SMA5 & SMA5>SMA1,-1,0);
					ConM1H.Name="ConM1H";
					FormulaData ConM1I=IF(SMA3>SMA4 & SMA4>SMA1 & SMA1>SMA5 & SMA5>SMA2,-1,0);
					ConM1I.Name="ConM1I";
					FormulaData ConM1J=IF(SMA4>SMA1 & SMA1>SMA5 & SMA5>SMA2 & SMA2>SMA3,-1,0);
					ConM1J.Name="ConM1J";
					FormulaData ConM1=ConM1A+ConM1B+ConM1C+ConM1D+ConM1E+ConM1F+ConM1G+ConM1H+ConM1I+ConM1J;
					ConM1.Name="M1";

					FormulaData ConM2A=IF(SMA5>SMA2 & SMA2>SMA1 & SMA1>SMA4 & SMA4>SMA3,-2,0);
					ConM2A.Name="ConM2A";
					FormulaData ConM2B=IF(SMA3>SMA5 & SMA5>SMA2 & SMA2>SMA1 & SMA1>SMA4,-2,0);
					ConM2B.Name="ConM2B";
					FormulaData ConM2C=IF(SMA3>SMA2 & SMA2>SMA5 & SMA5>SMA4 & SMA4>SMA1,-2,0);
					ConM2C.Name="ConM2C";
					FormulaData ConM2D=IF(SMA2>SMA5 & SMA5>SMA4 & SMA4>SMA1 & SMA1>SMA3,-2,0);
					ConM2D.Name="ConM2D";
					FormulaData ConM2E=IF(SMA4>SMA1 & SMA1>SMA5 & SMA5>SMA3 & SMA3>SMA2,-2,0);
					ConM2E.Name="ConM2E";
					FormulaData ConM2F=IF(SMA4>SMA3 & SMA3>SMA1 & SMA1>SMA5 & SMA5>SMA2,-2,0);
					ConM2F.Name="ConM2F";
					FormulaData ConM2=ConM2A+ConM2B+ConM2C+ConM2D+ConM2E+ConM2F;
					ConM2.Name="M2";

					FormulaData ConM3A=IF(SMA5>SMA2 & SMA2>SMA3 & SMA3>SMA1 & SMA1>SMA4,-3,0);
					ConM3A.Name="ConM3A";
					FormulaData ConM3B=IF(SMA5>SMA3 & SMA3>SMA1 & SMA1>SMA2 & SMA2>SMA4,-3,0);
					ConM3B.Name="ConM3B";
					FormulaData ConM3C=IF(SMA5>SMA1 & SMA1>SMA3 & SMA3>SMA4 & SMA4>SMA2,-3,0);
					ConM3C.Name="ConM3C";
					FormulaData ConM3D=IF(SMA2>SMA5 & SMA5>SMA3 & SMA3>SMA4 & SMA4>SMA1,-3,0);
					ConM3D.Name="ConM3D";
					FormulaData ConM3E=IF(SMA3>SMA5 & SMA5>SMA1 & SMA1>SMA4 & SMA4>SMA2,-3,0);
					ConM3E.Name="ConM3E";
					FormulaData ConM3F=IF(SMA5>SMA1 & SMA1>SMA4 & SMA4>SMA2 & SMA2>SMA3,-3,0);
					ConM3F.Name="ConM3F";
					FormulaData ConM3G=IF(SMA2>SMA4 & SMA4>SMA5 & SMA5>SMA3 & SMA3>SMA1,-3,0);
					ConM3G.Name="ConM3G";
					FormulaData ConM3H=IF(SMA3>SMA4 & SMA4>SMA2 & SMA2>SMA5 & SMA5>SMA1,-3,0);
					ConM3H.Name="ConM3H";
					FormulaData ConM3I=IF(SMA4>SMA2 & SMA2>SMA5 & SMA5>SMA1 & SMA1>SMA3,-3,0);
					ConM3I.Name="ConM3I";
					FormulaData ConM3J=IF(SMA4>SMA2 & SMA2>SMA3 & SMA3>SMA5 & SMA5>SMA1,-3,0);
					ConM3J.Name="ConM3J";
					FormulaData ConM3=ConM3A+ConM3B+ConM3C+ConM3D+ConM3E+ConM3F+ConM3G+ConM3H+ConM3I+ConM3J;
					ConM3.Name="M3";

					FormulaData ConM4A=IF(SMA5>SMA3 & SMA3>SMA2 & SMA2>SMA1 & SMA1>SMA4,-4,0);
					ConM4A.Name="ConM4A";
					FormulaData ConM4B=IF(SMA5>SMA1 & SMA1>SMA4 & SMA4>SMA3 & SMA3>SMA2,-4,0);
					ConM4B.Name="ConM4B";
					FormulaData ConM4C=IF(SMA2>SMA5 & SMA5>SMA4 & SMA4>SMA3 & SMA3>SMA1,-4,0);
					ConM4C.Name="ConM4C";
					FormulaData ConM4D=IF(SMA4>SMA3 & SMA3>SMA2 & SMA2>SMA5 & SMA5>SMA1,-4,0);
					ConM4D.Name="ConM4D";
					FormulaData ConM4=ConM4A+ConM4B+ConM4C+ConM4D;
					ConM4.Name="M4";

					FormulaData ConM5A=IF(SMA5>SMA3 & SMA3>SMA1 & SMA1>SMA4 & SMA4>SMA2,-5,0);
					ConM5A.Name="ConM5A";
					FormulaData ConM5B=IF(SMA3>SMA5 & SMA5>SMA2 & SMA2>SMA4 & SMA4>SMA1,-5,0);
					ConM5B.Name="ConM5B";
					FormulaData ConM5C=IF(SMA5>SMA2 & SMA2>SMA4 & SMA4>SMA1 & SMA1>SMA3,-5,0);
					ConM5C.Name="ConM5C";
					FormulaData ConM5D=IF(SMA3>SMA4 & SMA4>SMA5 & SMA5>SMA1 & SMA1>SMA2,-5,0);
					ConM5D.Name="ConM5D";
					FormulaData ConM5E=IF(SMA4>SMA5 & SMA5>SMA1 & SMA1>SMA2 & SMA2>SMA3,-5,0);
					ConM5E.Name="ConM5E";
					FormulaData ConM5F=IF(SMA4>SMA2 & SMA2>SMA5 & SMA5>SMA3 & SMA3>SMA1,-5,0);
					ConM5F.Name="ConM5F";
					FormulaData ConM5=ConM5A+ConM5B+ConM5C+ConM5D+ConM5E+ConM5F;
					ConM5.Name="M5";

					FormulaData ConM6A=IF(SMA5>SMA2 & SMA2>SMA3 & SMA3>SMA4 & SMA4>SMA1,-6,0);
					ConM6A.Name="ConM6A";
					FormulaData ConM6B=IF(SMA3>SMA5 & SMA5>SMA4 & SMA4>SMA1 & SMA1>SMA2,-6,0);
					ConM6B.Name="ConM6B";
					FormulaData ConM6C=IF(SMA3>SMA4 & SMA4>SMA5 & SMA5>SMA2 & SMA2>SMA1,-6,0);
					ConM6C.Name="ConM6C";
					FormulaData ConM6D=IF(SMA5>SMA4 & SMA4>SMA1 & SMA1>SMA2 & SMA2>SMA3,-6,0);
					ConM6D.Name="ConM6D";
					FormulaData ConM6E=IF(SMA4>SMA5 & SMA5>SMA1 & SMA1>SMA3 & SMA3>SMA2,-6,0);
					ConM6E.Name="ConM6E";
					FormulaData ConM6F=IF(SMA4>SMA3 & SMA3>SMA5 & SMA5>SMA1 & SMA1>SMA2,-6,0);
					ConM6F.Name="ConM6F";
					FormulaData ConM6G=IF(SMA4>SMA5 & SMA5>SMA2 & SMA2>SMA1 & SMA1>SMA3,-6,0);
					ConM6G.Name="ConM6G";
					FormulaData ConM6=ConM6A+ConM6B+ConM6C+ConM6D+ConM6E+ConM6F+ConM6G;
					ConM6.Name="M6";

					FormulaData ConM7A=IF(SMA5>SMA3 & SMA3>SMA2 & SMA2>SMA4 & SMA4>SMA1,-7,0);
					ConM7A.Name="ConM7A";
					FormulaData ConM7B=IF(SMA5>SMA2 & SMA2>SMA4 & SMA4>SMA3 & SMA3>SMA1,-7,0);
					ConM7B.Name="ConM7B";
					FormulaData ConM7C=IF(SMA3>SMA5 & SMA5>SMA4 & SMA4>SMA2 & SMA2>SMA1,-7,0);
					ConM7C.Name="ConM7C";
					FormulaData ConM7D=IF(SMA5>SMA4 & SMA4>SMA1 & SMA1>SMA3 & SMA3>SMA2,-7,0);
					ConM7D.Name="ConM7D";
					FormulaData ConM7E=IF(SMA5>SMA4 & SMA4>SMA2 & SMA2>SMA1 & SMA1>SMA3,-7,0);
					ConM7E.Name="ConM7E";
					FormulaData ConM7F=IF(SMA4>SMA3 & SMA3>SMA5 & SMA5>SMA2 & SMA2>SMA1,-7,0);
					ConM7F.Name="ConM7F";
					FormulaData ConM7=ConM7A+ConM7B+ConM7C+ConM7D+ConM7E+ConM7F;
					ConM7.Name="M7";

					FormulaData ConM8A=IF(SMA5>SMA3 & SMA3>SMA4 & SMA4>SMA1 & SMA1>SMA2,-8,0);
					ConM8A.Name="ConM8A";
					FormulaData ConM8B=IF(SMA4>SMA5 & SMA5>SMA2 & SMA2>SMA3 & SMA3>SMA1,-8,0);
					ConM8B.Name="ConM8B";
					FormulaData ConM8C=IF(SMA4>SMA5 & SMA5>SMA3 & SMA3>SMA1 & SMA1>SMA2,-8,0);
					ConM8C.Name="ConM8C";
					FormulaData ConM8=ConM8A+ConM8B+ConM8C;
					ConM8.Name="M8";

					FormulaData ConM9A=IF(SMA5>SMA3 & SMA3>SMA4 & SMA4>SMA2 & SMA2>SMA1,-9,0);
					ConM9A.Name="ConM9A";
					FormulaData ConM9B=IF(SMA5>SMA4 & SMA4>SMA2 & SMA2>SMA3 & SMA3>SMA1,-9,0);
					ConM9B.Name="ConM9B";
					FormulaData ConM9C=IF(SMA5>SMA4 & SMA4>SMA3 & SMA3>SMA1 & SMA1>SMA2,-9,0);
					ConM9C.Name="ConM9C";
					FormulaData ConM9D=IF(SMA4>SMA5 & SMA5>SMA3 & SMA3>SMA2 & SMA2>SMA1,-9,0);
					ConM9D.Name="ConM9D";
					FormulaData ConM9=ConM9A+ConM9B+ConM9C+ConM9D;
					ConM9.Name="M9";

					FormulaData ConM10=
					IF(SMA5>SMA4 & SMA4>SMA3 & SMA3>SMA2 & SMA2>SMA1,-10,0);
					ConM10.Name="M10";


					// Across P1 to P10 and M1 to M10 there are 114 terms, so at least six of the
					// 120 strict orderings of the five lines match none and score 0. In the P10
					// example above only that term is met, so Total is 10; with the five values
					// reversed it is -10.
					FormulaData Total=
					ConM10+ConM9+ConM8+ConM7+ConM6+ConM5+ConM4+ConM3+ConM2+ConM1
					+P1+P2+P3+P4+P5+P6+P7+P8+P9+P10;
					Total.Name="Total";
					Total.SetAttrs("Width2,ColorBlack");               // Color( Black );
					// RT is the ordering score one bar back.
					FormulaData RT=REF(Total,1);
					RT.Name="RT";
					RT.SetAttrs("width2,ColorBlue");               // Color( Blue );

					// AVTR averages the two-bar range over 20 bars. That range is the higher of
					// this and the previous high minus the lower of the two lows, so highs of 12
					// and 11 with lows of 10 and 9 give 3. SD is the standard deviation of the
					// same range over the same 20 bars.
					FormulaData AVTR=MA(HHV(H,2)-LLV(L,2),20);
					AVTR.Name="AVTR";
					FormulaData SD=STD(HHV(H,2)-LLV(L,2),20);
					SD.Name="SD";
					// On each bar, H-AVTR-3*SD is at most H-AVTR-2*SD, and so on up to
					// H-AVTR+3*SD, because a standard deviation is never negative. A 20-bar
					// highest value keeps that order, so BLV7 is at most BLV6, and so on up to
					// BLV1, while the BrV series built on L+AVTR run the other way. If one bar
					// with H 50, AVTR 2 and SD 0.5 holds the 20-bar highest value of each
					// expression, BLV7 is 46.5, BLV4 is 48 and BLV1 is 49.5.
					FormulaData BLV7=HHV(H-AVTR-3*SD,20);
					BLV7.Name="BLV7";
					FormulaData BrV7=LLV(L+AVTR+3*SD,20);
					BrV7.Name="BrV7";
					FormulaData BLV6=HHV(H-AVTR-2*SD,20);
					BLV6.Name="BLV6";
					FormulaData BrV6=LLV(L+AVTR+2*SD,20);
					BrV6.Name="BrV6";
					FormulaData BLV5=HHV(H-AVTR-1*SD,20);
					BLV5.Name="BLV5";
					FormulaData BrV5=LLV(L+AVTR+1*SD,20);
					BrV5.Name="BrV5";
					FormulaData BLV4=HHV(H-AVTR,20);
					BLV4.Name="BLV4";
					FormulaData BrV4=LLV(L+AVTR,20);
					BrV4.Name="BrV4";
					FormulaData BLV3=HHV(H-AVTR+SD,20);
					BLV3.Name="BLV3";
					FormulaData BrV3=LLV(L+AVTR-SD,20);
					BrV3.Name="BrV3";
					FormulaData BLV2=HHV(H-AVTR+2*SD,20);
					BLV2.Name="BLV2";
					FormulaData BrV2=LLV(L+AVTR-2*SD,20);
					BrV2.Name="BrV2";
					FormulaData BLV1=HHV(H-AVTR+3*SD,20);
					BLV1.Name="BLV1";
					FormulaData BrV1=LLV(L+AVTR-3*SD,20);
					BrV1.Name="BrV1";
					// The Val lines read Total while it still holds the ordering score, before
					// Total is reassigned further down. A score of 0 counts with the positive side
					// and takes the BLV levels. A negative score switches all seven lines to BrV,
					// which turns the stack over so that Val7 is on top instead of Val1.
					FormulaData Val7=IF(Total>= 0 ,BLV7,BrV7);
					Val7.Name="Val7";
					  Val7.SetAttrs("ColorBlack");                      // Color( Black );
					FormulaData Val6=IF(Total>= 0 ,BLV6,BrV6);
					Val6.Name="Val6";
					  Val6.SetAttrs("ColorBlue");                       // Color( Blue );
					FormulaData Val5=IF(Total>= 0 ,BLV5,BrV5);
					Val5.Name="Val5";
					  Val5.SetAttrs("ColorCyan");                       // Color( Cyan );
					FormulaData Val4=IF(Total>= 0 ,BLV4,BrV4);
					Val4.Name="Val4";
					  Val4.SetAttrs("ColorRed");                        // Color( Red  );
					FormulaData Val3=IF(Total>= 0 ,BLV3,BrV3);
					Val3.Name="Val3";
					  Val3.SetAttrs("ColorGreen");                      // Color( Green  );
					FormulaData Val2=IF(Total>= 0 ,BLV2,BrV2);
					Val2.Name="Val2";
					  Val2.SetAttrs("ColorLime");                       // Color( Lime );
					FormulaData Val1=IF(Total>= 0 ,BLV1,BrV1);
					Val1.Name="Val1";
					  Val1.SetAttrs("ColorGold");                       // Color( Gold );

				// Each fill spans two neighbouring Val lines with the constant condition 1, so no
				// bar is excluded by the condition. The six fills run from Val1-Val2 (A8) down to
				// Val6-Val7 (A3).
				FormulaData A8=FILLRGN(1,Val1,Val2);
				  A8.SetAttrs("Brush#45FFD700");                    // Gold
				FormulaData A7=FILLRGN(1,Val2,Val3);
				  A7.SetAttrs("Brush#55ADFF2F");                    // green yellow
				FormulaData A6=FILLRGN(1,Val3,Val4);
				  A6.SetAttrs("Brush#35008000");                    // green
				FormulaData A5=FILLRGN(1,Val4,Val5);
				  A5.SetAttrs("Brush#30FF0000");                    // red
				FormulaData A4=FILLRGN(1,Val5,Val6);
				  A4.SetAttrs("Brush#2000FFFF");                    // cyan
				FormulaData A3=FILLRGN(1,Val6,Val7);
				  A3.SetAttrs("Brush#30D3D3D3");                    // light grey

				  SETTEXTVISIBLE(Val7,false);
				  SETTEXTVISIBLE(Val6,false);
				  SETTEXTVISIBLE(Val5,false);
				  SETTEXTVISIBLE(Val4,false);
				  SETTEXTVISIBLE(Val3,false);
				  SETTEXTVISIBLE(Val2,false);
				  SETTEXTVISIBLE(Val1,false);
				// DD is the previous bar's 3-bar pivot average and DD1 is the bar before that. The
				// pair forms the envelope PLmn to PLmx used by DALDARA 22.
				FormulaData DD=REF(MA((H+L+C)/3,3),1);
					DD.Name="DD";
                    DD.SetAttrs("Width2,ColorDarkGreen");              // Color( DarkGreen);
				// DD1 is DD shifted one more bar back, so on each bar it equals the previous bar's
				// DD.
				FormulaData DD1=REF(DD,1);
					DD1.Name="DD1";
                    DD1.SetAttrs("Width2,ColorDarkGreen");                  // Color(darkgreen );

				// WD is the 15-bar version of DD, also lagged one bar, and is drawn as its own
				// line.
				FormulaData WD=REF(MA((H+L+C)/3,15),1);
					WD.Name="WD";
                    WD.SetAttrs("Width3,ColorRed");                     // Color(Red  );

				// For DD 10 and DD1 12, PLmx is 12 and PLmn is 10, and that band is what DALDARA
				// 22 tests the close against.
				FormulaData PLmx=MAX(DD,DD1);
					PLmx.Name="PLmx";
				FormulaData PLmn=MIN(DD,DD1);
					PLmn.Name="PLmn";

				SETTEXTVISIBLE(DD,false);
				SETTEXTVISIBLE(DD1,false);
				SETTEXTVISIBLE(WD,false);

				// The two fills colour the gap between DD and DD1, lime when DD is higher and
				// green when it is lower. When the two are equal, neither condition holds and the
				// gap gets no fill.
				FormulaData A2=FILLRGN(DD>DD1,DD,DD1);
				  A2.SetAttrs("Brush#5000FF00");                    // LimeBrush
				FormulaData A1=FILLRGN(DD<DD1,DD,DD1);
				  A1.SetAttrs("Brush#80008000");                    // Green

				// Twenty pairs of lengths step by 5 from (2,5) up to (95,100). The Nth pair feeds
				// flag AN, which is read by DALDARA N+1.
				FormulaData RWIH1=RWI_H(2,5);
					RWIH1.Name="RWIH1";
					RWIH1.SetAttrs("colorblue");
				FormulaData RWIL1=RWI_L(2,5);
					RWIL1.Name="RWIL1";
					RWIL1.SetAttrs("colorred");
				FormulaData RWIH2=RWI_H(5,10);
					RWIH2.Name="RWIH2";
					RWIH2.SetAttrs("colorblue");
				FormulaData RWIL2=RWI_L(5,10);
					RWIL2.Name="RWIL2";
					RWIL2.SetAttrs("colorred");
				FormulaData RWIH3=RWI_H(10,15);
					RWIH3.Name="RWIH3";
					RWIH3.SetAttrs("colorblue");
				FormulaData RWIL3=RWI_L(10,15);
					RWIL3.Name="RWIL3";
					RWIL3.SetAttrs("colorred");
				FormulaData RWIH4=RWI_H(15,20);
					RWIH4.Name="RWIH4";
					RWIH4.SetAttrs("colorblue");
				FormulaData RWIL4=RWI_L(15,20);
					RWIL4.Name="RWIL4";
					RWIL4.SetAttrs("colorred");
				FormulaData RWIH5=RWI_H(20,25);
					RWIH5.Name="RWIH5";
					RWIH5.SetAttrs("colorblue");
				FormulaData RWIL5=RWI_L(20,25);
					RWIL5.Name="RWIL5";
					RWIL5.SetAttrs("colorred");
				FormulaData RWIH6=RWI_H(25,30);
					RWIH6.Name="RWIH6";
					RWIH6.SetAttrs("colorblue");
				FormulaData RWIL6=RWI_L(25,30);
					RWIL6.Name="RWIL6";
					RWIL6.SetAttrs("colorred");
				FormulaData RWIH7=RWI_H(30,35);
					RWIH7.Name="RWIH7";
					RWIH7.SetAttrs("colorblue");
				FormulaData RWIL7=RWI_L(30,35);
					RWIL7.Name="RWIL7";
					RWIL7.SetAttrs("colorred");
				FormulaData RWIH8=RWI_H(35,40);
					RWIH8.Name="RWIH8";
					RWIH8.SetAttrs("colorblue");
				FormulaData RWIL8=RWI_L(35,40);
					RWIL8.Name="RWIL8";
					RWIL8.SetAttrs("colorred");
				FormulaData RWIH9=RWI_H(40,45);
					RWIH9.Name="RWIH9";
					RWIH9.SetAttrs("colorblue");
				FormulaData RWIL9=RWI_L(40,45);
					RWIL9.Name="RWIL9";
					RWIL9.SetAttrs("colorred");
				FormulaData RWIH10=RWI_H(45,50);
					RWIH10.Name="RWIH10";
					RWIH10.SetAttrs("colorblue");
				FormulaData RWIL10=RWI_L(45,50);
					RWIL10.Name="RWIL10";
					RWIL10.SetAttrs("colorred");
				FormulaData RWIH11=RWI_H(50,55);
					RWIH11.Name="RWIH11";
					RWIH11.SetAttrs("colorblue");
				FormulaData RWIL11=RWI_L(50,55);
					RWIL11.Name="RWIL11";
					RWIL11.SetAttrs("colorred");
				FormulaData RWIH12=RWI_H(55,60);
					RWIH12.Name="RWIH12";
					RWIH12.SetAttrs("colorblue");
				FormulaData RWIL12=RWI_L(55,60);
					RWIL12.Name="RWIL12";
					RWIL12.SetAttrs("colorred");
				FormulaData RWIH13=RWI_H(60,65);
					RWIH13.Name="RWIH13";
					RWIH13.SetAttrs("colorblue");
				FormulaData RWIL13=RWI_L(60,65);
					RWIL13.Name="RWIL13";
					RWIL13.SetAttrs("colorred");
				FormulaData RWIH14=RWI_H(65,70);
					RWIH14.Name="RWIH14";
					RWIH14.SetAttrs("colorblue");
				FormulaData RWIL14=RWI_L(65,70);
					RWIL14.Name="RWIL14";
					RWIL14.SetAttrs("colorred");
				FormulaData RWIH15=RWI_H(70,75);
					RWIH15.Name="RWIH15";
					RWIH15.SetAttrs("colorblue");
				FormulaData RWIL15=RWI_L(70,75);
					RWIL15.Name="RWIL15";
					RWIL15.SetAttrs("colorred");
				FormulaData RWIH16=RWI_H(75,80);
					RWIH16.Name="RWIH16";
					RWIH16.SetAttrs("colorblue");
				FormulaData RWIL16=RWI_L(75,80);
					RWIL16.Name="RWIL16";
					RWIL16.SetAttrs("colorred");
				FormulaData RWIH17=RWI_H(80,85);
					RWIH17.Name="RWIH17";
					RWIH17.SetAttrs("colorblue");
				FormulaData RWIL17=RWI_L(80,85);
					RWIL17.Name="RWIL17";
					RWIL17.SetAttrs("colorred");
				FormulaData RWIH18=RWI_H(85,90);
					RWIH18.Name="RWIH18";
					RWIH18.SetAttrs("colorblue");
				FormulaData RWIL18=RWI_L(85,90);
					RWIL18.Name="RWIL18";
					RWIL18.SetAttrs("colorred");
				FormulaData RWIH19=RWI_H(90,95);
					RWIH19.Name="RWIH19";
					RWIH19.SetAttrs("colorblue");
				FormulaData RWIL19=RWI_L(90,95);
					RWIL19.Name="RWIL19";
					RWIL19.SetAttrs("colorred");
				FormulaData RWIH20=RWI_H(95,100);
					RWIH20.Name="RWIH20";
					RWIH20.SetAttrs("colorblue");
				FormulaData RWIL20=RWI_L(95,100);
					RWIL20.Name="RWIL20";
					RWIL20.SetAttrs("colorred");
				// Each flag is 1 when the high side is at least the low side. A tie counts as 1,
				// which puts that bar in the blue group for the matching DALDARA.
				FormulaData A11=IF(RWIH1>=RWIL1,1,0);
					// The C# names double the index (A11 for flag 1, A2020 for flag 20) while each
					// display name keeps the single index. The variables A1 to A8 elsewhere are
					// the fill areas, not these flags.
					A11.Name="A1";
				FormulaData A22=IF(RWIH2>=RWIL2,1,0);
					A22.Name="A2";
				FormulaData A33=IF(RWIH3>=RWIL3,1,0);
					A33.Name="A3";
				FormulaData A44=IF(RWIH4>=RWIL4,1,0);
					A44.Name="A4";
				FormulaData A55=IF(RWIH5>=RWIL5,1,0);
					A55.Name="A5";
				FormulaData A66=IF(RWIH6>=RWIL6,1,0);
					A66.Name="A6";
				FormulaData A77=IF(RWIH7>=RWIL7,1,0);
					A77.Name="A7";
				FormulaData A88=IF(RWIH8>=RWIL8,1,0);
					A88.Name="A8";
				FormulaData A99=IF(RWIH9>=RWIL9,1,0);
					A99.Name="A9";
				FormulaData A1010=IF(RWIH10>=RWIL10,1,0);
					A1010.Name="A10";
				FormulaData A1111=IF(RWIH11>=RWIL11,1,0);
					A1111.Name="A11";
				FormulaData A1212=IF(RWIH12>=RWIL12,1,0);
					A1212.Name="A12";
				FormulaData A1313=IF(RWIH13>=RWIL13,1,0);
					A1313.Name="A13";
				FormulaData A1414=IF(RWIH14>=RWIL14,1,0);
					A1414.Name="A14";
				FormulaData A1515=IF(RWIH15>=RWIL15,1,0);
					A1515.Name="A15";
				FormulaData A1616=IF(RWIH16>=RWIL16,1,0);
					A1616.Name="A16";
				FormulaData A1717=IF(RWIH17>=RWIL17,1,0);
					A1717.Name="A17";
				FormulaData A1818=IF(RWIH18>=RWIL18,1,0);
					A1818.Name="A18";
				FormulaData A1919=IF(RWIH19>=RWIL19,1,0);
					A1919.Name="A19";
				FormulaData A2020=IF(RWIH20>=RWIL20,1,0);
					A2020.Name="A20";

				// Total is reassigned here to the count of range flags that are set, from 0 to 20,
				// so thirteen pairs with the high side at least the low side give 13. Val7 to Val1
				// and RT were built from the earlier score and keep it. From here on, Total and
				// REF(Total,1) mean the count.
				Total=A11+A22+A33+A44+A55+A66+A77+A88+A99+A1010+A1111+A1212+A1313+A1414+A1515+A1616+A1717+A1818+A1919+A2020;
					Total.Name="Total";
					Total.SetAttrs("Width3,ColorBlack");               // Color( Black );
				// TotalA is the five-bar average of that count.
				FormulaData TotalA=MA(Total,5);
					TotalA.Name="TotalA";
					TotalA.SetAttrs("Width3,ColorRed");                // Color( Red );
				// Closeup and CloseDn split bars by the close against the prior close. An
				// unchanged close counts as up, so where a prior close exists exactly one of the
				// two holds.
				FormulaData Closeup=CLOSE>=REF(CLOSE,1);
					Closeup.Name="Closeup";
				FormulaData CloseDn=CLOSE<REF(CLOSE,1);
					CloseDn.Name="CloseDn";
				// DALDARA picks one painting rule: 1 compares the count of ranges with the prior bar,
				// 2 to 21 test one range flag each (DALDARA 2 reads A11, DALDARA 21 reads A2020), 22 uses
				// the pivot lines and 23 uses Tenkan and Kijun. Only one DALDARA branch can hold, so
				// the order of the nested IFs does not change the result. Any DALDARA outside 1 to 23
				// leaves all sixteen bar series NaN, so no bars are painted.
				FormulaData AA1=IF(
					DALDARA==1 & Total < REF(Total,1) & Closeup, STOCK,
					IF(
					DALDARA==2 & A11==0 & Closeup, STOCK,
					IF(
					DALDARA==3 & A22==0 & Closeup, STOCK,
					IF(
					DALDARA==4 & A33==0 & Closeup, STOCK,
					IF(
					DALDARA==5 & A44==0 & Closeup, STOCK,
					IF(
					DALDARA==6 & A55==0 & Closeup, STOCK,
					IF(
					DALDARA==7 & A66==0 & Closeup, STOCK,
					IF(
					DALDARA==8 & A77==0 & Closeup, STOCK,
					IF(
					DALDARA==9 & A88==0 & Closeup, STOCK,
					IF(
					DALDARA==10 & A99==0 & Closeup, STOCK,
					IF(
					DALDARA==11 & A1010==0 & Closeup, STOCK,
					IF(
					DALDARA==12 & A1111==0 & Closeup, STOCK,
					IF(
					DALDARA==13 & A1212==0 & Closeup, STOCK,
					IF(
					DALDARA==14 & A1313==0 & Closeup, STOCK,
					IF(
					DALDARA==15 & A1414==0 & Closeup, STOCK,
					IF(
					DALDARA==16 & A1515==0 & Closeup, STOCK,
					IF(
					DALDARA==17 & A1616==0 & Closeup, STOCK,
					IF(
					DALDARA==18 & A1717==0 & Closeup, STOCK,
					IF(
					DALDARA==19 & A1818==0 & Closeup, STOCK,
					IF(
					DALDARA==20 & A1919==0 & Closeup, STOCK,
					IF(
					DALDARA==21 & A2020==0 & Closeup, STOCK,
					double.NaN
				)))))))))))))))))))));
				  // AA1 takes the bar's STOCK value only where the chosen rule falls in the red
				  // group and the close is up. For DALDARA 1 that means a count below the one on
				  // the bar before; for DALDARA 2 to 21 it means a flag of 0. With DALDARA 5, a
				  // bar where flag A44 (lengths 15 and 20) is 0 and the close rose from 100 to 101
				  // lands here.
				  AA1.Name="AA1";
				  // Up-close red bars get a white brush with a dark red colour, while their
				  // down-close partner AA2 uses dark red for both.
				  AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
				// AA2 holds the red-group bars that closed below the prior close. For DALDARA 2 to
				// 21 the flags take only 0 or 1, so together with AA1, AA3 and AA4 these four
				// series give each bar that has a prior close to exactly one of them.
				FormulaData AA2=IF(
					DALDARA==1 & Total < REF(Total,1) & CloseDn, STOCK,
					IF(
					DALDARA==2 & A11==0 & CloseDn, STOCK,
					IF(
					DALDARA==3 & A22==0 & CloseDn, STOCK,
					IF(
					DALDARA==4 & A33==0 & CloseDn, STOCK,
					IF(
					DALDARA==5 & A44==0 & CloseDn, STOCK,
					IF(
					DALDARA==6 & A55==0 & CloseDn, STOCK,
					IF(
					DALDARA==7 & A66==0 & CloseDn, STOCK,
					IF(
					DALDARA==8 & A77==0 & CloseDn, STOCK,
					IF(
					DALDARA==9 & A88==0 & CloseDn, STOCK,
					IF(
					DALDARA==10 & A99==0 & CloseDn, STOCK,
					IF(
					DALDARA==11 & A1010==0 & CloseDn, STOCK,
					IF(
					DALDARA==12 & A1111==0 & CloseDn, STOCK,
					IF(
					DALDARA==13 & A1212==0 & CloseDn, STOCK,
					IF(
					DALDARA==14 & A1313==0 & CloseDn, STOCK,
					IF(
					DALDARA==15 & A1414==0 & CloseDn, STOCK,
					IF(
					DALDARA==16 & A1515==0 & CloseDn, STOCK,
					IF(
					DALDARA==17 & A1616==0 & CloseDn, STOCK,
					IF(
					DALDARA==18 & A1717==0 & CloseDn, STOCK,
					IF(
					DALDARA==19 & A1818==0 & CloseDn, STOCK,
					IF(
					DALDARA==20 & A1919==0 & CloseDn, STOCK,
					IF(
					DALDARA==21 & A2020==0 & CloseDn, STOCK,
					double.NaN
				)))))))))))))))))))));
				  AA2.Name="AA2";
				  AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
				// AA3 is the blue group for up closes. It covers DALDARA 1 when the count holds or
				// rises, such as 14 after 12, and DALDARA 2 to 21 when the flag is 1. An unchanged
				// count goes blue, because the red test uses a strict <.
				FormulaData AA3=IF(
					DALDARA==1 & Total  >= REF(Total,1) & Closeup, STOCK,
					IF(
					DALDARA==2 & A11==1 & Closeup, STOCK,
					IF(
					DALDARA==3 & A22==1 & Closeup, STOCK,
					IF(
					DALDARA==4 & A33==1 & Closeup, STOCK,
					IF(
					DALDARA==5 & A44==1 & Closeup, STOCK,
					IF(
					DALDARA==6 & A55==1 & Closeup, STOCK,
					IF(
					DALDARA==7 & A66==1 & Closeup, STOCK,
					IF(
					DALDARA==8 & A77==1 & Closeup, STOCK,
					IF(
					DALDARA==9 & A88==1 & Closeup, STOCK,
					IF(
					DALDARA==10 & A99==1 & Closeup, STOCK,
					IF(
					DALDARA==11 & A1010==1 & Closeup, STOCK,
					IF(
					DALDARA==12 & A1111==1 & Closeup, STOCK,
					IF(
					DALDARA==13 & A1212==1 & Closeup, STOCK,
					IF(
					DALDARA==14 & A1313==1 & Closeup, STOCK,
					IF(
					DALDARA==15 & A1414==1 & Closeup, STOCK,
					IF(
					DALDARA==16 & A1515==1 & Closeup, STOCK,
					IF(
					DALDARA==17 & A1616==1 & Closeup, STOCK,
					IF(
					DALDARA==18 & A1717==1 & Closeup, STOCK,
					IF(
					DALDARA==19 & A1818==1 & Closeup, STOCK,
					IF(
					DALDARA==20 & A1919==1 & Closeup, STOCK,
					IF(
					DALDARA==21 & A2020==1 & Closeup, STOCK,
					double.NaN
				)))))))))))))))))))));
				  AA3.Name="AA3";
				  AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
				// AA4 is the blue group for down closes, drawn with a blue brush and a blue
				// colour.
				FormulaData AA4=IF(
					DALDARA==1 & Total  >= REF(Total,1) & CloseDn, STOCK,
					IF(
					DALDARA==2 & A11==1 & CloseDn, STOCK,
					IF(
					DALDARA==3 & A22==1 & CloseDn, STOCK,
					IF(
					DALDARA==4 & A33==1 & CloseDn, STOCK,
					IF(
					DALDARA==5 & A44==1 & CloseDn, STOCK,
					IF(
					DALDARA==6 & A55==1 & CloseDn, STOCK,
					IF(
					DALDARA==7 & A66==1 & CloseDn, STOCK,
					IF(
					DALDARA==8 & A77==1 & CloseDn, STOCK,
					IF(
					DALDARA==9 & A88==1 & CloseDn, STOCK,
					IF(
					DALDARA==10 & A99==1 & CloseDn, STOCK,
					IF(
					DALDARA==11 & A1010==1 & CloseDn, STOCK,
					IF(
					DALDARA==12 & A1111==1 & CloseDn, STOCK,
					IF(
					DALDARA==13 & A1212==1 & CloseDn, STOCK,
					IF(
					DALDARA==14 & A1313==1 & CloseDn, STOCK,
					IF(
					DALDARA==15 & A1414==1 & CloseDn, STOCK,
					IF(
					DALDARA==16 & A1515==1 & CloseDn, STOCK,
					IF(
					DALDARA==17 & A1616==1 & CloseDn, STOCK,
					IF(
					DALDARA==18 & A1717==1 & CloseDn, STOCK,
					IF(
					DALDARA==19 & A1818==1 & CloseDn, STOCK,
					IF(
					DALDARA==20 & A1919==1 & CloseDn, STOCK,
					IF(
					DALDARA==21 & A2020==1 & CloseDn, STOCK,
					double.NaN
				)))))))))))))))))))));
				  AA4.Name="AA4";
				  AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
				// With DALDARA 22 the close is compared against the two-bar pivot envelope. A close
				// exactly on PLmn, below PLmx, is gold. A close equal to PLmx paints blue.
				FormulaData AA5= IF(DALDARA==22 & CLOSE <PLmn & Closeup, STOCK, double.NaN);
				  AA5.Name="AA5";
				  AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
				FormulaData AA6= IF(DALDARA==22 & CLOSE <PLmn & CloseDn, STOCK, double.NaN);
				  AA6.Name="AA6";
				  AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
				FormulaData AA7= IF(DALDARA==22 & CLOSE >=PLmx & Closeup, STOCK, double.NaN);
				  AA7.Name="AA7";
				  AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
				FormulaData AA8= IF(DALDARA==22 & CLOSE >= PLmx & CloseDn, STOCK, double.NaN);
				  AA8.Name="AA8";
				  AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
				// With PLmn 10 and PLmx 12, closes of 9.5, 11 and 12 land in the red, gold and
				// blue pairs. Within each pair, Closeup picks the white-brush series and CloseDn
				// picks the filled one. When DD equals DD1 the gold zone is empty, so only red and
				// blue can occur.
				FormulaData AA9= IF(DALDARA==22 & CLOSE >=PLmn &  CLOSE <PLmx & Closeup, STOCK, double.NaN);
				  AA9.Name="AA9";
				  AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
				FormulaData AA10= IF(DALDARA==22 & CLOSE >=PLmn &  CLOSE <PLmx & CloseDn, STOCK, double.NaN);
				  AA10.Name="AA10";
				  AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
				// With DALDARA 23 the same three zones use the lower and upper of Tenkan and Kijun. A
				// close exactly on MnTK, below MxTK, is gold.
				FormulaData AA11= IF(DALDARA==23 & CLOSE <MnTK & Closeup, STOCK, double.NaN);
				  AA11.Name="AA11";
				  AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
				FormulaData AA12= IF(DALDARA==23 & CLOSE <MnTK & CloseDn, STOCK, double.NaN);
				  AA12.Name="AA12";
				  AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
				FormulaData AA13= IF(DALDARA==23 & CLOSE >= MxTK & Closeup, STOCK, double.NaN);
				  AA13.Name="AA13";
				  AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
				FormulaData AA14= IF(DALDARA==23 & CLOSE >= MxTK & CloseDn, STOCK, double.NaN);
				  AA14.Name="AA14";
				  AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
				// Tenkan 50 and Kijun 48 give MnTK 48 and MxTK 50, so a close of 49 is gold, 47 is
				// red and 50 is blue. When Tenkan equals Kijun there is no gold zone.
				FormulaData AA15= IF(DALDARA==23 & CLOSE >=MnTK &  CLOSE <MxTK & Closeup, STOCK, double.NaN);
				  AA15.Name="AA15";
				  AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
				FormulaData AA16= IF(DALDARA==23 & CLOSE >=MnTK &  CLOSE <MxTK & CloseDn, STOCK, double.NaN);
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

				// The package holds 39 series in this order: the five bands, the seven Val lines,
				// the six level fills, DD, DD1 and WD, the two pivot fills, and the sixteen bar
				// series. Tenkan, Kijun, the ordering score and the flag count feed these series
				// but are not themselves in the package.
				return new FormulaPackage (new FormulaData[]{
					MID,
					HL,
					LL,
					HL2,
					LL2,
					Val7,
					Val6,
					Val5,
					Val4,
					Val3,
					Val2,
					Val1, 
					A8,
					A7,
					A6,
					A5,
					A4,
					A3,
					DD,
					DD1,
					WD,
					A2,
					A1,
					AA1,
					AA2,
					AA3,
					AA4,
					AA5,
					AA6,
					AA7,
					AA8,
					AA9,
					AA10,
					AA11,
					AA12,
					AA13,
					AA14,
					AA15,
					AA16
					
					},"");
			
		}

		/// <summary>
		/// LongName returns the fixed text "Clouds", and Description returns an empty string.
		/// </summary>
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
