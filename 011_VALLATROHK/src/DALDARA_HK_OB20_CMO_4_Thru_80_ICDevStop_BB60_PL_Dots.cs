/*
 * Builds a chart formula from price bars, with two pairs of deviation bands around a lagged
 * typical-price average, seven stepped levels with shaded fills between them, a pair of short
 * lagged averages with a fill, and coloured bar markers. The constructor registers the parameters
 * by name, and Run reads them through the public fields. Run first ranks the close, Tenkan, Kijun,
 * SenkouA and SenkouB into a score from -10 to 10, and the sign of that score picks whether the
 * seven levels hang from recent highs or from recent lows. It then turns up-move and down-move
 * sums over twenty windows, from 4 to 80 bars, into pass flags and a count. DALDARA chooses which
 * flag, count or position test decides the marker series. Only the bands, levels, fills, short
 * averages and markers go into the returned package, and the scores and flags only shape them.
 */
using System;
using System.Drawing;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System.ComponentModel;

namespace VALLATRO.HK
{ 
    /// <summary>
    /// Volatility bands around a lagged typical-price average, stepped range levels with shaded
    /// fills between them, two short average lines with a fill, and bar markers whose colouring is
    /// picked by DALDARA.
    /// </summary>
    [UserCategory("HK")]
    public class DALDARA_HK_OB20_CMO_4_Thru_80_ICDevStop_BB60_PL_Dots : FormulaBase
    {
        /// <summary>
        /// Lookback, in bars, for both the typical-price average behind MID and the deviation of
        /// the close that sets the band widths.
        /// </summary>
        public double BBN;

        /// <summary>
        /// Multiplier on the close deviation for the inner bands HL and LL.
        /// </summary>
        public double PZ1;

        /// <summary>
        /// Multiplier on the close deviation for the outer bands HL2 and LL2.
        /// </summary>
        public double PZ2;

        /// <summary>
        /// Window over which Tenkan takes the midpoint of the highest high and the lowest low.
        /// </summary>
        public double TENKANPERIOD;

        /// <summary>
        /// Window for Kijun, doubled for the SenkouB midpoint, and also the number of bars by which
        /// SenkouA and SenkouB are shifted back.
        /// </summary>
        public double KIJUNPERIOD;

        /// <summary>
        /// Zero turns Chikou into NaN on every bar, and any other value makes it the close from
        /// KIJUNPERIOD bars ahead.
        /// </summary>
        public double CHIKOU_PLT;

        /// <summary>
        /// DALDARA is tested by exact equality with the whole numbers 1 to 23, so a fractional
        /// value such as 2.5 matches no marker branch and no marker is drawn.
        /// </summary>
        public double DALDARA;
		

