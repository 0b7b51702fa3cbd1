/*
 * Computes six smoothed, time-shifted copies of each bar's typical price, shades the band between
 * three fixed pairs of them, and marks bars by where the close sits against one chosen pair. Run
 * does all the work in one pass: it assigns the data provider, derives the six lines, builds the
 * fill regions and a max/min envelope for each pair, then evaluates eighteen conditional bar
 * series. Each bar series carries the bar itself (STOCK) where its condition holds and NaN
 * elsewhere, so only matching bars take that series' brush and colour. The constructor registers
 * eight named parameters alongside the eight public fields that Run reads.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
    /// <summary>
    /// This indicator draws six displaced smoothed lines, shades the area between each pair, and
    /// colours price bars using the pair chosen by DALDARA.
    /// </summary>
    [JalveVel.Edge.UserCategory("HK")]
    public class DALDARA_HK_Speedlines : FormulaBase
    {
        /// <summary>
        /// N1 to N6 are passed straight to BUTTERWORTHFILTER_2POLE as the periods of SL1 to SL6
        /// respectively.
        /// </summary>
        public double N1;
        public double N2;
        public double N3;
        public double N4;
        public double N5;
        public double N6;
        /// <summary>
        /// DISPLACE is the shift given to REF for every line, so all six lines move by the same
        /// number of bars. DALDARA picks the pair that drives bar colouring and is tested with ==
        /// against 1, 2 and 3.
        /// </summary>
        public double DISPLACE;
        public double DALDARA;
        /// <summary>
        /// Only registers parameters; no series are built until Run is called.
        /// </summary>
        public DALDARA_HK_Speedlines()
        {
            AddParam("N1", "3", "1", "100", "", FormulaParamType.DOUBLE);
            AddParam("N2", "5", "2", "100", "", FormulaParamType.DOUBLE);
            AddParam("N3", "15", "3", "100", "", FormulaParamType.DOUBLE);
            AddParam("N4", "25", "4", "100", "", FormulaParamType.DOUBLE);
            AddParam("N5", "60", "0", "100", "", FormulaParamType.DOUBLE);
            AddParam("N6", "100", "0", "200", "", FormulaParamType.DOUBLE);
            AddParam("Displace", "2", "0", "10", "", FormulaParamType.DOUBLE);
            AddParam("DALDARA", "1", "0", "3", "", FormulaParamType.DOUBLE);
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Set before any price series is touched, so that HIGH, LOW, CLOSE and STOCK below
            // refer to this provider's bars.
            base.DataProvider = DP;

            // Each line filters the typical price (HIGH + LOW + CLOSE) / 3 and then shifts it with
            // REF, the same operator used below for the previous close. For a bar with H 12, L 8
            // and C 10 the input is 10, and with DISPLACE 2 the filtered value computed at that
            // bar is shown two bars later.
            FormulaData SL1 = REF(this.BUTTERWORTHFILTER_2POLE((HIGH + LOW + CLOSE) / 3, N1), DISPLACE); 
            SL1.Name = "SL1";
            SL1.SetAttrs("width3,ColorCyan");
            FormulaData SL2 = REF(this.BUTTERWORTHFILTER_2POLE((HIGH + LOW + CLOSE) / 3, N2), DISPLACE); 
            SL2.Name = "SL2";
            SL2.SetAttrs("width3,ColorMagenta");
            FormulaData SL3 = REF(this.BUTTERWORTHFILTER_2POLE((HIGH + LOW + CLOSE) / 3, N3), DISPLACE); 
            SL3.Name = "SL3";
            SL3.SetAttrs("width3,ColorBlue");
            FormulaData SL4 = REF(this.BUTTERWORTHFILTER_2POLE((HIGH + LOW + CLOSE) / 3, N4), DISPLACE);
            SL4.Name = "SL4";
            SL4.SetAttrs("width3,ColorRed");
            FormulaData SL5 = REF(this.BUTTERWORTHFILTER_2POLE((HIGH + LOW + CLOSE) / 3, N5), DISPLACE); 
            SL5.Name = "SL5";
            SL5.SetAttrs("width3,ColorBlue");
            FormulaData SL6 = REF(this.BUTTERWORTHFILTER_2POLE((HIGH + LOW + CLOSE) / 3, N6), DISPLACE); 
            SL6.Name = "SL6";
            SL6.SetAttrs("width3,ColorRed");
            // Each pair gets two fills between the same two lines, one for each ordering, and both
            // tests are strict, so bars where the lines are equal get no shade. SL2_Up and SL2_Dn
            // cover SL3/SL4, and SL3_Up and SL3_Dn cover SL5/SL6, so the fill names count pairs,
            // not lines.
            FormulaData SL1_Up = FILLRGN(SL1 > SL2, SL1, SL2); 
            SL1_Up.SetAttrs("Brush#8500FFFF");
            FormulaData SL1_Dn = FILLRGN(SL2 > SL1, SL1, SL2); 
            SL1_Dn.SetAttrs("Brush#85FF00FF");
            FormulaData SL2_Up = FILLRGN(SL3 > SL4, SL3, SL4);
            SL2_Up.SetAttrs("Brush#300000FF");
            FormulaData SL2_Dn = FILLRGN(SL4 > SL3, SL3, SL4); 
            SL2_Dn.SetAttrs("Brush#30FF0000");
            FormulaData SL3_Up = FILLRGN(SL5 > SL6, SL5, SL6); 
            SL3_Up.SetAttrs("Brush#600000FF");
            FormulaData SL3_Dn = FILLRGN(SL6 > SL5, SL5, SL6); 
            SL3_Dn.SetAttrs("Brush#60FF0000");
            // Upper and lower edge of each pair, whichever line is on top. The bar tests compare
            // CLOSE with these edges rather than with a fixed line, so the zones don't depend on
            // which line of the pair is higher. For example, SL1 at 101 and SL2 at 99 give SLMax
            // 101 and SLMin 99.
            FormulaData SLMax = MAX(SL1, SL2); 
            SLMax.Name = "SLMx";
            FormulaData SLMin = MIN(SL1, SL2);
            SLMin.Name = "SLMn";
            FormulaData SLMax1 = MAX(SL3, SL4);
            SLMax1.Name = "SLMx2";
            FormulaData SLMin1 = MIN(SL3, SL4);
            SLMin1.Name = "SLMn2";
            FormulaData SLMax2 = MAX(SL5, SL6);
            SLMax2.Name = "SLMx3";
            FormulaData SLMin2 = MIN(SL5, SL6);
            SLMin2.Name = "SLMn3";
            this.SETTEXTVISIBLE(SL1, false);
            this.SETTEXTVISIBLE(SL2, false);
            this.SETTEXTVISIBLE(SL3, false);
            this.SETTEXTVISIBLE(SL4, false);
            this.SETTEXTVISIBLE(SL5, false);
            this.SETTEXTVISIBLE(SL6, false);
            // Up and down are complements: a close equal to the previous close counts as up, so
            // within each zone exactly one of its two outputs applies.
            var CloseUP1 = CLOSE >= REF(CLOSE, 1); CloseUP1.Name = "Closeup";
            var CloseDn1 = CLOSE < REF(CLOSE, 1); CloseDn1.Name = "CloseDn";


            // Each DALDARA value from 1 to 3 selects one pair of lines (SL1/SL2, SL3/SL4, SL5/SL6), so
            // exactly one block of six outputs can be non-NaN. Any other DALDARA value, including 0,
            // leaves every bar colouring series NaN and no bars are recoloured.
            var Out1 = IF(DALDARA == 1 & CLOSE >= SLMax & CloseUP1, STOCK, double.NaN); 
            Out1.Name = "AA1";
            // Within a zone, the up and down bars share a colour and differ only by brush: White
            // for up, the zone colour for down.
            Out1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var Out2 = IF(DALDARA == 1 & CLOSE >= SLMax & CloseDn1, STOCK, double.NaN); 
            Out2.Name = "AA2";
            Out2.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // With DALDARA 1, SLMax 101 and SLMin 99, a close of 102 gives Out1 after a lower or
            // equal close and Out2 after a higher one. A close of 98 gives Out3 or Out4. A close
            // of 100 falls to Out5 or Out6.
            var Out3 = IF(DALDARA == 1 & CLOSE < SLMin & CloseUP1, STOCK, double.NaN); 
            Out3.Name = "AA3";
            Out3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            var Out4 = IF(DALDARA == 1 & CLOSE < SLMin & CloseDn1, STOCK, double.NaN); 
            Out4.Name = "AA4";
            Out4.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            // A close exactly on SLMin, below SLMax, is gold. When the two lines are equal, a
            // close at that value falls into the ">= SLMax" branch.
            var Out5 = IF(DALDARA == 1 & CLOSE >= SLMin & CLOSE < SLMax & CloseUP1, STOCK, double.NaN); 
            Out5.Name = "AA5";
            Out5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            var Out6 = IF(DALDARA == 1 & CLOSE >= SLMin & CLOSE < SLMax & CloseDn1, STOCK, double.NaN); 
            Out6.Name = "AA6";
            Out6.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // These are the same six tests as the DALDARA 1 block, run against SLMax1 and SLMin1
            // from SL3/SL4. Only the mode value and the envelope change, so any edit to the zone
            // logic has to be repeated in all three blocks.
            var Out7 = IF(DALDARA == 2 & CLOSE >= SLMax1 & CloseUP1, STOCK, double.NaN); 
            Out7.Name = "AA7";
            Out7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var Out8 = IF(DALDARA == 2 & CLOSE >= SLMax1 & CloseDn1, STOCK, double.NaN); 
            Out8.Name = "AA8";
            Out8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            var Out9 = IF(DALDARA == 2 & CLOSE < SLMin1 & CloseUP1, STOCK, double.NaN); 
            Out9.Name = "AA9";
            Out9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            var Out10 = IF(DALDARA == 2 & CLOSE < SLMin1 & CloseDn1, STOCK, double.NaN); 
            Out10.Name = "AA10";
            Out10.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            var Out11 = IF(DALDARA == 2 & CLOSE >= SLMin1 & CLOSE < SLMax1 & CloseUP1, STOCK, double.NaN); 
            Out11.Name = "AA11";
            Out11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            var Out12 = IF(DALDARA == 2 & CLOSE >= SLMin1 & CLOSE < SLMax1 & CloseDn1, STOCK, double.NaN); 
            Out12.Name = "AA12";
            Out12.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // The third block, using SLMax2 and SLMin2 from SL5/SL6 with the same blue, dark red
            // and gold zones.
            var Out13 = IF(DALDARA == 3 & CLOSE >= SLMax2 & CloseUP1, STOCK, double.NaN); 
            Out13.Name = "AA13";
            Out13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var Out14 = IF(DALDARA == 3 & CLOSE >= SLMax2 & CloseDn1, STOCK, double.NaN); 
            Out14.Name = "AA14";
            Out14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            var Out15 = IF(DALDARA == 3 & CLOSE < SLMin2 & CloseUP1, STOCK, double.NaN); 
            Out15.Name = "AA15";
            Out15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            var Out16 = IF(DALDARA == 3 & CLOSE < SLMin2 & CloseDn1, STOCK, double.NaN); 
            Out16.Name = "AA16";
            Out16.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            var Out17 = IF(DALDARA == 3 & CLOSE >= SLMin2 & CLOSE < SLMax2 & CloseUP1, STOCK, double.NaN); 
            Out17.Name = "AA17";
            Out17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            var Out18 = IF(DALDARA == 3 & CLOSE >= SLMin2 & CLOSE < SLMax2 & CloseDn1, STOCK, double.NaN); 
            Out18.Name = "AA18";
            Out18.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            this.SETTEXTVISIBLE(Out1, false);
            this.SETTEXTVISIBLE(Out2, false);
            this.SETTEXTVISIBLE(Out3, false);
            this.SETTEXTVISIBLE(Out4, false);
            this.SETTEXTVISIBLE(Out5, false);
            this.SETTEXTVISIBLE(Out6, false);
            this.SETTEXTVISIBLE(Out7, false);
            this.SETTEXTVISIBLE(Out8, false);
            this.SETTEXTVISIBLE(Out9, false);
            this.SETTEXTVISIBLE(Out10, false);
            this.SETTEXTVISIBLE(Out11, false);
            this.SETTEXTVISIBLE(Out12, false);
            this.SETTEXTVISIBLE(Out13, false);
            this.SETTEXTVISIBLE(Out14, false);
            this.SETTEXTVISIBLE(Out15, false);
            this.SETTEXTVISIBLE(Out16, false);
            this.SETTEXTVISIBLE(Out17, false);
            this.SETTEXTVISIBLE(Out18, false);
            // Returns 30 series: the six lines, then the six fills, then Out1 to Out18. The
            // envelopes and the up/down tests feed the conditions but are not returned themselves.
            return new FormulaPackage(new FormulaData[] { SL1, SL2, SL3, SL4, SL5, SL6, SL1_Up, SL1_Dn, SL2_Up, SL2_Dn, SL3_Up, SL3_Dn, Out1, Out2, Out3, Out4, Out5, Out6, Out7, Out8, Out9, Out10, Out11, Out12, Out13, Out14, Out15, Out16, Out17, Out18 }, ""); 
        }
        /// <summary>
        /// Returns a fixed string that does not change with the parameters.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Ma's";
            }
        }

        /// <summary>
        /// Returns an empty string.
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
