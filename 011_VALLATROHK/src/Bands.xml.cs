/*
 * Two chart formulas that draw two envelopes around the close. Each envelope has a centre from
 * MA(CLOSE, period) with bounds at that centre plus and minus a multiple of STDP(CLOSE, period),
 * and the wider envelopes are split into shaded zones at 30, 50 and 70 percent of their height.
 * Both classes read periods and multipliers from public fields named like the parameters their
 * constructors register. Each Run assigns the provider before it reads base.CLOSE. The second
 * class repeats the first one's envelope code unchanged, then adds two EMAs of the close, a
 * three-state value per bar and eighteen conditional copies of STOCK that recolour bars.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System.ComponentModel;

namespace VALLATRO.HK
{
	/// <summary>
	/// Draws only the envelopes: a black pair over N1 at P, a black pair over N1 at P2, a blue pair
	/// over N2 at P2, and three stacked fills inside each P2 pair.
	/// </summary>
	[UserCategory("HK")]
	public class HK_Dual_BB_Welvalio_Colors : JalveVel.Edge.Scripting.FormulaBase
	{
		/// <summary>
		/// N1 is the period for the black series and N2 the period for the blue ones. These fields
		/// are never assigned in this class, so Run uses whatever values reach them from outside.
		/// </summary>
		public double N1;
		public double N2;
		/// <summary>
		/// P and P2 multiply STDP. P ranges up to 3 and P2 starts at 1.8, so P can exceed P2, and
		/// then the P pair lies outside the P2 pair.
		/// </summary>
		public double P;
		public double P2;
		public HK_Dual_BB_Welvalio_Colors()
		{
			// Each name string is spelled exactly like a public field, followed by the strings 60,
			// 0 and 100.
			this.AddParam("N1", "60", "0", "100", "", (FormulaParamType)( 0));
			this.AddParam("N2", "20", "0", "100", "", (FormulaParamType)( 0));
			this.AddParam("P", "1", ".8", "3", "", (FormulaParamType)( 0));
			this.AddParam("P2", "2", "1.8", "4", "", (FormulaParamType)( 0));
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			base.DataProvider = DP;
			// hh, ll, hh2 and ll2 all use the same centre and STDP(CLOSE, N1) and differ only in
			// the multiplier.
			FormulaData mid = FormulaBase.MA(base.CLOSE, this.N1);
			mid.Name = "MID";
			// Example: mid 100 and STDP 4 give hh 104 and ll 96 at P = 1, and hh2 108 and ll2 92
			// at P2 = 2.
			FormulaData hh = mid + (FormulaData)( this.P) * FormulaBase.STDP(base.CLOSE, this.N1);
			hh.Name = "HH";
			hh.SetAttrs("width3,colorBlack");
			FormulaData ll = mid - (FormulaData)( this.P) * FormulaBase.STDP(base.CLOSE, this.N1);
			ll.Name = "LL";
			ll.SetAttrs("width3,colorBlack");
			FormulaData hh2 = mid + (FormulaData)( this.P2) * FormulaBase.STDP(base.CLOSE, this.N1);
			hh2.Name = "HH2";
			hh2.SetAttrs("width3,colorBlack");
			FormulaData ll2 = mid - (FormulaData)( this.P2) * FormulaBase.STDP(base.CLOSE, this.N1);
			ll2.Name = "LL2";
			ll2.SetAttrs("width3,colorBlack");
			// The N2 side gets only the P2 pair, with no equivalent of hh and ll.
			FormulaData midB = FormulaBase.MA(base.CLOSE, this.N2);
			midB.Name = "MIDb";
			FormulaData hh2b = midB + (FormulaData)( this.P2) * FormulaBase.STDP(base.CLOSE, this.N2);
			hh2b.Name = "HH2b";
			hh2b.SetAttrs("width3,colorBlue");
			FormulaData ll2b = midB - (FormulaData)( this.P2) * FormulaBase.STDP(base.CLOSE, this.N2);
			ll2b.Name = "LL2b";
			ll2b.SetAttrs("width3,colorBlue");
			// height equals 2 × P2 × STDP(CLOSE, N1), and every zone line is measured up from ll2.
			// With the numbers above, height is 16, a3 is 96.8, a5 is 100 and a7 is 103.2. a5
			// always works out to mid, and a3 and a7 sit 0.4 × P2 deviations either side of it.
			FormulaData height = hh2 - ll2;
			height.Name = "Height";
			FormulaData a3 = ll2 + height * (FormulaData)( 0.3);
			a3.Name = "A3";
			a3.SetAttrs("Width2,ColorRed");
			FormulaData a5 = ll2 + height * (FormulaData)( 0.5);
			a5.Name = "A5";
			a5.SetAttrs("Width3,ColorBlack");
			FormulaData a7 = ll2 + height * (FormulaData)( 0.7);
			a7.Name = "A7";
			a7.SetAttrs("Width2,ColorGreen");
			// Same zoning on the blue envelope, using heightB and ll2b.
			FormulaData heightB = hh2b - ll2b;
			heightB.Name = "Heightb";
			FormulaData a3b = ll2b + heightB * (FormulaData)( 0.3);
			a3b.Name = "A3b";
			a3b.SetAttrs("Width2,ColorRed");
			FormulaData a5b = ll2b + heightB * (FormulaData)( 0.5);
			a5b.Name = "A5b";
			a5b.SetAttrs("Width3,ColorBlue");
			FormulaData a7b = ll2b + heightB * (FormulaData)( 0.7);
			a7b.Name = "A7b";
			a7b.SetAttrs("Width2,ColorGreen");
			// The three fills stack from hh2 to a7, a7 to a3 and a3 to ll2, so together they cover
			// the outer band without overlapping. Each passes the constant 1.0 where fillUp later
			// passes a comparison.
			FormulaData fillUpper = this.FILLRGN((FormulaData)( 1.0), hh2, a7);
			fillUpper.SetAttrs("ExtendLR,Brush#157FFF00");
			FormulaData fillMiddle = this.FILLRGN((FormulaData)( 1.0), a3, a7);
			fillMiddle.SetAttrs("ExtendLR,Brush#15FFFF00");
			FormulaData fillLower = this.FILLRGN((FormulaData)( 1.0), a3, ll2);
			fillLower.SetAttrs("ExtendLR,Brush#15FF0000");
			FormulaData fillUpperB = this.FILLRGN((FormulaData)( 1.0), hh2b, a7b);
			// The blue-side brushes differ from the black-side ones only in their first two hex
			// digits, 35 against 15.
			fillUpperB.SetAttrs("ExtendLR,Brush#357FFF00");
			FormulaData fillMiddleB = this.FILLRGN((FormulaData)( 1.0), a3b, a7b);
			fillMiddleB.SetAttrs("ExtendLR,Brush#35FFFF00");
			FormulaData fillLowerB = this.FILLRGN((FormulaData)( 1.0), a3b, ll2b);
			fillLowerB.SetAttrs("ExtendLR,Brush#35FF0000");
			// Text is switched off for each of the twelve line series placed in the package. The
			// fills get no such call.
			this.SETTEXTVISIBLE(hh, false);
			this.SETTEXTVISIBLE(ll, false);
			this.SETTEXTVISIBLE(hh2, false);
			this.SETTEXTVISIBLE(ll2, false);
			this.SETTEXTVISIBLE(a3, false);
			this.SETTEXTVISIBLE(a5, false);
			this.SETTEXTVISIBLE(a7, false);
			this.SETTEXTVISIBLE(hh2b, false);
			this.SETTEXTVISIBLE(ll2b, false);
			this.SETTEXTVISIBLE(a3b, false);
			this.SETTEXTVISIBLE(a5b, false);
			this.SETTEXTVISIBLE(a7b, false);
			// The package holds the six envelope bounds, then the six zone lines, then the six
			// fills.
			return new FormulaPackage(new FormulaData[]
			{
				hh,
				ll,
				hh2,
				ll2,
				hh2b,
				ll2b,
				a3,
				a5,
				a7,
				a3b,
				a5b,
				a7b,
				fillUpper,
				fillMiddle,
				fillLower,
				fillUpperB,
				fillMiddleB,
				fillLowerB
			}, "");
		}

		/// <summary>
		/// Both classes return the same LongName, so this text alone does not tell them apart.
		/// </summary>
		public override string LongName
		{
			get
			{
				return "Bands";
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
    /// <summary>
    /// Adds EMA-based colouring to the same envelopes. The extra field DALDARA decides which of the
    /// three Sys values recolours the bars.
    /// </summary>
    [UserCategory("HK")]
    public class DALDARA_HK_Dual_BB_Welvalio_Colors_w_3_6_EMAs : JalveVel.Edge.Scripting.FormulaBase
    {
        public double N1;
        public double N2;
        public double P;
        public double P2;
        /// <summary>
        /// Only the values 1, 2 and 3 are tested. Because this is a double, a value such as 2.5
        /// matches no group, just as 0 matches none.
        /// </summary>
        public double DALDARA;
        public DALDARA_HK_Dual_BB_Welvalio_Colors_w_3_6_EMAs()
        {
            this.AddParam("N1", "60", "0", "100", "", (FormulaParamType)(0));
            this.AddParam("N2", "20", "0", "100", "", (FormulaParamType)(0));
            this.AddParam("P", "1", ".8", "3", "", (FormulaParamType)(0));
            this.AddParam("P2", "2", "1.8", "4", "", (FormulaParamType)(0));
            // DALDARA picks the colouring rule: 1 uses the EMAs, 2 the N2 zones and 3 the N1 zones.
            AddParam("DALDARA", "1", "0", "3", "", (FormulaParamType)(0));
        }

        /// <summary>
        /// Run rebuilds the same bands and zones as HK_Dual_BB_Welvalio_Colors, then adds the 3 and 6
        /// period EMAs and bar colouring chosen by DALDARA. Changes to the band section should be kept
        /// in step with the other class.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Up to the SETTEXTVISIBLE block this matches the first class step for step. Sys2 and
            // Sys3 below take a3, a7, a3b and a7b from it as thresholds, so changing the 0.3 or
            // 0.7 fractions moves where bars change colour.
            base.DataProvider = DP;
            FormulaData mid = FormulaBase.MA(base.CLOSE, this.N1);
            mid.Name = "MID";
            FormulaData hh = mid + (FormulaData)(this.P) * FormulaBase.STDP(base.CLOSE, this.N1);
            hh.Name = "HH";
            hh.SetAttrs("width3,colorBlack");
            FormulaData ll = mid - (FormulaData)(this.P) * FormulaBase.STDP(base.CLOSE, this.N1);
            ll.Name = "LL";
            ll.SetAttrs("width3,colorBlack");
            FormulaData hh2 = mid + (FormulaData)(this.P2) * FormulaBase.STDP(base.CLOSE, this.N1);
            hh2.Name = "HH2";
            hh2.SetAttrs("width3,colorBlack");
            FormulaData ll2 = mid - (FormulaData)(this.P2) * FormulaBase.STDP(base.CLOSE, this.N1);
            ll2.Name = "LL2";
            ll2.SetAttrs("width3,colorBlack");
            FormulaData midB = FormulaBase.MA(base.CLOSE, this.N2);
            midB.Name = "MIDb";
            FormulaData hh2b = midB + (FormulaData)(this.P2) * FormulaBase.STDP(base.CLOSE, this.N2);
            hh2b.Name = "HH2b";
            hh2b.SetAttrs("width3,colorBlue");
            FormulaData ll2b = midB - (FormulaData)(this.P2) * FormulaBase.STDP(base.CLOSE, this.N2);
            ll2b.Name = "LL2b";
            ll2b.SetAttrs("width3,colorBlue");
            FormulaData height = hh2 - ll2;
            height.Name = "Height";
            FormulaData a3 = ll2 + height * (FormulaData)(0.3);
            a3.Name = "A3";
            a3.SetAttrs("Width2,ColorRed");
            FormulaData a5 = ll2 + height * (FormulaData)(0.5);
            a5.Name = "A5";
            a5.SetAttrs("Width3,ColorBlack");
            FormulaData a7 = ll2 + height * (FormulaData)(0.7);
            a7.Name = "A7";
            a7.SetAttrs("Width2,ColorGreen");
            FormulaData heightB = hh2b - ll2b;
            heightB.Name = "Heightb";
            FormulaData a3b = ll2b + heightB * (FormulaData)(0.3);
            a3b.Name = "A3b";
            a3b.SetAttrs("Width2,ColorRed");
            FormulaData a5b = ll2b + heightB * (FormulaData)(0.5);
            a5b.Name = "A5b";
            a5b.SetAttrs("Width3,ColorBlue");
            FormulaData a7b = ll2b + heightB * (FormulaData)(0.7);
            a7b.Name = "A7b";
            a7b.SetAttrs("Width2,ColorGreen");
            FormulaData fillUpper = this.FILLRGN((FormulaData)(1.0), hh2, a7);
            fillUpper.SetAttrs("ExtendLR,Brush#157FFF00");
            FormulaData fillMiddle = this.FILLRGN((FormulaData)(1.0), a3, a7);
            fillMiddle.SetAttrs("ExtendLR,Brush#15FFFF00");
            FormulaData fillLower = this.FILLRGN((FormulaData)(1.0), a3, ll2);
            fillLower.SetAttrs("ExtendLR,Brush#15FF0000");
            FormulaData fillUpperB = this.FILLRGN((FormulaData)(1.0), hh2b, a7b);
            fillUpperB.SetAttrs("ExtendLR,Brush#357FFF00");
            FormulaData fillMiddleB = this.FILLRGN((FormulaData)(1.0), a3b, a7b);
            fillMiddleB.SetAttrs("ExtendLR,Brush#35FFFF00");
            FormulaData fillLowerB = this.FILLRGN((FormulaData)(1.0), a3b, ll2b);
            fillLowerB.SetAttrs("ExtendLR,Brush#35FF0000");
            this.SETTEXTVISIBLE(hh, false);
            this.SETTEXTVISIBLE(ll, false);
            this.SETTEXTVISIBLE(hh2, false);
            this.SETTEXTVISIBLE(ll2, false);
            this.SETTEXTVISIBLE(a3, false);
            this.SETTEXTVISIBLE(a5, false);
            this.SETTEXTVISIBLE(a7, false);
            this.SETTEXTVISIBLE(hh2b, false);
            this.SETTEXTVISIBLE(ll2b, false);
            this.SETTEXTVISIBLE(a3b, false);
            this.SETTEXTVISIBLE(a5b, false);
            this.SETTEXTVISIBLE(a7b, false);


            // Both periods, 3 and 6, are fixed here rather than taken from the parameters.
            FormulaData ma1 = EMA(CLOSE, 3);
            ma1.Name = "MA1";
            ma1.SetAttrs("Width2,ColorBlue");
            FormulaData ma2 = EMA(CLOSE, 6);
            ma2.Name = "MA2";
            ma2.SetAttrs("Width2,ColorRed");
            // maMax and maMin hold the larger and smaller of ma1 and ma2 on each bar. They are not
            // in the package and feed only Sys1.
            FormulaData maMax = MAX(new FormulaData[]
			{
				ma1,
				ma2
			});
            maMax.Name = "MAmx";
            FormulaData maMin = MIN(new FormulaData[]
			{
				ma1,
				ma2
			});
            maMin.Name = "MAmn";
            // fillUp uses ma1 as the upper edge while ma1 > ma2, and fillDown swaps the edges
            // while ma2 > ma1. On a bar where the two are equal, neither condition holds.
            FormulaData fillUp = FILLRGN(ma1 > ma2, ma1, ma2);
            fillUp.SetAttrs("Brush#500000FF");
            FormulaData fillDown = FILLRGN(ma2 > ma1, ma2, ma1);
            fillDown.SetAttrs("Brush#50FF0000");
            SETTEXTVISIBLE(ma1, false);
            SETTEXTVISIBLE(ma2, false);

            // Sys1 is 1 when the close is at or above both EMAs, −1 when it is below both, and 0
            // otherwise. With ma1 10 and ma2 12, a close of 12 gives 1, 11 gives 0 and 9.5 gives
            // −1. When both EMAs equal the close, the first test wins and the result is 1.
            FormulaData Sys1 = IF(CLOSE >= maMax, (FormulaData)(1.0), IF(CLOSE < maMin, (FormulaData)(-1.0), (FormulaData)(0.0)));
            Sys1.Name = "Sys1";

            // Same rule against the blue zone lines. With midB 50, STDP 2 and P2 2, ll2b is 46 and
            // heightB is 8, so a3b is 48.4 and a7b is 51.6. A close of 52 then gives 1, 48.4 gives
            // 0 and 48 gives −1.
            FormulaData Sys2 = IF(CLOSE >= a7b, (FormulaData)(1.0), IF((CLOSE < a3b), (FormulaData)(-1.0), (FormulaData)(0.0)));
            Sys2.Name = "Sys2";

            // Same rule against the black zone lines: with the earlier numbers, at or above 103.2
            // gives 1 and below 96.8 gives −1.
            FormulaData Sys3 = IF(CLOSE >= a7, (FormulaData)(1.0), (IF(CLOSE < a3, (FormulaData)(-1.0), (FormulaData)(0.0))));
            Sys3.Name = "Sys3";

            // The two tests are complementary (>= against <), so on any bar where both sides are
            // numbers exactly one holds. An unchanged close counts as up.
            FormulaData Closeup = CLOSE >= REF(CLOSE, 1);
            Closeup.Name = "Closeup";
            FormulaData CloseDn = CLOSE < REF(CLOSE, 1);
            CloseDn.Name = "CloseDn";

            // The eighteen AA series split into three groups of six, one group per DALDARA value.
            // Within a group, Sys takes one of three values and the close direction one of two, so
            // each bar matches at most one series. All the other series are NaN on that bar and
            // draw nothing. DALDARA is allowed to be 0, and then no bar is recoloured.
            FormulaData AA1 = IF((DALDARA == 1) & (Sys1 == -1)&Closeup, STOCK, double.NaN);
            // The colouring follows one pattern in every group: −1 is DarkRed, 1 is Blue and 0 is
            // Gold. The up-close series of each pair uses a white brush, and the down-close one
            // uses a brush matching its outline colour.
            AA1.Name = "AA1"; AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            FormulaData AA2 = IF((DALDARA == 1) & (Sys1 == -1)&CloseDn, STOCK, double.NaN);
            AA2.Name = "AA2"; AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            FormulaData AA3 = IF((DALDARA == 1) & (Sys1 == 1)&Closeup, STOCK, double.NaN);
            AA3.Name = "AA3"; AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA4 = IF((DALDARA == 1) & (Sys1 == 1)&CloseDn, STOCK, double.NaN);
            AA4.Name = "AA4"; AA4.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");

            FormulaData AA5 = IF((DALDARA == 1) & (Sys1 == 0)&Closeup, STOCK, double.NaN);
            AA5.Name = "AA5"; AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA6 = IF((DALDARA == 1) & (Sys1 == 0)&CloseDn, STOCK, double.NaN);
            AA6.Name = "AA6"; AA6.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");


            // This group mirrors the first one but is gated on DALDARA 2 and reads Sys2.
            FormulaData AA7 = IF((DALDARA == 2) & (Sys2 == -1)&Closeup, STOCK, double.NaN);
            AA7.Name = "AA7"; AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            FormulaData AA8 = IF((DALDARA == 2) & (Sys2 == -1)&CloseDn, STOCK, double.NaN);
            AA8.Name = "AA8"; AA8.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            FormulaData AA9 = IF((DALDARA == 2) & (Sys2 == 1)&Closeup, STOCK, double.NaN);
            AA9.Name = "AA9"; AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA10 = IF((DALDARA == 2) & (Sys2 == 1)&CloseDn, STOCK, double.NaN);
            AA10.Name = "AA10"; AA10.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");

            FormulaData AA11 = IF((DALDARA == 2) & (Sys2 == 0)&Closeup, STOCK, double.NaN);
            AA11.Name = "AA11"; AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA12 = IF((DALDARA == 2) & (Sys2 == 0)&CloseDn, STOCK, double.NaN);
            AA12.Name = "AA12"; AA12.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // This group mirrors the first one but is gated on DALDARA 3 and reads Sys3.
            FormulaData AA13 = IF((DALDARA == 3) & (Sys3 == -1)&Closeup, STOCK, double.NaN);
            AA13.Name = "AA13"; AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            FormulaData AA14 = IF((DALDARA == 3) & (Sys3 == -1)&CloseDn, STOCK, double.NaN);
            AA14.Name = "AA14"; AA14.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            FormulaData AA15 = IF((DALDARA == 3) & (Sys3 == 1)&Closeup, STOCK, double.NaN);
            AA15.Name = "AA15"; AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA16 = IF((DALDARA == 3) & (Sys3 == 1)&CloseDn, STOCK, double.NaN);
            AA16.Name = "AA16"; AA16.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");

            FormulaData AA17 = IF((DALDARA == 3) & (Sys3 == 0)&Closeup, STOCK, double.NaN);
            AA17.Name = "AA17"; AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA18 = IF((DALDARA == 3) & (Sys3 == 0)&CloseDn, STOCK, double.NaN);
            AA18.Name = "AA18"; AA18.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // Text is hidden for all eighteen AA series.
            SETTEXTVISIBLE(AA1, false);
            SETTEXTVISIBLE(AA2, false);

            SETTEXTVISIBLE(AA3, false);
            SETTEXTVISIBLE(AA4, false);

            SETTEXTVISIBLE(AA5, false);
            SETTEXTVISIBLE(AA6, false);

            SETTEXTVISIBLE(AA7, false);
            SETTEXTVISIBLE(AA8, false);

            SETTEXTVISIBLE(AA9, false);
            SETTEXTVISIBLE(AA10, false);

            SETTEXTVISIBLE(AA11, false);
            SETTEXTVISIBLE(AA12, false);

            SETTEXTVISIBLE(AA13, false);
            SETTEXTVISIBLE(AA14, false);

            SETTEXTVISIBLE(AA15, false);
            SETTEXTVISIBLE(AA16, false);

            SETTEXTVISIBLE(AA17, false);
            SETTEXTVISIBLE(AA18, false);

            // The eighteen envelope items keep the first class's order. Next come the two EMAs and
            // their fills, then AA1 to AA18. The trailing comma after AA18 is legal in a C# array
            // initializer.
            return new FormulaPackage(new FormulaData[]
            {
                hh,
                ll,
                hh2,
                ll2,
                hh2b,
                ll2b,
                a3,
                a5,
                a7,
                a3b,
                a5b,
                a7b,
                fillUpper,
                fillMiddle,
                fillLower,
                fillUpperB,
                fillMiddleB,
                fillLowerB,
                ma1,
                ma2,
                fillUp,
                fillDown,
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
                AA16,
                AA17,
                AA18,

            }, "");

        }

        /// <summary>
        /// This returns the same text as the first class's LongName.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Bands";
            }
        }

        /// <summary>
        /// The Description is empty, as in the first class.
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