        // Constructor
        public DALDARA_HK_OB20_CMO_4_Thru_80_ICDevStop_BB60_PL_Dots ()
        {
            // Give form parameter these initial values
            AddParam("BBN", "60","10", "100", "",FormulaParamType.Double );
            // Each call gives the name, a default, a lower and an upper bound. With the defaults 1
            // and 2, the inner bands lie one deviation of the close from MID and the outer bands
            // lie two.
            AddParam ("Pz1", "1", ".8", "3", "", FormulaParamType.Double);
            AddParam ("Pz2", "2", "1.8", "4", "",FormulaParamType.Double);			
            // Tenkan and Kijun default to 9 and 26 bars. SenkouB therefore looks over 52 bars and
            // is shifted back by 26 bars.
            AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Double);
            AddParam ("KijunPeriod", "26", "0", "100", "", FormulaParamType.Double);
            // Chikou_Plt runs from 0 to 1, and only the value 0 blanks the Chikou series.
            AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Double);
            // DALDARA runs from 0 to 23. Value 1 colours bars by the change in the lookback count, 2
            // to 21 by one single lookback, 22 by position against the short average lines, and 23
            // by position against Tenkan and Kijun. Value 0 matches no branch, so no bar markers
            // are drawn.
            AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.Double);
        }

        /// <summary>
        /// The method that actually executes the formula.
        /// </summary>
        /// <param name="DP"></param>
        public override FormulaPackage Run (IDataProvider DP)
        {                          
            // The provider is stored before any price series below is read.
            DataProvider = DP;

            // REF(...,1) moves the average back one bar, so the current bar's typical price never
            // enters MID. For example, with BBN 3 and typical prices of 100, 102 and 104 on the
            // three bars before, MID is 102.
            FormulaData MID = REF ( MA (((H + L + C) / 3),BBN) ,1);
            MID.Name = "MID";
            MID.SetAttrs( "Width3,ColorBlue" );

            // The deviation window ends on the current bar, one bar later than the window behind
            // MID. With MID 102, a deviation of 2 and PZ1 1, HL is 104 and LL is 100.
            FormulaData HL = MID + PZ1*(STDP(CLOSE,BBN));
            HL.Name = "HL";
            HL.SetAttrs( "Width2,ColorBlack" );

            FormulaData LL = MID - PZ1*(STDP(CLOSE,BBN));
            LL.Name = "LL";
            LL.SetAttrs( "Width2,ColorBlack" );

            // With PZ2 2 and the same deviation of 2, HL2 is 106 and LL2 is 98, so with the
            // default multipliers the outer pair sits twice as far from MID as the inner pair.
            FormulaData HL2 = MID + PZ2*(STDP(CLOSE,BBN));
            HL2.Name = "HL2";
            HL2.SetAttrs( "Width2,ColorBlack" );  

            FormulaData LL2 = MID - PZ2*(STDP(CLOSE,BBN));
            LL2.Name = "LL2";
            LL2.SetAttrs( "Width2,ColorBlack" ); 
			
            SETTEXTVISIBLE(MID,false);
            SETTEXTVISIBLE(HL,false);
            SETTEXTVISIBLE(LL,false);
            SETTEXTVISIBLE(HL2,false);
            SETTEXTVISIBLE(LL2,false);

            // For example, a 9-bar highest high of 110 and lowest low of 100 give a Tenkan of 105.
            FormulaData Tenkan = ( HHV(H,TENKANPERIOD) + LLV(L,TENKANPERIOD))/2;
            Tenkan.Name="Tenkan";
            Tenkan.SetAttrs("ColorCyan");

            // Kijun works the same way over the longer window, so with the defaults it reacts more
            // slowly than Tenkan.
            FormulaData Kijun = ( HHV(H,KIJUNPERIOD) + LLV(L,KIJUNPERIOD))/2;
            Kijun.Name="Kijun";
            Kijun.SetAttrs("ColorMagenta");

            // A negative shift in REF reads forward, so when the series is shown, each bar holds
            // the close KIJUNPERIOD bars later.
            FormulaData Chikou = IF((CHIKOU_PLT==0),double.NaN, REF(C,-KIJUNPERIOD));
            Chikou.Name="Chikou";
            Chikou.SetAttrs("ColorBlack");

            // A positive shift reads back, so on each bar SenkouA holds the average of Tenkan and
            // Kijun from KIJUNPERIOD bars earlier. For example, Tenkan 105 and Kijun 101
            // twenty-six bars ago give 103 now.
            FormulaData SenkouA = REF((Tenkan+Kijun)/2,KIJUNPERIOD);
            SenkouA.Name="SenkouA";
            SenkouA.SetAttrs("colorBlue");

            // The high and low window here is twice KIJUNPERIOD long, and the result is shifted
            // back by KIJUNPERIOD bars like SenkouA.
            FormulaData SenkouB = REF((HHV(H,2*KIJUNPERIOD)+LLV(L,2*KIJUNPERIOD))/2,KIJUNPERIOD);
            SenkouB.Name="SenkouB";
            SenkouB.SetAttrs("Colorred");
			
            // MnTK and MxTK bound the space between Tenkan and Kijun, which the DALDARA 23 markers
            // test the close against.
            FormulaData MnTK = MIN(Tenkan,Kijun);
            MnTK.Name="MnTK";
			
            FormulaData MxTK = MAX(Tenkan,Kijun);
            MxTK.Name="MxTK";
			
            FormulaData BLTK = Tenkan >= Kijun;
            BLTK.Name="BLTK";
			
            FormulaData BRTK = Tenkan < Kijun;
            BRTK.Name="BRTK";
			
            // SMA1 to SMA5 are the five series that the order tests below rank: the close, Tenkan,
            // Kijun, SenkouA and SenkouB, in that order. The last four are taken through Clone.
            FormulaData  SMA1 = CLOSE;
            SMA1.Name = "SMA1";
			
            FormulaData SMA2 = Tenkan.Clone();;
            SMA2.Name = "SMA2";

            FormulaData SMA3 = Kijun.Clone();
            SMA3.Name = "SMA3";
			
            FormulaData SMA4 = SenkouA.Clone();
            SMA4.Name = "SMA4";
			
            FormulaData SMA5 = SenkouB.Clone();
            SMA5.Name = "SMA5";
			
            // Each order test is a strict chain through all five series. Any tie between two of
            // them breaks the chain, and the term is then 0. The top score, 10, needs close >
            // Tenkan > Kijun > SenkouA > SenkouB.
            FormulaData P10 = IF((SMA1>SMA2) & (SMA2>SMA3) & (SMA3>SMA4) & (SMA4>SMA5),(FormulaData)10, 0);
            P10.Name = "P10";
			
            // Con9A differs from the top order only in that SenkouB sits above SenkouA at the
            // bottom of the chain.
            FormulaData Con9A =	IF((SMA1>SMA2) & (SMA2>SMA3) & (SMA3>SMA5) & (SMA5>SMA4) ,(FormulaData)9, 0);
            Con9A.Name = "Con9A";
			
            FormulaData Con9B = IF((SMA1>SMA3) & (SMA3>SMA2) & (SMA2>SMA4) & (SMA4>SMA5) ,(FormulaData)9, 0);
            Con9B.Name = "Con9B";

            FormulaData Con9C =	IF((SMA2>SMA1) & (SMA1>SMA3) & (SMA3>SMA4) & (SMA4>SMA5) ,(FormulaData)9, 0);
            Con9C.Name = "Con9C";

            FormulaData Con9D = IF((SMA1>SMA2) & (SMA2>SMA4) & (SMA4>SMA3) & (SMA3>SMA5) ,(FormulaData)9, 0);
            Con9D.Name = "Con9D";
			
            // The level totals only add their terms. Each term is either its fixed score or 0, so
            // a bar that meets one chain in the group gets that group's score.
            FormulaData P9 = (Con9A + Con9B + Con9C + Con9D);
            P9.Name = "P9";
			
            FormulaData Con8A =	IF((SMA1>SMA3) & (SMA3>SMA2) & (SMA2>SMA5) & (SMA5>SMA4) ,(FormulaData)8, 0);		
            Con8A.Name = "Con8A";
			
            FormulaData Con8B =	IF((SMA2>SMA1) & (SMA1>SMA3) & (SMA3>SMA5) & (SMA5>SMA4) ,(FormulaData)8, 0);	
            Con8B.Name = "Con8B";
			
            FormulaData Con8C =	IF((SMA2>SMA1) & (SMA1>SMA4) & (SMA4>SMA3) & (SMA3>SMA5) ,(FormulaData)8, 0);
            Con8C.Name = "Con8C";
			
            FormulaData P8 = (Con8A + Con8B + Con8C);
            // The groups from 8 down to 1 follow the same pattern. Every chain in a group carries
            // the same fixed score, and the group sum collects them.
            P8.Name = "P8";
			
            FormulaData  Con7A = IF((SMA1>SMA2) & (SMA2>SMA5) & (SMA5>SMA3) & (SMA3>SMA4) ,(FormulaData)7, 0);
            Con7A.Name = "Con7A";
			
            FormulaData  Con7B =IF((SMA2>SMA3) & (SMA3>SMA1) & (SMA1>SMA4) & (SMA4>SMA5) ,(FormulaData)7, 0);
            Con7B.Name = "Con7B";
			
            FormulaData  Con7C = IF((SMA3>SMA1) & (SMA1>SMA2) & (SMA2>SMA4) & (SMA4>SMA5) ,(FormulaData)7, 0);
            Con7C.Name = "Con7C";
			
            FormulaData   Con7D = IF((SMA1>SMA2) & (SMA2>SMA4) & (SMA4>SMA5) & (SMA5>SMA3) ,(FormulaData)7, 0);
            Con7D.Name = "Con7D";
			
            FormulaData   Con7E = IF((SMA1>SMA3) & (SMA3>SMA4) & (SMA4>SMA2) & (SMA2>SMA5) ,(FormulaData)7, 0);
            Con7E.Name = "Con7E";
			
            FormulaData  Con7F = IF((SMA1>SMA4) & (SMA4>SMA2) & (SMA2>SMA3) & (SMA3>SMA5) ,(FormulaData)7, 0);
            Con7F.Name = "Con7F";
			
            FormulaData  P7 = (Con7A + Con7B + Con7C + Con7D + Con7E + Con7F);
            P7.Name = "P7";
			
            FormulaData  Con6A = IF((SMA2>SMA1) & (SMA1>SMA5) & (SMA5>SMA3) & (SMA3>SMA4) ,(FormulaData)6, 0);
            Con6A.Name = "Con6A";
			
            FormulaData  Con6B = IF((SMA2>SMA3) & (SMA3>SMA1) & (SMA1>SMA5) & (SMA5>SMA4) ,(FormulaData)6, 0);
            Con6B.Name = "Con6B";
			
            FormulaData  Con6C = IF((SMA3>SMA1) & (SMA1>SMA2) & (SMA2>SMA5) & (SMA5>SMA4) ,(FormulaData)6, 0);
            Con6C.Name = "Con6C";
			
            FormulaData  Con6D = IF((SMA3>SMA2) & (SMA2>SMA1) & (SMA1>SMA4) & (SMA4>SMA5) ,(FormulaData)6, 0);
            Con6D.Name = "Con6D";
			
            FormulaData  Con6E = IF((SMA1>SMA2) & (SMA2>SMA5) & (SMA5>SMA4) & (SMA4>SMA3) ,(FormulaData)6, 0);
            Con6E.Name = "Con6E";
			
            FormulaData  Con6F = IF((SMA1>SMA4) & (SMA4>SMA3) & (SMA3>SMA2) & (SMA2>SMA5) ,(FormulaData)6, 0);
            Con6F.Name = "Con6F";
			
            FormulaData  Con6G = IF((SMA2>SMA1) & (SMA1>SMA4) & (SMA4>SMA5) & (SMA5>SMA3) ,(FormulaData)6, 0);
            Con6G.Name = "Con6G";
			
            FormulaData  P6 = (Con6A + Con6B + Con6C + Con6D + Con6E + Con6F+ Con6G);
            P6.Name = "P6";
			
            FormulaData  Con5A = IF((SMA1>SMA3) & (SMA3>SMA5) & (SMA5>SMA2) & (SMA2>SMA4) ,(FormulaData)5, 0);
            Con5A.Name = "Con5A";
			
            FormulaData  Con5B = IF((SMA3>SMA2) & (SMA2>SMA1) & (SMA1>SMA5) & (SMA5>SMA4) ,(FormulaData)5, 0);
            Con5B.Name = "Con5B";
			
            FormulaData  Con5C = IF((SMA2>SMA1) & (SMA1>SMA5) & (SMA5>SMA4) & (SMA4>SMA3) ,(FormulaData)5, 0);
            Con5C.Name = "Con5C";
			
            FormulaData  Con5D = IF((SMA3>SMA1) & (SMA1>SMA4) & (SMA4>SMA2) & (SMA2>SMA5) ,(FormulaData)5, 0);
            Con5D.Name = "Con5D";
			
            FormulaData  Con5E = IF((SMA1>SMA4) & (SMA4>SMA2) & (SMA2>SMA5) & (SMA5>SMA3) ,(FormulaData)5, 0);
            Con5E.Name = "Con5E";
			
            FormulaData  Con5F = IF((SMA2>SMA4) & (SMA4>SMA1) & (SMA1>SMA3) & (SMA3>SMA5) ,(FormulaData)5, 0);
            Con5F.Name = "Con5F";
			
            FormulaData  P5 = (Con5A + Con5B + Con5C + Con5D + Con5E + Con5F);
            P5.Name = "P5";
			
            FormulaData  Con4A = IF((SMA1>SMA5) & (SMA5>SMA2) & (SMA2>SMA3) & (SMA3>SMA4) ,(FormulaData)4, 0);
            Con4A.Name = "Con4A";
			
            FormulaData Con4B =	IF((SMA1>SMA3) & (SMA3>SMA4) & (SMA4>SMA5) & (SMA5>SMA2) ,(FormulaData)4, 0);
            Con4B.Name = "Con4B";
			
            FormulaData Con4C =	IF((SMA2>SMA3) & (SMA3>SMA4) & (SMA4>SMA1) & (SMA1>SMA5) ,(FormulaData)4, 0);
            Con4C.Name = "Con4C";
			
            FormulaData Con4D =	IF((SMA4>SMA1) & (SMA1>SMA2) & (SMA2>SMA3) & (SMA3>SMA5) ,(FormulaData)4, 0);
            Con4D.Name = "Con4D";
			
            FormulaData P4 = (Con4A + Con4B + Con4C + Con4D);
            P4.Name = "P4";
			
            FormulaData Con3A =	IF((SMA1>SMA5) & (SMA5>SMA3) & (SMA3>SMA2) & (SMA2>SMA4) ,(FormulaData)3, 0);
            Con3A.Name = "Con3A";
			
            FormulaData Con3B =	IF((SMA3>SMA1) & (SMA1>SMA5) & (SMA5>SMA2) & (SMA2>SMA4) ,(FormulaData)3, 0);
            Con3B.Name = "Con3B";
			
            FormulaData Con3C =	IF((SMA1>SMA5) & (SMA5>SMA2) & (SMA2>SMA4) & (SMA4>SMA3) ,(FormulaData)3, 0);
            Con3C.Name = "Con3C";
			
            FormulaData Con3D =	IF((SMA1>SMA3) & (SMA3>SMA5) & (SMA5>SMA4) & (SMA4>SMA2) ,(FormulaData)3, 0);
            Con3D.Name = "Con3D";
			
            FormulaData Con3E =	IF((SMA3>SMA2) & (SMA2>SMA4) & (SMA4>SMA1) & (SMA1>SMA5) ,(FormulaData)3, 0);
            Con3E.Name = "Con3E";
			
            FormulaData Con3F =	IF((SMA1>SMA4) & (SMA4>SMA3) & (SMA3>SMA5) & (SMA5>SMA2) ,(FormulaData)3, 0);
            Con3F.Name = "Con3F";
			
            FormulaData Con3G =	IF((SMA2>SMA4) & (SMA4>SMA1) & (SMA1>SMA5) & (SMA5>SMA3) ,(FormulaData)3, 0);
            Con3G.Name = "Con3G";
			
            FormulaData Con3H =	IF((SMA2>SMA4) & (SMA4>SMA3) & (SMA3>SMA1) & (SMA1>SMA5) ,(FormulaData)3, 0);
            Con3H.Name = "Con3H";
			
            FormulaData Con3I =	IF((SMA4>SMA1) & (SMA1>SMA3) & (SMA3>SMA2) & (SMA2>SMA5) ,(FormulaData)3, 0);
            Con3I.Name = "Con3I";
			
            FormulaData Con3J =	IF((SMA4>SMA2) & (SMA2>SMA1) & (SMA1>SMA3) & (SMA3>SMA5) ,(FormulaData)3, 0);
            Con3J.Name = "Con3J";
			
            FormulaData P3 = (Con3A + Con3B + Con3C + Con3D + Con3E + Con3F + Con3G + Con3H +  Con3I + Con3J);
            P3.Name = "P3";
			
            FormulaData Con2A =	IF((SMA2>SMA5) & (SMA5>SMA1) & (SMA1>SMA3) & (SMA3>SMA4) ,(FormulaData)2, 0);
            Con2A.Name = "Con2A";
			
            FormulaData Con2B =	IF((SMA2>SMA3) & (SMA3>SMA5) & (SMA5>SMA1) & (SMA1>SMA4) ,(FormulaData)2, 0);
            Con2B.Name = "Con2B";
			
            FormulaData Con2C =	IF((SMA3>SMA1) & (SMA1>SMA4) & (SMA4>SMA5) & (SMA5>SMA2) ,(FormulaData)2, 0);
            Con2C.Name = "Con2C";
			
            FormulaData Con2D =	IF((SMA1>SMA4) & (SMA4>SMA5) & (SMA5>SMA2) & (SMA2>SMA3) ,(FormulaData)2, 0);
            Con2D.Name = "Con2D";
			
            FormulaData Con2E =	IF((SMA3>SMA4) & (SMA4>SMA1) & (SMA1>SMA2) & (SMA2>SMA5) ,(FormulaData)2, 0);
            Con2E.Name = "Con2E";
			
            FormulaData Con2F =	IF((SMA4>SMA1) & (SMA1>SMA2) & (SMA2>SMA5) & (SMA5>SMA3) ,(FormulaData)2, 0);
            Con2F.Name = "Con2F";
			
            FormulaData P2 = (Con2A + Con2B + Con2C + Con2D + Con2E + Con2F);
			P2.Name = "P2";
			
            FormulaData Con1A =	IF((SMA3>SMA2) & (SMA2>SMA5) & (SMA5>SMA1) & (SMA1>SMA4) ,(FormulaData)1, 0);
            Con1A.Name = "Con1A";
			
            FormulaData Con1B =	IF((SMA1>SMA5) & (SMA5>SMA3) & (SMA3>SMA4) & (SMA4>SMA2) ,(FormulaData)1, 0);
            Con1B.Name = "Con1B";
			
            FormulaData Con1C =	IF((SMA2>SMA5) & (SMA5>SMA1) & (SMA1>SMA4) & (SMA4>SMA3) ,(FormulaData)1, 0);
            Con1C.Name = "Con1C";
			
            FormulaData Con1D =	IF((SMA3>SMA1) & (SMA1>SMA5) & (SMA5>SMA4) & (SMA4>SMA2) ,(FormulaData)1, 0);
            Con1D.Name = "Con1D";
			
            FormulaData Con1E =	IF((SMA1>SMA5) & (SMA5>SMA4) & (SMA4>SMA2) & (SMA2>SMA3) ,(FormulaData)1, 0);
            Con1E.Name = "Con1E";
			
            FormulaData Con1F =	IF((SMA1>SMA4) & (SMA4>SMA5) & (SMA5>SMA3) & (SMA3>SMA2) ,(FormulaData)1, 0);
            Con1F.Name = "Con1F";
			
            FormulaData Con1G =	IF((SMA3>SMA4) & (SMA4>SMA2) & (SMA2>SMA1) & (SMA1>SMA5) ,(FormulaData)1, 0);
            Con1G.Name = "Con1G";
			
            FormulaData Con1H =	IF((SMA4>SMA2) & (SMA2>SMA1) & (SMA1>SMA5) & (SMA5>SMA3) ,(FormulaData)1, 0);
            Con1H.Name = "Con1H";
			
            FormulaData Con1I =	IF((SMA4>SMA2) & (SMA2>SMA3) & (SMA3>SMA1) & (SMA1>SMA5) ,(FormulaData)1, 0);
            Con1I.Name = "Con1I";
			
            FormulaData Con1J =	IF((SMA4>SMA3) & (SMA3>SMA1) & (SMA1>SMA2) & (SMA2>SMA5) ,(FormulaData)1, 0);
            Con1J.Name = "Con1J";
			
            FormulaData P1 = (Con1A + Con1B + Con1C + Con1D + Con1E + Con1F+ Con1G+ Con1H + Con1I + Con1J);
            P1.Name = "P1";
			
            // The negative groups mirror the positive ones. For example, ConM1J is Con1A with the
            // chain read from the other end, and M10 is the exact reverse of the P10 order.
            FormulaData ConM1A = IF((SMA5>SMA1) & (SMA1>SMA3) & (SMA3>SMA2) & (SMA2>SMA4) ,(FormulaData)(-1), 0);
            ConM1A.Name = "ConM1A";
			
            FormulaData ConM1B = IF((SMA5>SMA2) & (SMA2>SMA1) & (SMA1>SMA3) & (SMA3>SMA4) ,(FormulaData)(-1), 0);
            ConM1B.Name = "ConM1B";
			
            FormulaData ConM1C = IF((SMA3>SMA5) & (SMA5>SMA1) & (SMA1>SMA2) & (SMA2>SMA4) ,(FormulaData)(-1), 0);
            ConM1C.Name = "ConM1C";
			
            FormulaData ConM1D = IF((SMA5>SMA1) & (SMA1>SMA2) & (SMA2>SMA4) & (SMA4>SMA3) ,(FormulaData)(-1), 0);
            ConM1D.Name = "ConM1D";
			
            FormulaData ConM1E = IF((SMA2>SMA3) & (SMA3>SMA5) & (SMA5>SMA4) & (SMA4>SMA1) ,(FormulaData)(-1), 0);
            ConM1E.Name = "ConM1E";
			
            FormulaData ConM1F = IF((SMA3>SMA2) & (SMA2>SMA4) & (SMA4>SMA5) & (SMA5>SMA1) ,(FormulaData)(-1), 0);
            ConM1F.Name = "ConM1F";
			
            FormulaData ConM1G = IF((SMA2>SMA4) & (SMA4>SMA5) & (SMA5>SMA1) & (SMA1>SMA3) ,(FormulaData)(-1), 0);
            ConM1G.Name = "ConM1G";
			
            FormulaData ConM1H = IF((SMA2>SMA4) & (SMA4>SMA3) & (SMA3>SMA5) & (SMA5>SMA1) ,(FormulaData)(-1), 0);
            ConM1H.Name = "ConM1H";
			
            FormulaData ConM1I = IF((SMA3>SMA4) & (SMA4>SMA1) & (SMA1>SMA5) & (SMA5>SMA2) ,(FormulaData)(-1), 0);
            ConM1I.Name = "ConM1I";
			
            FormulaData ConM1J = IF((SMA4>SMA1) & (SMA1>SMA5) & (SMA5>SMA2) & (SMA2>SMA3) ,(FormulaData)(-1), 0);
            ConM1J.Name = "ConM1J";
			
            FormulaData M1 = (ConM1A + ConM1B + ConM1C + ConM1D + ConM1E + ConM1F+ ConM1G+ ConM1H + ConM1I + ConM1J);
            M1.Name = "M1";
			
            FormulaData ConM2A = IF((SMA5>SMA2) & (SMA2>SMA1) & (SMA1>SMA4) & (SMA4>SMA3) ,(FormulaData)(-2), 0);
            ConM2A.Name = "ConM2A";
			
            FormulaData ConM2B = IF((SMA3>SMA5) & (SMA5>SMA2) & (SMA2>SMA1) & (SMA1>SMA4) ,(FormulaData)(-2), 0);
            ConM2B.Name = "ConM2B";
			
            FormulaData ConM2C = IF((SMA3>SMA2) & (SMA2>SMA5) & (SMA5>SMA4) & (SMA4>SMA1) ,(FormulaData)(-2), 0);
            ConM2C.Name = "ConM2C";
			
            FormulaData ConM2D = IF((SMA2>SMA5) & (SMA5>SMA4) & (SMA4>SMA1) & (SMA1>SMA3) ,(FormulaData)(-2), 0);
            ConM2D.Name = "ConM2D";
			
            FormulaData ConM2E = IF((SMA4>SMA1) & (SMA1>SMA5) & (SMA5>SMA3) & (SMA3>SMA2) ,(FormulaData)(-2), 0);
            ConM2E.Name = "ConM2E";
			
            FormulaData ConM2F = IF((SMA4>SMA3) & (SMA3>SMA1) & (SMA1>SMA5) & (SMA5>SMA2) ,(FormulaData)(-2), 0);
            ConM2F.Name = "ConM2F";
			
            FormulaData M2 = (ConM2A + ConM2B + ConM2C + ConM2D + ConM2E + ConM2F);
            M2.Name = "M2";
			
            FormulaData ConM3A = IF((SMA5>SMA2) & (SMA2>SMA3) & (SMA3>SMA1) & (SMA1>SMA4) ,(FormulaData)(-3), 0);
            ConM3A.Name = "ConM3A";
			
            FormulaData ConM3B = IF((SMA5>SMA3) & (SMA3>SMA1) & (SMA1>SMA2) & (SMA2>SMA4) ,(FormulaData)(-3), 0);
            ConM3B.Name = "ConM3B";
			
            FormulaData ConM3C = IF((SMA5>SMA1) & (SMA1>SMA3) & (SMA3>SMA4) & (SMA4>SMA2) ,(FormulaData)(-3), 0);
            ConM3C.Name = "ConM3C";
			
            FormulaData ConM3D = IF((SMA2>SMA5) & (SMA5>SMA3) & (SMA3>SMA4) & (SMA4>SMA1) ,(FormulaData)(-3), 0);
            ConM3D.Name = "ConM3D";
			
            FormulaData ConM3E = IF((SMA3>SMA5) & (SMA5>SMA1) & (SMA1>SMA4) & (SMA4>SMA2) ,(FormulaData)(-3), 0);
            ConM3E.Name = "ConM3E";
			
            FormulaData ConM3F = IF((SMA5>SMA1) & (SMA1>SMA4) & (SMA4>SMA2) & (SMA2>SMA3) ,(FormulaData)(-3), 0);
            ConM3F.Name = "ConM3F";
			
            FormulaData ConM3G = IF((SMA2>SMA4) & (SMA4>SMA5) & (SMA5>SMA3) & (SMA3>SMA1) ,(FormulaData)(-3), 0);
            ConM3G.Name = "ConM3G";
			
            FormulaData ConM3H = IF((SMA3>SMA4) & (SMA4>SMA2) & (SMA2>SMA5) & (SMA5>SMA1) ,(FormulaData)(-3), 0);
            ConM3H.Name = "ConM3H";
			
            FormulaData ConM3I = IF((SMA4>SMA2) & (SMA2>SMA5) & (SMA5>SMA1) & (SMA1>SMA3) ,(FormulaData)(-3), 0);
            ConM3I.Name = "ConM3I";
			
            FormulaData ConM3J = IF((SMA4>SMA2) & (SMA2>SMA3) & (SMA3>SMA5) & (SMA5>SMA1) ,(FormulaData)(-3), 0);
            ConM3J.Name = "ConM3J";

            FormulaData M3 = (ConM3A + ConM3B + ConM3C + ConM3D + ConM3E + ConM3F+ ConM3G+ ConM3H + ConM3I + ConM3J);
            M3.Name = "M3";
			
            FormulaData ConM4A = IF((SMA5>SMA3) & (SMA3>SMA2) & (SMA2>SMA1) & (SMA1>SMA4) ,(FormulaData)(-4), 0);
            ConM4A.Name = "ConM4A";
			
            FormulaData ConM4B = IF((SMA5>SMA1) & (SMA1>SMA4) & (SMA4>SMA3) & (SMA3>SMA2) ,(FormulaData)(-4), 0);
            ConM4B.Name = "ConM4B";
			
            FormulaData ConM4C = IF((SMA2>SMA5) & (SMA5>SMA4) & (SMA4>SMA3) & (SMA3>SMA1) ,(FormulaData)(-4), 0);
            ConM4C.Name = "ConM4C";
			
            FormulaData ConM4D = IF((SMA4>SMA3) & (SMA3>SMA2) & (SMA2>SMA5) & (SMA5>SMA1) ,(FormulaData)(-4), 0);
            ConM4D.Name = "ConM4D";
			
            FormulaData M4 = (ConM4A + ConM4B + ConM4C + ConM4D);
            M4.Name = "M4";
			
            FormulaData ConM5A = IF((SMA5>SMA3) & (SMA3>SMA1) & (SMA1>SMA4) & (SMA4>SMA2) ,(FormulaData)(-5), 0);
            ConM5A.Name = "ConM5A";
			
            FormulaData ConM5B = IF((SMA3>SMA5) & (SMA5>SMA2) & (SMA2>SMA4) & (SMA4>SMA1) ,(FormulaData)(-5), 0);
            ConM5B.Name = "ConM5B";
			
            FormulaData ConM5C = IF((SMA5>SMA2) & (SMA2>SMA4) & (SMA4>SMA1) & (SMA1>SMA3) ,(FormulaData)(-5), 0);
            ConM5C.Name = "ConM5C";
			
            FormulaData ConM5D = IF((SMA3>SMA4) & (SMA4>SMA5) & (SMA5>SMA1) & (SMA1>SMA2) ,(FormulaData)(-5), 0);
            ConM5D.Name = "ConM5D";
			
            FormulaData ConM5E = IF((SMA4>SMA5) & (SMA5>SMA1) & (SMA1>SMA2) & (SMA2>SMA3) ,(FormulaData)(-5), 0);
            ConM5E.Name = "ConM5E";
			
            FormulaData ConM5F = IF((SMA4>SMA2) & (SMA2>SMA5) & (SMA5>SMA3) & (SMA3>SMA1) ,(FormulaData)(-5), 0);
            ConM5F.Name = "ConM5F";
			
            FormulaData M5 = (ConM5A + ConM5B + ConM5C + ConM5D + ConM5E + ConM5F);
            M5.Name = "M5";
			
            FormulaData ConM6A = IF((SMA5>SMA2) & (SMA2>SMA3) & (SMA3>SMA4) & (SMA4>SMA1) ,(FormulaData)(-6), 0);
            ConM6A.Name = "ConM6A";
			
            FormulaData ConM6B = IF((SMA3>SMA5) & (SMA5>SMA4) & (SMA4>SMA1) & (SMA1>SMA2) ,(FormulaData)(-6), 0);
            ConM6B.Name = "ConM6B";
			
            FormulaData ConM6C = IF((SMA3>SMA4) & (SMA4>SMA5) & (SMA5>SMA2) & (SMA2>SMA1) ,(FormulaData)(-6), 0);
            ConM6C.Name = "ConM6C";
			
            FormulaData ConM6D = IF((SMA5>SMA4) & (SMA4>SMA1) & (SMA1>SMA2) & (SMA2>SMA3) ,(FormulaData)(-6), 0);
            ConM6D.Name = "ConM6D";
			
            FormulaData ConM6E = IF((SMA4>SMA5) & (SMA5>SMA1) & (SMA1>SMA3) & (SMA3>SMA2) ,(FormulaData)(-6), 0);
            ConM6E.Name = "ConM6E";
			
            FormulaData ConM6F = IF((SMA4>SMA3) & (SMA3>SMA5) & (SMA5>SMA1) & (SMA1>SMA2) ,(FormulaData)(-6), 0);
            ConM6F.Name = "ConM6F";
			
            FormulaData ConM6G = IF((SMA4>SMA5) & (SMA5>SMA2) & (SMA2>SMA1) & (SMA1>SMA3) ,(FormulaData)(-6), 0);
            ConM6G.Name = "ConM6G";
			
            FormulaData M6 = (ConM6A + ConM6B + ConM6C + ConM6D + ConM6E + ConM6F + ConM6G);
            M6.Name = "M6";
			
            FormulaData ConM7A = IF((SMA5>SMA3) & (SMA3>SMA2) & (SMA2>SMA4) & (SMA4>SMA1) ,(FormulaData)(-7), 0);
            ConM7A.Name = "ConM7A";
			
            FormulaData ConM7B = IF((SMA5>SMA2) & (SMA2>SMA4) & (SMA4>SMA3) & (SMA3>SMA1) ,(FormulaData)(-7), 0);
            ConM7B.Name = "ConM7B";
			
            FormulaData ConM7C = IF((SMA3>SMA5) & (SMA5>SMA4) & (SMA4>SMA2) & (SMA2>SMA1) ,(FormulaData)(-7), 0);
            ConM7C.Name = "ConM7C";
			
            FormulaData ConM7D = IF((SMA5>SMA4) & (SMA4>SMA1) & (SMA1>SMA3) & (SMA3>SMA2) ,(FormulaData)(-7), 0);
            ConM7D.Name = "ConM7D";
			
            FormulaData ConM7E = IF((SMA5>SMA4) & (SMA4>SMA2) & (SMA2>SMA1) & (SMA1>SMA3) ,(FormulaData)(-7), 0);
            ConM7E.Name = "ConM7E";
			
            FormulaData ConM7F = IF((SMA4>SMA3) & (SMA3>SMA5) & (SMA5>SMA2) & (SMA2>SMA1) ,(FormulaData)(-7), 0);
            ConM7F.Name = "ConM7F";
			
            FormulaData M7 = (ConM7A + ConM7B + ConM7C + ConM7D + ConM7E + ConM7F);
            M7.Name = "M7";
			
            FormulaData ConM8A = IF((SMA5>SMA3) & (SMA3>SMA4) & (SMA4>SMA1) & (SMA1>SMA2) ,(FormulaData)(-8), 0);
            ConM8A.Name = "ConM8A";
			
            FormulaData ConM8B = IF((SMA4>SMA5) & (SMA5>SMA2) & (SMA2>SMA3) & (SMA3>SMA1) ,(FormulaData)(-8), 0);
            ConM8B.Name = "ConM8B";
			
            FormulaData ConM8C = IF((SMA4>SMA5) & (SMA5>SMA3) & (SMA3>SMA1) & (SMA1>SMA2) ,(FormulaData)(-8), 0);
            ConM8C.Name = "ConM8C";
			
            FormulaData M8 = (ConM8A + ConM8B + ConM8C);
            M8.Name = "M8";
			
            FormulaData ConM9A = IF((SMA5>SMA3) & (SMA3>SMA4) & (SMA4>SMA2) & (SMA2>SMA1) ,(FormulaData)(-9), 0);
            ConM9A.Name = "ConM9A";
			
            FormulaData ConM9B = IF((SMA5>SMA4) & (SMA4>SMA2) & (SMA2>SMA3) & (SMA3>SMA1) ,(FormulaData)(-9), 0);
            ConM9B.Name = "ConM9B";
			
            FormulaData ConM9C = IF((SMA5>SMA4) & (SMA4>SMA3) & (SMA3>SMA1) & (SMA1>SMA2) ,(FormulaData)(-9), 0);
            ConM9C.Name = "ConM9C";
			
            FormulaData ConM9D = IF((SMA4>SMA5) & (SMA5>SMA3) & (SMA3>SMA2) & (SMA2>SMA1) ,(FormulaData)(-9), 0);
            ConM9D.Name = "ConM9D";
			
            FormulaData M9 = (ConM9A + ConM9B + ConM9C + ConM9D);
            M9.Name = "M9";
			
            FormulaData M10 = IF((SMA5>SMA4) & (SMA4>SMA3) & (SMA3>SMA2) & (SMA2>SMA1) ,(FormulaData)(-10), 0);
            M10.Name = "M10";
			
            // Example: close 105, Tenkan 104, Kijun 103, SenkouA 102 and SenkouB 101 meet only the
            // P10 chain, so Total is 10. If Tenkan equals Kijun, no chain can hold and Total is 0.
            // This Total is read by Val1 to Val7 before it is overwritten further down.
            FormulaData Total = (P10 +P9+ P8+ P7+ P6+ P5+ P4+ P3+ P2+ P1 + M10 + M9 + M8 + M7 + M6 + M5 + M4 + M3 + M2 +M1);		
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack" );

            FormulaData  RT = REF(Total,1);
            RT.Name = "RT";
            RT.SetAttrs( "width2,ColorBlue" );
			
            // The two-bar range runs from the higher of this and the previous high to the lower of
            // the two lows. Highs of 110 and 108 with lows of 100 and 102 give a range of 10. AVTR
            // averages that range over 20 bars.
            FormulaData AVTR = MA(HHV(H,2) - LLV(L,2),20);
            AVTR.Name = "AVTR";
			
            // SD is the spread of the same two-bar range over 20 bars, and it sets the step
            // between neighbouring levels.
            FormulaData SD = STD(HHV(H,2) - LLV(L,2),20);
            SD.Name = "SD";
			
            // The BLV levels take the 20-bar highest value of the high less AVTR, shifted by -3 to
            // +3 SD. Because SD is never negative, BLV1 is the highest of them and BLV7 the
            // lowest.
            FormulaData BLV7 = HHV(H - AVTR - 3*SD,20);
            BLV7.Name = "BLV7";
			
            // The BrV levels mirror the BLV ones from the lows. Each one is a 20-bar lowest value
            // of the low plus AVTR, so BrV1 is the lowest of them and BrV7 the highest.
            FormulaData BrV7 = LLV(L+AVTR+3*SD,20);
            BrV7.Name = "BrV7";
			
            FormulaData BLV6 = HHV(H - AVTR - 2*SD,20);
            BLV6.Name = "BLV6";
			
            FormulaData BrV6 = LLV(L+AVTR+2*SD,20);
            BrV6.Name = "BrV6";
			
            FormulaData BLV5 = HHV(H - AVTR - SD,20);
            BLV5.Name = "BLV5";
			
            FormulaData BrV5 = LLV(L+AVTR+SD,20);
            BrV5.Name = "BrV5";
			
            // BLV4 and BrV4 are the centre levels, with no SD offset.
            FormulaData BLV4 = HHV(H - AVTR,20);
            BLV4.Name = "BLV4";
			
            FormulaData BrV4 = LLV(L+AVTR,20);
            BrV4.Name = "BrV4";
			
            FormulaData BLV3 = HHV(H - AVTR + SD,20);
            BLV3.Name = "BLV3";
			
            FormulaData BrV3 = LLV(L+AVTR-SD,20);
            BrV3.Name = "BrV3";
			
            FormulaData BLV2 = HHV(H - AVTR + 2*SD,20);
            BLV2.Name = "BLV2";
			
            FormulaData BrV2 = LLV(L+AVTR-2*SD,20);
            BrV2.Name = "BrV2";
			
            FormulaData BLV1 = HHV(H - AVTR + 3*SD,20);
            BLV1.Name = "BLV1";
			
            FormulaData BrV1 = LLV(L+AVTR-3*SD,20);
            BrV1.Name = "BrV1";
			
            // A score of 0 or more picks the high-based level, so a bar with tied series, which
            // scores 0, also takes it. Example with a steady high of 110, AVTR 4 and SD 1: the
            // levels run from Val1 at 109 down to Val7 at 103. With a steady low of 90 on a
            // negative score, they run from Val1 at 91 up to Val7 at 97.
            FormulaData Val7 = IF((Total>=0),BLV7, BrV7);
            Val7.Name = "Val7";
            Val7.SetAttrs( "ColorBlack" );

            FormulaData Val6 = IF((Total>=0),BLV6, BrV6);
            Val6.Name = "Val6";
            Val6.SetAttrs( "ColorBlue" );

            FormulaData Val5 = IF((Total>=0),BLV5, BrV5);
            Val5.Name = "Val5";
            Val5.SetAttrs( "ColorCyan" );

            FormulaData Val4 = IF((Total>=0),BLV4, BrV4);
            Val4.Name = "Val4";
            Val4.SetAttrs("ColorRed" );

            FormulaData Val3 = IF((Total>=0),BLV3, BrV3);
            Val3.Name = "Val3";
            Val3.SetAttrs("ColorGreen" );

            FormulaData Val2 = IF((Total>=0),BLV2, BrV2);
            Val2.Name = "Val2";
            Val2.SetAttrs("ColorLime" );
			
            FormulaData Val1 = IF((Total>=0),BLV1, BrV1);
            Val1.Name = "Val1";
            Val1.SetAttrs("ColorGold" );

            // The constant 1 in the condition slot leaves out no bar, unlike the PL fills further
            // down, which pass DD > DD1 or DD < DD1. The six fills cover each neighbouring pair of
            // the seven levels once.
            FormulaData Fill1 = FILLRGN(1,Val1,Val2);
            Fill1.SetAttrs("Brush#45FFD700");

            FormulaData Fill2 = FILLRGN(1,Val2,Val3);
            Fill2.SetAttrs("Brush#55ADFF2F");

            FormulaData Fill3 = FILLRGN(1,Val3,Val4);
            Fill3.SetAttrs("Brush#35008000");

            FormulaData Fill4 = FILLRGN(1,Val4,Val5);
            Fill4.SetAttrs("Brush#30FF0000");

            FormulaData Fill5 = FILLRGN(1,Val5,Val6);
            Fill5.SetAttrs("Brush#2000FFFF");

            FormulaData Fill6 = FILLRGN(1,Val6,Val7);
            Fill6.SetAttrs("Brush#30D3D3D3");

            SETTEXTVISIBLE(Val7,false);
            SETTEXTVISIBLE(Val6,false);
            SETTEXTVISIBLE(Val5,false);
            SETTEXTVISIBLE(Val4,false);
            SETTEXTVISIBLE(Val3,false);
            SETTEXTVISIBLE(Val2,false);
            SETTEXTVISIBLE(Val1,false);

            // DD is a three-bar typical-price average lagged one bar, and DD1 lags it one more
            // bar. The gap between them shows the direction of this short average.
            FormulaData DD = REF ( MA (((H + L + C) / 3),3) ,1);
            DD.Name = "DD";
            DD.SetAttrs( "Width2,ColorDarkGreen" );

            FormulaData DD1 = REF(DD,1);
            DD1.Name = "DD1";
            DD1.SetAttrs( "Width2,ColorDarkGreen" );

            // WD is built the same way as DD, but over 15 bars.
            FormulaData WD = REF ( MA (((H + L + C) / 3),15) ,1);
            WD.Name = "WD";
            WD.SetAttrs( "Width3,ColorRed" );

            // PLmx and PLmn bound the space between DD and DD1. They are what DALDARA 22 compares the
            // close against.
            FormulaData PLmx = MAX(DD,DD1);
            PLmx.Name = "PLmx";

            FormulaData PLmn = MIN(DD,DD1);
            PLmn.Name = "PLmn";

            SETTEXTVISIBLE(DD,false);
            SETTEXTVISIBLE(DD1,false);
            SETTEXTVISIBLE(WD,false);

            // Only one of the two conditions can hold on a bar, and where DD equals DD1 neither
            // holds, so no fill is drawn there.
            FormulaData PLFillUp = FILLRGN(DD>DD1,DD,DD1);
            PLFillUp.SetAttrs("Brush#5000FF00");

            FormulaData PLFillDn = FILLRGN(DD<DD1,DD,DD1);
            PLFillDn.SetAttrs("Brush#80008000");

            // Inc keeps the rise of the close and Dec the fall, each 0 otherwise. A close of 101
            // after 100 gives Inc 1 and Dec 0, and an unchanged close gives 0 to both.
            FormulaData Inc = IF((C > REF(C,1)), C - REF(C,1), 0);
            Inc.Name = "inc";

            FormulaData Dec = IF((REF(C,1) > C), REF(C,1) - C, 0);
            Dec.Name = "dec";

            // Each of the twenty windows adds up the rises and the falls separately. The window
            // lengths are 4 times the window's number, from 4 bars up to 80.
            FormulaData SumInc1 = SUM(Inc,4);
            SumInc1.Name = "sumInc1";
            FormulaData SumDec1 = SUM(Dec,4);
            SumDec1.Name = "sumDec1";
            // B lies between -100 and 100. Rises of 3 and 1 and a fall of 2 within 4 bars give
            // (4-2)/(4+2)*100, about 33.3. A window with no change at all has a zero sum and
            // returns 0 through the guard.
            FormulaData B1 = IF(SumInc1 + SumDec1 == 0, 0, (SumInc1 - SumDec1) / (SumInc1 + SumDec1) * 100);
            B1.Name = "B1";

            // The later windows repeat the same ratio with the window 4 bars longer each time, so
            // B20 spans 80 bars.
            FormulaData SumInc2 = SUM(Inc,8);
            SumInc2.Name = "sumInc2";
            FormulaData SumDec2 = SUM(Dec,8);
            SumDec2.Name = "sumDec2";
            FormulaData B2 = IF(SumInc2 + SumDec2 == 0, 0, (SumInc2 - SumDec2) / (SumInc2 + SumDec2) * 100);
            B2.Name = "B2";

            FormulaData SumInc3 = SUM(Inc,12);
            SumInc3.Name = "sumInc3";
            FormulaData SumDec3 = SUM(Dec,12);
            SumDec3.Name = "sumDec3";
            FormulaData B3 = IF(SumInc3 + SumDec3 == 0, 0, (SumInc3 - SumDec3) / (SumInc3 + SumDec3) * 100);
            B3.Name = "B3";

            FormulaData SumInc4 = SUM(Inc,16);
            SumInc4.Name = "sumInc4";
            FormulaData SumDec4 = SUM(Dec,16);
            SumDec4.Name = "sumDec4";
            FormulaData B4 = IF(SumInc4 + SumDec4 == 0, 0, (SumInc4 - SumDec4) / (SumInc4 + SumDec4) * 100);
            B4.Name = "B4";

            FormulaData SumInc5 = SUM(Inc,20);
            SumInc5.Name = "sumInc5";
            FormulaData SumDec5 = SUM(Dec,20);
            SumDec5.Name = "sumDec5";
            FormulaData B5 = IF(SumInc5 + SumDec5 == 0, 0, (SumInc5 - SumDec5) / (SumInc5 + SumDec5) * 100);
            B5.Name = "B5";

            FormulaData SumInc6 = SUM(Inc,24);
            SumInc6.Name = "sumInc6";
            FormulaData SumDec6 = SUM(Dec,24);
            SumDec6.Name = "sumDec6";
            FormulaData B6 = IF(SumInc6 + SumDec6 == 0, 0, (SumInc6 - SumDec6) / (SumInc6 + SumDec6) * 100);
            B6.Name = "B6";

            FormulaData SumInc7 = SUM(Inc,28);
            SumInc7.Name = "sumInc7";
            FormulaData SumDec7 = SUM(Dec,28);
            SumDec7.Name = "sumDec7";
            FormulaData B7 = IF(SumInc7 + SumDec7 == 0, 0, (SumInc7 - SumDec7) / (SumInc7 + SumDec7) * 100);
            B7.Name = "B7";

            FormulaData SumInc8 = SUM(Inc,32);
            SumInc8.Name = "sumInc8";
            FormulaData SumDec8 = SUM(Dec,32);
            SumDec8.Name = "sumDec8";
            FormulaData B8 = IF(SumInc8 + SumDec8 == 0, 0, (SumInc8 - SumDec8) / (SumInc8 + SumDec8) * 100);
            B8.Name = "B8";

            FormulaData SumInc9 = SUM(Inc,36);
            SumInc9.Name = "sumInc9";
            FormulaData SumDec9 = SUM(Dec,36);
            SumDec9.Name = "sumDec9";
            FormulaData B9 = IF(SumInc9 + SumDec9 == 0, 0, (SumInc9 - SumDec9) / (SumInc9 + SumDec9) * 100);
            B9.Name = "B9";

            FormulaData SumInc10 = SUM(Inc,40);
            SumInc10.Name = "sumInc10";
            FormulaData SumDec10 = SUM(Dec,40);
            SumDec10.Name = "sumDec10";
            FormulaData B10 = IF(SumInc10 + SumDec10 == 0, 0, (SumInc10 - SumDec10) / (SumInc10 + SumDec10) * 100);
            B10.Name = "B10";

            FormulaData SumInc11 = SUM(Inc,44);
            SumInc11.Name = "sumInc11";
            FormulaData SumDec11 = SUM(Dec,44);
            SumDec11.Name = "sumDec11";
            FormulaData B11 = IF(SumInc11 + SumDec11 == 0, 0, (SumInc11 - SumDec11) / (SumInc11 + SumDec11) * 100);
            B11.Name = "B11";

            FormulaData SumInc12 = SUM(Inc,48);
            SumInc12.Name = "sumInc12";
            FormulaData SumDec12 = SUM(Dec,48);
            SumDec12.Name = "sumDec12";
            FormulaData B12 = IF(SumInc12 + SumDec12 == 0, 0, (SumInc12 - SumDec12) / (SumInc12 + SumDec12) * 100);
            B12.Name = "B12";

            FormulaData SumInc13 = SUM(Inc,52);
            SumInc13.Name = "sumInc13";
            FormulaData SumDec13 = SUM(Dec,52);
            SumDec13.Name = "sumDec13";
            FormulaData B13 = IF(SumInc13 + SumDec13 == 0, 0, (SumInc13 - SumDec13) / (SumInc13 + SumDec13) * 100);
            B13.Name = "B13";

            FormulaData SumInc14 = SUM(Inc,56);
            SumInc14.Name = "sumInc14";
            FormulaData SumDec14 = SUM(Dec,56);
            SumDec14.Name = "sumDec14";
            FormulaData B14 = IF(SumInc14 + SumDec14 == 0, 0, (SumInc14 - SumDec14) / (SumInc14 + SumDec14) * 100);
            B14.Name = "B14";

            FormulaData SumInc15 = SUM(Inc,60);
            SumInc15.Name = "sumInc15";
            FormulaData SumDec15 = SUM(Dec,60);
            SumDec15.Name = "sumDec15";
            FormulaData B15 = IF(SumInc15 + SumDec15 == 0, 0, (SumInc15 - SumDec15) / (SumInc15 + SumDec15) * 100);
            B15.Name = "B15";

            FormulaData SumInc16 = SUM(Inc,64);
            SumInc16.Name = "sumInc16";
            FormulaData SumDec16 = SUM(Dec,64);
            SumDec16.Name = "sumDec16";
            FormulaData B16 = IF(SumInc16 + SumDec16 == 0, 0, (SumInc16 - SumDec16) / (SumInc16 + SumDec16) * 100);
            B16.Name = "B16";

            FormulaData SumInc17 = SUM(Inc,68);
            SumInc17.Name = "sumInc17";
            FormulaData SumDec17 = SUM(Dec,68);
            SumDec17.Name = "sumDec17";
            FormulaData B17 = IF(SumInc17 + SumDec17 == 0, 0, (SumInc17 - SumDec17) / (SumInc17 + SumDec17) * 100);
            B17.Name = "B17";

            FormulaData SumInc18 = SUM(Inc,72);
            SumInc18.Name = "sumInc18";
            FormulaData SumDec18 = SUM(Dec,72);
            SumDec18.Name = "sumDec18";
            FormulaData B18 = IF(SumInc18 + SumDec18 == 0, 0, (SumInc18 - SumDec18) / (SumInc18 + SumDec18) * 100);
            B18.Name = "B18";

            FormulaData SumInc19 = SUM(Inc,76);
            SumInc19.Name = "sumInc19";
            FormulaData SumDec19 = SUM(Dec,76);
            SumDec19.Name = "sumDec19";
            FormulaData B19 = IF(SumInc19 + SumDec19 == 0, 0, (SumInc19 - SumDec19) / (SumInc19 + SumDec19) * 100);
            B19.Name = "B19";

            FormulaData SumInc20 = SUM(Inc,80);
            SumInc20.Name = "sumInc20";
            FormulaData SumDec20 = SUM(Dec,80);
            SumDec20.Name = "sumDec20";
            FormulaData B20 = IF(SumInc20 + SumDec20 == 0, 0, (SumInc20 - SumDec20) / (SumInc20 + SumDec20) * 100);
            B20.Name = "B20";
			
            // The test includes 0, so a window with no net change, or no change at all, counts as
            // passing. A1 to A20 are therefore always either 0 or 1.
            FormulaData  A1 = IF((B1>=0),1, 0);
            A1.Name = "A1";

            FormulaData A2 = IF((B2>=0),1, 0);
            A2.Name = "A2";

            FormulaData A3 = IF((B3>=0),1, 0);
            A3.Name = "A3";

            FormulaData A4 = IF((B4>=0),1, 0);
            A4.Name = "A4";
			
            FormulaData A5 = IF((B5>=0),1, 0);
            A5.Name = "A5";

            FormulaData A6 = IF((B6>=0),1, 0);
            A6.Name = "A6";

            FormulaData A7 = IF((B7>=0),1, 0);
            A7.Name = "A7";
			
            FormulaData A8 = IF((B8>=0),1, 0);
            A8.Name = "A8";
			
            FormulaData A9 = IF((B9>=0),1, 0);
            A9.Name = "A9";
			
            FormulaData A10 = IF((B10>=0),1, 0);
            A10.Name = "A10";

            FormulaData A11 = IF((B11>=0),1, 0);
            A11.Name = "A11";
			
            FormulaData A12 = IF((B12>=0),1, 0);
            A12.Name = "A12";
			
            FormulaData A13 = IF((B13>=0),1, 0);
            A13.Name = "A13";

            FormulaData A14 = IF((B14>=0),1, 0);
            A14.Name = "A14";

            FormulaData A15 = IF((B15>=0),1, 0);
            A15.Name = "A15";

            FormulaData A16 = IF((B16>=0),1, 0);
            A16.Name = "A16";
			
            FormulaData A17 = IF((B17>=0),1, 0);		
            A17.Name = "A17";

            FormulaData A18 = IF((B18>=0),1, 0);		
            A18.Name = "A18";			

            FormulaData A19 = IF((B19>=0),1, 0);
            A19.Name = "A19";

            FormulaData A20 = IF((B20>=0),1, 0);
            A20.Name = "A20";				

            // From here on, Total holds the count, from 0 to 20, of lookbacks whose reading is 0
            // or more. The DALDARA 1 markers compare this count with its value on the previous bar.
            Total = (A1 +A2+ A3+ A4+ A5+ A6+ A7+ A8+ A9+ A10 + A11 + A12 +A13+A14 + A15 + A16 + A17 + A18 + A19 +A20);
            Total.Name = "Total";
            Total.SetAttrs( "Width3,ColorBlack" );

            FormulaData  Total2 = MA(Total,5);
            Total2.Name = "TotalA";
            Total2.SetAttrs( "Width3,ColorRed" );

            // An unchanged close counts as up. Closeup and CloseDn are complements, so every bar
            // is either up or down.
            FormulaData Closeup = CLOSE >= REF(CLOSE,1);
            Closeup.Name = "Closeup";
			
            FormulaData CloseDn = CLOSE < REF(CLOSE,1);
            CloseDn.Name = "CloseDn";
			
            // The nested IF picks a single branch from DALDARA. DALDARA 1 marks a bar when the count fell
            // from the previous bar, and DALDARA n from 2 to 21 reads A(n-1), which covers 4*(n-1)
            // bars. For example, DALDARA 5 reads A4 over 16 bars. Every other DALDARA value yields NaN, so
            // no marker is drawn.
            FormulaData Dotsdark = 	IF((DALDARA==1) &  Total < REF(Total,1)  & Closeup , STOCK, IF((DALDARA==2) & A1 == 0 & Closeup, STOCK, IF((DALDARA==3) & A2 == 0 & Closeup,STOCK, IF((DALDARA==4) & A3 == 0 & Closeup,STOCK, IF((DALDARA==5) & A4 == 0 & Closeup,STOCK, IF((DALDARA==6) & A5 == 0 & Closeup,STOCK, IF((DALDARA==7) & A6 == 0 & Closeup,STOCK, IF((DALDARA==8) & A7 == 0 & Closeup,STOCK, IF((DALDARA==9) & A8 == 0 & Closeup,STOCK, IF((DALDARA==10) & A9 == 0 & Closeup,STOCK, IF((DALDARA==11) & A10 == 0 & Closeup,STOCK, IF((DALDARA==12) & A11 == 0 & Closeup,STOCK, IF((DALDARA==13) & A12 == 0 & Closeup,STOCK, IF((DALDARA==14) & A13 == 0 & Closeup,STOCK, IF((DALDARA==15) & A14 == 0 & Closeup,STOCK, IF((DALDARA==16) & A15 == 0 & Closeup,STOCK, IF((DALDARA==17) & A16 == 0 & Closeup,STOCK, IF((DALDARA==18) & A17 == 0 & Closeup,STOCK, IF((DALDARA==19) & A18 == 0  & Closeup,STOCK, IF((DALDARA==20) & A19 == 0 & Closeup,STOCK, IF((DALDARA==21) & A20 == 0 & Closeup,STOCK, double.NaN)))))))))))))))))))));
            // The four marker series split into up-close and down-close bars and into weak and
            // strong readings. Each bar therefore meets at most one of the four, given a single
            // DALDARA value.
            Dotsdark.Name = "AA1";
            Dotsdark.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed" );
			
            // The tests match Dotsdark but require a down close. For example, DALDARA 3 with A2 at
            // 0 and a close below the previous one marks the bar here and not in Dotsdark.
            FormulaData Dotslight = 	IF((DALDARA==1) &  Total < REF(Total,1)  & CloseDn , STOCK, IF((DALDARA==2) & A1 == 0 & CloseDn, STOCK, IF((DALDARA==3) & A2 == 0 & CloseDn,STOCK, IF((DALDARA==4) & A3 == 0 & CloseDn,STOCK, IF((DALDARA==5) & A4 == 0 & CloseDn,STOCK, IF((DALDARA==6) & A5 == 0 & CloseDn,STOCK, IF((DALDARA==7) & A6 == 0 & CloseDn,STOCK, IF((DALDARA==8) & A7 == 0 & CloseDn,STOCK, IF((DALDARA==9) & A8 == 0 & CloseDn,STOCK, IF((DALDARA==10) & A9 == 0 & CloseDn,STOCK, IF((DALDARA==11) & A10 == 0 & CloseDn,STOCK, IF((DALDARA==12) & A11 == 0 & CloseDn,STOCK, IF((DALDARA==13) & A12 == 0 & CloseDn,STOCK, IF((DALDARA==14) & A13 == 0 & CloseDn,STOCK, IF((DALDARA==15) & A14 == 0 & CloseDn,STOCK, IF((DALDARA==16) & A15 == 0 & CloseDn,STOCK, IF((DALDARA==17) & A16 == 0 & CloseDn,STOCK, IF((DALDARA==18) & A17 == 0 & CloseDn,STOCK, IF((DALDARA==19) & A18 == 0  & CloseDn,STOCK, IF((DALDARA==20) & A19 == 0 & CloseDn,STOCK, IF((DALDARA==21) & A20 == 0 & CloseDn,STOCK, double.NaN)))))))))))))))))))));
            Dotslight.Name = "AA2";
            Dotslight.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed" );
			
            // These strong-reading branches are the complement of the weak ones above. For DALDARA 1
            // the test is Total >= previous Total, and for the rest it is An == 1.
            FormulaData Dotsdark2 = 	IF((DALDARA==1) &  Total >= REF(Total,1)  & Closeup , STOCK, IF((DALDARA==2) & A1 == 1 & Closeup,STOCK, IF((DALDARA==3) & A2 == 1 & Closeup,STOCK, IF((DALDARA==4) & A3 == 1 & Closeup,STOCK, IF((DALDARA==5) & A4 == 1 & Closeup,STOCK, IF((DALDARA==6) & A5 == 1 & Closeup,STOCK, IF((DALDARA==7) & A6 == 1 & Closeup,STOCK, IF((DALDARA==8) & A7 == 1 & Closeup,STOCK, IF((DALDARA==9) & A8 == 1 & Closeup,STOCK, IF((DALDARA==10) & A9 == 1 & Closeup,STOCK, IF((DALDARA==11) & A10 == 1 & Closeup,STOCK, IF((DALDARA==12) & A11 == 1 & Closeup,STOCK, IF((DALDARA==13) & A12 == 1 & Closeup,STOCK, IF((DALDARA==14) & A13 == 1 & Closeup,STOCK, IF((DALDARA==15) & A14 == 1  & Closeup,STOCK, IF((DALDARA==16) & A15 == 1 & Closeup,STOCK, IF((DALDARA==17) & A16 == 1 & Closeup,STOCK, IF((DALDARA==18) & A17 == 1 & Closeup,STOCK, IF((DALDARA==19) & A18 == 1  & Closeup,STOCK, IF((DALDARA==20) & A19 == 1 & Closeup,STOCK, IF((DALDARA==21) & A20 == 1 & Closeup,STOCK, double.NaN)))))))))))))))))))));
            Dotsdark2.Name = "AA3";
            Dotsdark2.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue" );
			
            // Example for DALDARA 1: a count of 15 on the previous bar and 13 now marks the bar in
            // Dotsdark or Dotslight, depending on the close. If the count holds at 15 or rises,
            // Dotsdark2 or Dotslight2 marks it instead.
            FormulaData Dotslight2 = 	IF((DALDARA==1) &  Total >= REF(Total,1)  & CloseDn , STOCK, IF((DALDARA==2) & A1 == 1 & CloseDn,STOCK, IF((DALDARA==3) & A2 == 1 & CloseDn,STOCK, IF((DALDARA==4) & A3 == 1 & CloseDn,STOCK, IF((DALDARA==5) & A4 == 1 & CloseDn,STOCK, IF((DALDARA==6) & A5 == 1 & CloseDn,STOCK, IF((DALDARA==7) & A6 == 1 & CloseDn,STOCK, IF((DALDARA==8) & A7 == 1 & CloseDn,STOCK, IF((DALDARA==9) & A8 == 1 & CloseDn,STOCK, IF((DALDARA==10) & A9 == 1 & CloseDn,STOCK, IF((DALDARA==11) & A10 == 1 & CloseDn,STOCK, IF((DALDARA==12) & A11 == 1 & CloseDn,STOCK, IF((DALDARA==13) & A12 == 1 & CloseDn,STOCK, IF((DALDARA==14) & A13 == 1 & CloseDn,STOCK, IF((DALDARA==15) & A14 == 1  & CloseDn,STOCK, IF((DALDARA==16) & A15 == 1 & CloseDn,STOCK, IF((DALDARA==17) & A16 == 1 & CloseDn,STOCK, IF((DALDARA==18) & A17 == 1 & CloseDn,STOCK, IF((DALDARA==19) & A18 == 1  & CloseDn,STOCK, IF((DALDARA==20) & A19 == 1 & CloseDn,STOCK, IF((DALDARA==21) & A20 == 1 & CloseDn,STOCK, double.NaN)))))))))))))))))))));
            Dotslight2.Name = "AA4";
            Dotslight2.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue" );
			
            // DALDARA 22 places the close against the space between DD and DD1. A close exactly equal
            // to PLmx falls in the upper group. A close equal to PLmn that is below PLmx is gold.
            FormulaData Kumotop = IF((DALDARA==22) & (CLOSE < PLmn) & Closeup, STOCK, double.NaN);
            // Example with PLmn 99 and PLmx 101: a close of 98 is in the red pair, 100 is gold and
            // 101 is blue. Where DD equals DD1, the gold band is empty and every close falls in
            // red or blue.
            Kumotop.Name = "AA5";
            Kumotop.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

            FormulaData Kumotop2 = IF((DALDARA==22) & (CLOSE < PLmn) & CloseDn, STOCK, double.NaN);
            Kumotop2.Name = "AA6";
            Kumotop2.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed" );
			
            // Kumobot and Kumobot2 test the close at or above the upper bound, so the three
            // position tests leave no gap and never overlap.
            FormulaData Kumobot = IF((DALDARA==22) & (CLOSE >= PLmx) & Closeup, STOCK, double.NaN);
            Kumobot.Name = "AA7";
            Kumobot.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			
            FormulaData Kumobot2 = IF((DALDARA==22) & (CLOSE >= PLmx) & CloseDn, STOCK, double.NaN);
            Kumobot2.Name = "AA8";
            Kumobot2.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			
            FormulaData Kumose = IF((DALDARA==22) & (CLOSE >= PLmn) & (CLOSE < PLmx) & Closeup, STOCK, double.NaN);
            Kumose.Name = "AA9";
            Kumose.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			
            FormulaData Kumose2 = IF((DALDARA==22) & (CLOSE >= PLmn) & (CLOSE < PLmx) & CloseDn, STOCK, double.NaN);
            Kumose2.Name = "AA10";
            Kumose2.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // DALDARA 23 applies the same three-way split against the lower and higher of Tenkan and
            // Kijun, with the same edge cases at equality.
            FormulaData Kumotop3 = IF((DALDARA==23) & (CLOSE < MnTK) & Closeup, STOCK, double.NaN);
            // Example with Tenkan 104 and Kijun 100: a close of 99 is red, 102 is gold and 104 is
            // blue. When Tenkan equals Kijun, no close is gold.
            Kumotop3.Name = "AA11";
            Kumotop3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			
            FormulaData Kumotop4 = IF((DALDARA==23) & (CLOSE < MnTK) & CloseDn, STOCK, double.NaN);
            Kumotop4.Name = "AA12";
            Kumotop4.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed" );
			
            FormulaData Kumobot3 = IF((DALDARA==23) & (CLOSE >= MxTK) & Closeup, STOCK, double.NaN);
            Kumobot3.Name = "AA13";
            Kumobot3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			
            FormulaData Kumobot4 = IF((DALDARA==23) & (CLOSE >= MxTK) & CloseDn, STOCK, double.NaN);
            Kumobot4.Name = "AA14";
            Kumobot4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			
            FormulaData Kumose3 = IF((DALDARA==23) & (CLOSE >= MnTK) & (CLOSE < MxTK) & Closeup, STOCK, double.NaN);
            Kumose3.Name = "AA15";
            Kumose3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			
            FormulaData Kumose4 = IF((DALDARA==23) & (CLOSE >= MnTK) & (CLOSE < MxTK) & CloseDn, STOCK, double.NaN);
            Kumose4.Name = "AA16";
            Kumose4.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			
            SETTEXTVISIBLE(Dotsdark,false);
            SETTEXTVISIBLE(Dotslight,false);
            SETTEXTVISIBLE(Dotsdark2,false);
            SETTEXTVISIBLE(Dotslight2,false);
            SETTEXTVISIBLE(Kumotop,false);
            SETTEXTVISIBLE(Kumotop2,false);
            SETTEXTVISIBLE(Kumobot,false);
            SETTEXTVISIBLE(Kumobot2,false);
            SETTEXTVISIBLE(Kumose,false);
            SETTEXTVISIBLE(Kumose2,false);
            SETTEXTVISIBLE(Kumotop3,false);
            SETTEXTVISIBLE(Kumotop4,false);
            SETTEXTVISIBLE(Kumobot3,false);
            SETTEXTVISIBLE(Kumobot4,false);
            SETTEXTVISIBLE(Kumose3,false);
            SETTEXTVISIBLE(Kumose4,false);

            // The series listed here make up the result. Ordering scores, lookback readings,
            // counts and flags only shape the levels and markers, and are not part of it.
            return (new FormulaPackage(new FormulaData[]{MID, HL, LL,HL2,LL2,Val7,Val6,Val5,Val4,Val3,Val2,Val1,Fill1,
                                       Fill2,Fill3,Fill4,Fill5,Fill6,DD,DD1,WD,PLFillUp,PLFillDn,
                                       Dotsdark,Dotslight,Dotsdark2,Dotslight2,Kumotop,Kumotop2,Kumobot,Kumobot2,Kumose,Kumose2,
                                       Kumotop3,Kumotop4,Kumobot3,Kumobot4,Kumose3,Kumose4}, ""));
        }
		
        /// <summary>
        /// The name is fixed and does not depend on any parameter.
        /// </summary>
        public override string LongName
        {
            get { return "Clouds"; }
        }
		
        public override string Description
        {
            get { return ""; }
        }
    }
}
