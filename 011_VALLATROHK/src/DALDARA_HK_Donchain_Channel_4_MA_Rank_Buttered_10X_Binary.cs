/*
 * Draws a price channel from earlier highs and lows and eight Butterworth-smoothed lines of the
 * open/close midpoint, with shaded gaps between them. It can also recolour bars according to how
 * stacks of those smoothed lines are ordered. The constructor registers three integer inputs, and
 * Run does all the work in one straight pass over the provider it is given. Ten fixed filter sets
 * are each scored by their ordering and reduced to a 0/1 verdict, and DALDARA picks which verdict,
 * if any, colours the bars. Only the bands, fills, lines and bar series leave Run, while LongName
 * and Description return fixed text.
 */
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    /// <summary>
    /// Tags the class with the category string "HK". The class overrides Run, LongName and
    /// Description of FormulaBase, and its only state is the three public fields plus the provider
    /// that Run stores.
    /// </summary>
    [JalveVel.Edge.UserCategory("HK")]

    public class DALDARA_HK_Donchain_Channel_4_MA_Rank_Buttered_10X_Binary : FormulaBase
    {
               /// <summary>
               /// Window length in bars for the four channel bands. Each HHV and LLV in Run looks
               /// back over PER values of the previous bar's high or low, and no other series reads
               /// it.
               /// </summary>
               public double PER;
               /// <summary>
               /// Chooses which of the 22 filters become Ma1 to Ma8. Each selector tests it for
               /// equality with 1 to 9, so any other value (10, 0 or a fraction) takes the last
               /// branch. It changes only the drawn lines and their fills, never a score or a
               /// verdict.
               /// </summary>
               public double AMA;
               /// <summary>
               /// Bar-colouring mode, tested for equality against 1 to 12 in the AA series. Any
               /// value that matches none of them leaves all twelve AA series at NaN.
               /// </summary>
               public double DALDARA;

       
        /// <summary>
        /// Registers the three inputs with AddParam. Each call passes a name, a default, a minimum,
        /// a maximum, an empty string and an integer type. No series is created here; all of them
        /// are built later in Run.
        /// </summary>
        public DALDARA_HK_Donchain_Channel_4_MA_Rank_Buttered_10X_Binary()
        {
            // The defaults and limits are: Per 60 (10 to 100), AMA 1 (1 to 10), DALDARA 3 (0 to 12).
            // DALDARA 0 draws no coloured bars.
            AddParam("Per ", "60", "10", "100", "", FormulaParamType.Int);
            // The range 1 to 10 matches the ten outcomes of each Ma selector: 1 to 9 are matched
            // by value, and 10 is reached through the final fallback branch.
            AddParam("AMA", "1", "1", "10", "", FormulaParamType.Int);
            // The range 0 to 12 covers every mode the AA series test (1 to 12) plus 0, which none
            // of them tests.
            AddParam("DALDARA", "3", "0", "12", "", FormulaParamType.Int); 
           }


        /// <summary>
        /// Every value below is derived from PER, AMA and DALDARA, and nothing in this class assigns
        /// those fields. Per bar the flow is: channel bands, then 22 smoothed averages, then ten
        /// ranked sets of short and long averages, then one up/down verdict per set, then bar
        /// colouring for the DALDARA mode.
        /// </summary>
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // The provider is stored on the instance before any series is built, so every price
            // read and function call below comes after this assignment.
            this.DataProvider = DP;
            

            // Upper band: the highest of the previous PER highs. REF(..., 1) shifts the input back
            // one bar, so the current bar never counts toward its own band. With PER 60, the value
            // at bar t covers the highs of bars t-60 to t-1.
            FormulaData hh = HHV( REF( HIGH,1), PER);
            hh.Name = "hh";
            hh.SetAttrs("Width2,ColorBlack");
          
            // Highest of the previous PER lows. With hh it bounds the top shaded zone, and it is
            // the upper end of Height.
            FormulaData hl = HHV(REF(LOW, 1), PER);
            hl.Name = "hl";
            hl.SetAttrs("Width2,ColorBlack");
      
            // Lowest of the previous PER highs. With ll it bounds the bottom shaded zone, and it
            // is the base that DCA2 is built on.
            FormulaData lh = LLV(REF(HIGH, 1), PER);
            lh.Name = "lh";
            lh.SetAttrs("Width2,ColorBlack");
      
            // Lower band: the lowest of the previous PER lows. As long as no bar's low is above
            // its high, ll is never above lh or hl, and hh is never below them.
            FormulaData ll = LLV(REF(LOW, 1), PER);
            ll.Name = "ll";
            ll.SetAttrs("Width2,ColorBlack");

            // Height can be negative, because the highest low may sit below the lowest high over a
            // quiet stretch. For example, hl 98 and lh 100 give Height -2.
            FormulaData Height = hl - lh;
            Height.Name = "Height";

            // Midline of the inner pair, since lh + (hl - lh) * 0.5 equals (hl + lh) / 2 whatever
            // the sign of Height. For example, hl 110 and lh 100 give 105, and hl 98 with lh 100
            // give 99.
            FormulaData DCA2 = lh + Height * 0.5;
            DCA2.Name = "DCA2";
            DCA2.SetAttrs("Width2,ColorBlue");

            // The constant 1 as the condition fills every bar between hh and hl. This zone
            // therefore never switches off, unlike the conditional fills further down.
            FormulaData RGN1 = FILLRGN(1, hh, hl );
            RGN1.SetAttrs("ExtendLR,Brush#40FF0000");

            // The same unconditional fill for the bottom zone, between lh and ll, with its own
            // brush.
            FormulaData RGN2 = FILLRGN(1, lh, ll);
            RGN2.SetAttrs("ExtendLR,Brush#4098FB98");

            
           // SETTEXTVISIBLE is called with false for each channel line. The same call is repeated
           // for Ma1 to Ma8 and for the twelve AA series further down.
           SETTEXTVISIBLE(hh, false);
           SETTEXTVISIBLE(ll, false);
           SETTEXTVISIBLE(hl, false);
           SETTEXTVISIBLE(lh, false);
           SETTEXTVISIBLE(DCA2, false);
       

           // Every filter takes the same input, the mean of each bar's open and close, and differs
           // only in its length argument. The 22 lengths run 3, 5, 8, 10, 12, 15, 20, 25, 30, 35,
           // 40, 45, 50, 60, 75, 100, 125, 150, 175, 200, 225, 250 in that order, so a higher Butt
           // number always means a longer length.
           FormulaData Butt1 = BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 3);
           Butt1.Name = "Butt1";

           FormulaData Butt2 = BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 5);
           Butt2.Name = "Butt2";

           FormulaData Butt3 = BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 8);
           Butt3.Name = "Butt3";

           FormulaData Butt4 = BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 10);
           Butt4.Name = "Butt4";

           FormulaData Butt5 = BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 12);
           Butt5.Name = "Butt5";

           FormulaData Butt6 = BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 15);
           Butt6.Name = "Butt6";

           FormulaData Butt7 = BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 20);
           Butt7.Name = "Butt7";

           FormulaData Butt8 = BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 25);
           Butt8.Name = "Butt8";


           // Butt1 to Butt5, Butt7, Butt9, Butt10 and Butt12 appear only in short groups, meaning
           // Ma1 to Ma4 and the xD quartets. None of them is ever part of a long group.
           FormulaData Butt9 = BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 30);
           Butt9.Name = "Butt9";

           FormulaData Butt10 = BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 35);
           Butt10.Name = "Butt10";

           FormulaData Butt11 = BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 40);
           Butt11.Name = "Butt11";

           FormulaData Butt12 = BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 45);
           Butt12.Name = "Butt12";

           FormulaData Butt13 = BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 50);
           Butt13.Name = "Butt13";

           // Butt14 to Butt22 feed only the long groups, meaning Ma5 to Ma8 and the xW quartets.
           // Butt6, Butt8, Butt11 and Butt13 are the only filters used by both short and long
           // groups.
           FormulaData Butt14 = BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 60);
           Butt14.Name = "Butt14";

           FormulaData Butt15 = BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 75);
           Butt15.Name = "Butt15";

           FormulaData Butt16 = BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 100);
           Butt16.Name = "Butt16";

           FormulaData Butt17 = BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 125);
           Butt17.Name = "Butt17";

           FormulaData Butt18 = BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 150);
           Butt18.Name = "Butt18";

           FormulaData Butt19 = BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 175);
           Butt19.Name = "Butt19";

           FormulaData Butt20 = BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 200);
           Butt20.Name = "Butt20";

           FormulaData Butt21 = BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 225);
           Butt21.Name = "Butt21";

           // The longest filter, length 250. Only Ma8 (when AMA is outside 1 to 9) and JW4 use it.
           FormulaData Butt22 = BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 250);
           Butt22.Name = "Butt22";


           // Ma1 is Butt number AMA, so AMA 1 gives Butt1 (length 3) and AMA 10 falls through
           // every test to Butt10 (length 35). Ma2 to Ma4 follow the same pattern shifted by one,
           // two and three, so the four blue lines are always four consecutive filters.
           FormulaData Ma1 = IF(AMA == 1, Butt1,
                         IF(AMA == 2, Butt2,
                         IF(AMA == 3, Butt3,
                         IF(AMA == 4, Butt4,
                         IF(AMA == 5, Butt5,
                         IF(AMA == 6, Butt6, 
                         IF(AMA == 7, Butt7,
                         IF(AMA == 8, Butt8, 
                         IF(AMA == 9, Butt9, Butt10)))))))));
           Ma1.Name = "Ma1";
           Ma1.SetAttrs("Width2,ColorBlue");

           // Butt number AMA + 1. For example, AMA 3 gives Butt4, length 10.
           FormulaData Ma2 = IF(AMA == 1, Butt2,
                         IF(AMA == 2, Butt3,
                         IF(AMA == 3, Butt4,
                         IF(AMA == 4, Butt5,
                         IF(AMA == 5, Butt6,
                         IF(AMA == 6, Butt7,
                         IF(AMA == 7, Butt8,
                         IF(AMA == 8, Butt9,
                         IF(AMA == 9, Butt10, Butt11)))))))));
           Ma2.Name = "Ma2";
           Ma2.SetAttrs("Width2,ColorBlue");

           // Butt number AMA + 2. With the default AMA 1 this is Butt3, length 8.
           FormulaData Ma3 = IF(AMA == 1, Butt3,
                         IF(AMA == 2, Butt4,
                         IF(AMA == 3, Butt5,
                         IF(AMA == 4, Butt6,
                         IF(AMA == 5, Butt7,
                         IF(AMA == 6, Butt8,
                         IF(AMA == 7, Butt9,
                         IF(AMA == 8, Butt10,
                         IF(AMA == 9, Butt11, Butt12)))))))));
           Ma3.Name = "Ma3";
           Ma3.SetAttrs("Width2,ColorBlue");

         

           // Butt number AMA + 3, and the reference line for fills RGN3 to RGN8. The default AMA 1
           // gives Butt4 (length 10), and AMA 10 gives Butt13 (length 50).
           FormulaData Ma4 = IF(AMA == 1, Butt4,
                         IF(AMA == 2, Butt5,
                         IF(AMA == 3, Butt6,
                         IF(AMA == 4, Butt7,
                         IF(AMA == 5, Butt8,
                         IF(AMA == 6, Butt9,
                         IF(AMA == 7, Butt10,
                         IF(AMA == 8, Butt11,
                         IF(AMA == 9, Butt12, Butt13)))))))));
           Ma4.Name = "Ma4";
           Ma4.SetAttrs("Width2,ColorBlue");



           // The long group does not step through consecutive filters. It walks the list Butt6,
           // Butt8, Butt11, Butt13, Butt14, Butt15 and so on up to Butt22, and Ma5 takes entry AMA
           // of that list. The default AMA 1 gives Butt6 (length 15), AMA 3 gives Butt11 (length
           // 40), and any value outside 1 to 9 gives Butt19 (length 175).
           FormulaData Ma5 = IF(AMA == 1, Butt6,
                         IF(AMA == 2, Butt8,
                         IF(AMA == 3, Butt11,
                         IF(AMA == 4, Butt13,
                         IF(AMA == 5, Butt14,
                         IF(AMA == 6, Butt15,
                         IF(AMA == 7, Butt16,
                         IF(AMA == 8, Butt17,
                         IF(AMA == 9, Butt18, Butt19)))))))));
           Ma5.Name = "Ma5";
           Ma5.SetAttrs("Width2,ColorRed");



           // Entry AMA + 1 of the same list. The default AMA 1 gives Butt8, length 25; AMA 10
           // gives Butt20, length 200.
           FormulaData Ma6 = IF(AMA == 1, Butt8,
                         IF(AMA == 2, Butt11,
                         IF(AMA == 3, Butt13,
                         IF(AMA == 4, Butt14,
                         IF(AMA == 5, Butt15,
                         IF(AMA == 6, Butt16,
                         IF(AMA == 7, Butt17,
                         IF(AMA == 8, Butt18,
                         IF(AMA == 9, Butt19, Butt20)))))))));
           Ma6.Name = "Ma6";
           Ma6.SetAttrs("Width2,ColorRed");


           // Entry AMA + 2 of the list. The default gives Butt11 (length 40), and AMA 2 gives
           // Butt13 (length 50).
           FormulaData Ma7 = IF(AMA == 1, Butt11,
                         IF(AMA == 2, Butt13,
                         IF(AMA == 3, Butt14,
                         IF(AMA == 4, Butt15,
                         IF(AMA == 5, Butt16,
                         IF(AMA == 6, Butt17,
                         IF(AMA == 7, Butt18,
                         IF(AMA == 8, Butt19,
                         IF(AMA == 9, Butt20, Butt21)))))))));
           Ma7.Name = "Ma7";
           Ma7.SetAttrs("Width2,ColorRed");



           // Entry AMA + 3 of the list, and the reference line for RGN9 to RGN14. The default AMA
           // 1 gives Butt13 (length 50), and AMA 10 gives Butt22 (length 250).
           FormulaData Ma8 = IF(AMA == 1, Butt13,
                         IF(AMA == 2, Butt14,
                         IF(AMA == 3, Butt15,
                         IF(AMA == 4, Butt16,
                         IF(AMA == 5, Butt17,
                         IF(AMA == 6, Butt18,
                         IF(AMA == 7, Butt19,
                         IF(AMA == 8, Butt20,
                         IF(AMA == 9, Butt21, Butt22)))))))));
           Ma8.Name = "Ma8";
           Ma8.SetAttrs("Width2,ColorRed");


           
           // Text visibility is turned off for all eight lines, as for the channel lines above.
           SETTEXTVISIBLE(Ma1, false);
           SETTEXTVISIBLE(Ma2, false);
           SETTEXTVISIBLE(Ma3, false);
           SETTEXTVISIBLE(Ma4, false);
           SETTEXTVISIBLE(Ma5, false);
           SETTEXTVISIBLE(Ma6, false);
           SETTEXTVISIBLE(Ma7, false);
           SETTEXTVISIBLE(Ma8, false);



           // RGN3 to RGN5 shade between each of the three shorter blue lines and Ma4, but only on
           // bars where that line is above Ma4. Where the two are equal, neither this fill nor the
           // matching below-fill draws.
           FormulaData RGN3 = FILLRGN(Ma1 > Ma4, Ma1, Ma4);
           RGN3.SetAttrs("Brush#100000FF");

           
           FormulaData RGN4 = FILLRGN(Ma2 > Ma4, Ma2, Ma4);
           RGN4.SetAttrs("Brush#100000FF");

           FormulaData RGN5 = FILLRGN(Ma3 > Ma4, Ma3, Ma4);
           RGN5.SetAttrs("Brush#100000FF");

           // RGN6 to RGN8 cover the opposite case, where the line is below Ma4, using a different
           // brush. For each of Ma1 to Ma3, at most one of its two fills shows on a given bar.
           FormulaData RGN6 = FILLRGN(Ma1 < Ma4, Ma1, Ma4);
           RGN6.SetAttrs("Brush#300000FF");


           FormulaData RGN7 = FILLRGN(Ma2 < Ma4, Ma2, Ma4);
           RGN7.SetAttrs("Brush#300000FF");
           
           FormulaData RGN8 = FILLRGN(Ma3 < Ma4, Ma3, Ma4);
           RGN8.SetAttrs("Brush#300000FF");



           // The same pair of fills for the red group, measured against Ma8 instead of Ma4. RGN9
           // to RGN11 draw where Ma5, Ma6 or Ma7 is above Ma8.
           FormulaData RGN9 = FILLRGN(Ma5 > Ma8, Ma5, Ma8);
           RGN9.SetAttrs("Brush#10FF0000");


           FormulaData RGN10 = FILLRGN(Ma6 > Ma8, Ma6, Ma8);
           RGN10.SetAttrs("Brush#10FF0000");


          FormulaData RGN11 = FILLRGN(Ma7 > Ma8, Ma7, Ma8);
          RGN11.SetAttrs("Brush#10FF0000");



          // RGN12 to RGN14 draw where Ma5, Ma6 or Ma7 is below Ma8, with a different brush from
          // RGN9 to RGN11. Equal values again draw neither.
          FormulaData RGN12 = FILLRGN(Ma5 < Ma8, Ma5, Ma8);
          RGN12.SetAttrs("Brush#30FF0000");

          FormulaData RGN13 = FILLRGN(Ma6 < Ma8, Ma6, Ma8);
          RGN13.SetAttrs("Brush#30FF0000");

          FormulaData RGN14 = FILLRGN(Ma7 < Ma8, Ma7, Ma8);
          RGN14.SetAttrs("Brush#30FF0000");
                

          // Ten fixed sets follow. Each has a short quartet (xD1 to xD4) and a long quartet (xW1
          // to xW4), taken from the filters with Clone. None of them reads AMA: set k holds
          // exactly the filters that Ma1 to Ma8 show when AMA is k. This first set, D and W,
          // therefore matches AMA 1, with lengths 3, 5, 8, 10 and 15, 25, 40, 50.
          FormulaData D1 = Butt1.Clone();
          D1.Name = "D1";

          FormulaData W1= Butt6.Clone();
          W1.Name = "W1";

          FormulaData D2 = Butt2.Clone();
          D2.Name = "D2";

          FormulaData W2 = Butt8.Clone();
          W2.Name = "W2";

          FormulaData D3 = Butt3.Clone();
          D3.Name = "D3";

          FormulaData W3 = Butt11.Clone();
          W3.Name = "W3";

          FormulaData D4 = Butt4.Clone();
          D4.Name = "D4";

          FormulaData W4 = Butt13.Clone();
          W4.Name = "W4";


          // Set B matches AMA 2. Its short lengths are 5, 8, 10, 12 (Butt2 to Butt5), and its long
          // lengths are 25, 40, 50, 60 (Butt8, Butt11, Butt13, Butt14).
          FormulaData BD1 = Butt2.Clone();
          BD1.Name = "BD1";

          FormulaData BW1 = Butt8.Clone();
          BW1.Name = "BW1";

          FormulaData BD2 = Butt3.Clone();
          BD2.Name = "BD2";

          FormulaData BW2 = Butt11.Clone();
          BW2.Name = "BW2";

          FormulaData BD3 = Butt4.Clone();
          BD3.Name = "BD3";

          FormulaData BW3 = Butt13.Clone();
          BW3.Name = "BW3";

          FormulaData BD4 = Butt5.Clone();
          BD4.Name = "BD4";

          FormulaData BW4 = Butt14.Clone();
          BW4.Name = "BW4";


          // Set C matches AMA 3. Its short lengths are 8, 10, 12, 15 (Butt3 to Butt6), and its
          // long lengths are 40, 50, 60, 75 (Butt11, Butt13, Butt14, Butt15).
          FormulaData CD1 = Butt3.Clone();
          CD1.Name = "CD1";

          FormulaData CW1 = Butt11.Clone();
          CW1.Name = "CW1";

          FormulaData CD2 = Butt4.Clone();
          CD2.Name = "CD2";

          FormulaData CW2 = Butt13.Clone();
          CW2.Name = "CW2";

          FormulaData CD3 = Butt5.Clone();
          CD3.Name = "CD3";

          FormulaData CW3 = Butt14.Clone();
          CW3.Name = "CW3";

          FormulaData CD4 = Butt6.Clone();
          CD4.Name = "CD4";

          FormulaData CW4 = Butt15.Clone();
          CW4.Name = "CW4";



          // Set DD/DW matches AMA 4. Its short lengths are 10, 12, 15, 20 (Butt4 to Butt7), and
          // its long lengths are 50, 60, 75, 100 (Butt13 to Butt16).
          FormulaData DD1 = Butt4.Clone();
          DD1.Name = "DD1";

          FormulaData DW1 = Butt13.Clone();
          DW1.Name = "DW1";

          FormulaData DD2 = Butt5.Clone();
          DD2.Name = "DD2";

          FormulaData DW2 = Butt14.Clone();
          DW2.Name = "DW2";

          FormulaData DD3 = Butt6.Clone();
          DD3.Name = "DD3";

          FormulaData DW3 = Butt15.Clone();
          DW3.Name = "DW3";

          FormulaData DD4 = Butt7.Clone();
          DD4.Name = "DD4";

          FormulaData DW4 = Butt16.Clone();
          DW4.Name = "DW4";


          // Set E matches AMA 5. Its short lengths are 12, 15, 20, 25 (Butt5 to Butt8), and its
          // long lengths are 60, 75, 100, 125 (Butt14 to Butt17).
          FormulaData ED1 = Butt5.Clone();
          ED1.Name = "ED1";

          FormulaData EW1 = Butt14.Clone();
          EW1.Name = "EW1";

          FormulaData ED2 = Butt6.Clone();
          ED2.Name = "ED2";

          FormulaData EW2 = Butt15.Clone();
          EW2.Name = "EW2";

          FormulaData ED3 = Butt7.Clone();
          ED3.Name = "ED3";

          FormulaData EW3 = Butt16.Clone();
          EW3.Name = "EW3";

          FormulaData ED4 = Butt8.Clone();
          ED4.Name = "ED4";

          FormulaData EW4 = Butt17.Clone();
          EW4.Name = "EW4";




          // Set F matches AMA 6. Its short lengths are 15, 20, 25, 30 (Butt6 to Butt9), and its
          // long lengths are 75, 100, 125, 150 (Butt15 to Butt18).
          FormulaData FD1 = Butt6.Clone();
          FD1.Name = "FD1";

          FormulaData FW1 = Butt15.Clone();
          FW1.Name = "FW1";

          FormulaData FD2 = Butt7.Clone();
          FD2.Name = "FD2";

          FormulaData FW2 = Butt16.Clone();
          FW2.Name = "FW2";

          FormulaData FD3 = Butt8.Clone();
          FD3.Name = "FD3";

          FormulaData FW3 = Butt17.Clone();
          FW3.Name = "FW3";

          FormulaData FD4 = Butt9.Clone();
          FD4.Name = "FD4";

          FormulaData FW4 = Butt18.Clone();
          FW4.Name = "FW4";



          // Set G matches AMA 7. Its short lengths are 20, 25, 30, 35 (Butt7 to Butt10), and its
          // long lengths are 100, 125, 150, 175 (Butt16 to Butt19).
          FormulaData GD1 = Butt7.Clone();
          GD1.Name = "GD1";

          FormulaData GW1 = Butt16.Clone();
          GW1.Name = "GW1";

          FormulaData GD2 = Butt8.Clone();
          GD2.Name = "GD2";

          FormulaData GW2 = Butt17.Clone();
          GW2.Name = "GW2";

          FormulaData GD3 = Butt9.Clone();
          GD3.Name = "GD3";

          FormulaData GW3 = Butt18.Clone();
          GW3.Name = "GW3";

          FormulaData GD4 = Butt10.Clone();
          GD4.Name = "GD4";

          FormulaData GW4 = Butt19.Clone();
          GW4.Name = "GW4";

          // Set H matches AMA 8. Its short lengths are 25, 30, 35, 40 (Butt8 to Butt11), and its
          // long lengths are 125, 150, 175, 200 (Butt17 to Butt20).
          FormulaData HD1 = Butt8.Clone();
          HD1.Name = "HD1";

          FormulaData HW1 = Butt17.Clone();
          HW1.Name = "HW1";

          FormulaData HD2 = Butt9.Clone();
          HD2.Name = "HD2";

          FormulaData HW2 = Butt18.Clone();
          HW2.Name = "HW2";

          FormulaData HD3 = Butt10.Clone();
          HD3.Name = "HD3";

          FormulaData HW3 = Butt19.Clone();
          HW3.Name = "HW3";

          FormulaData HD4 = Butt11.Clone();
          HD4.Name = "HD4";

          FormulaData HW4 = Butt20.Clone();
          HW4.Name = "HW4";


          FormulaData ID1 = Butt9.Clone();
          ID1.Name = "ID1";

          FormulaData IW1 = Butt18.Clone();
          IW1.Name = "IW1";

          FormulaData ID2 = Butt10.Clone();
          ID2.Name = "ID2";

          FormulaData IW2 = Butt19.Clone();
          IW2.Name = "IW2";

          FormulaData ID3 = Butt11.Clone();
          ID3.Name = "ID3";

          FormulaData IW3 = Butt20.Clone();
          IW3.Name = "IW3";

          FormulaData ID4 = Butt12.Clone();
          ID4.Name = "ID4";

          FormulaData IW4 = Butt21.Clone();
          IW4.Name = "IW4";




          // Set J matches AMA 10, or any AMA outside 1 to 9. Its short lengths are 35, 40, 45, 50
          // (Butt10 to Butt13), and its long lengths are 175, 200, 225, 250 (Butt19 to Butt22).
          FormulaData JD1 = Butt10.Clone();
          JD1.Name = "JD1";

          FormulaData JW1 = Butt19.Clone();
          JW1.Name = "JW1";

          FormulaData JD2 = Butt11.Clone();
          JD2.Name = "JD2";

          FormulaData JW2 = Butt20.Clone();
          JW2.Name = "JW2";

          FormulaData JD3 = Butt12.Clone();
          JD3.Name = "JD3";

          FormulaData JW3 = Butt21.Clone();
          JW3.Name = "JW3";

          FormulaData JD4 = Butt13.Clone();
          JD4.Name = "JD4";

          FormulaData JW4 = Butt22.Clone();
          JW4.Name = "JW4";


          // Scores the top-to-bottom order of the four short filters, written as indices from
          // highest value to lowest. 1234 scores 5; 1243, 1324 and 2134 score 4; 2143 scores 3;
          // 1342, 1423, 2314 and 3124 score 2; 1432 and 3214 score 1; every other order scores 0.
          // Each chain of three strict comparisons pins all four values, so any tie scores 0. For
          // example, D1 105, D2 104, D3 102, D4 103 is order 1243 and scores 4.
          FormulaData DCondition1 = IF(D1 > D2 & D2 > D3 & D3 > D4, 5,
                                    IF((D1 > D2 & D2 > D4 & D4 > D3) | (D1 > D3 & D3 > D2 & D2 > D4)
                                    | (D2 > D1 & D1 > D3 & D3 > D4), 4,
                                    IF(D2 > D1 & D1 > D4 & D4 > D3, 3,
                                    IF((D1 > D3 & D3 > D4 & D4 > D2) | (D1 > D4 & D4 > D2 & D2 > D3)
                                    | (D2 > D3 & D3 > D1 & D1 > D4) | (D3 > D1 & D1 > D2 & D2 > D4), 2,
                                    IF((D1 > D4 & D4 > D3 & D3 > D2) | (D3 > D2 & D2 > D1 & D1 > D4), 1, 0)))));
          DCondition1.Name = "DCondition1";

          // Mirrors DCondition1 on the reversed order with the sign flipped: 4321 scores -5, 3421,
          // 4231 and 4312 score -4, 3412 scores -3, and so on down to -1. The two lists share no
          // order and together cover 22 of the 24 strict orders; 2413 and 3142 score 0 in both.
          // The sum of the two therefore lies in -5 to 5, and at most one of them is nonzero on a
          // bar.
          FormulaData DCondition2 = IF(D4 > D3 & D3 > D2 & D2 > D1,-5,
                                    IF((D3 > D4 & D4 > D2 & D2 > D1) | (D4 > D2 & D2 > D3 & D3 > D1)
                                    | (D4 > D3 & D3 > D1 & D1 > D2), -4,
                                    IF(D3 > D4 & D4 > D1 & D1 > D2, -3,
                                    IF((D2 > D4 & D4 > D3 & D3 > D1) | (D3 > D2 & D2 > D4 & D4 > D1)
                                    | (D4 > D1 & D1 > D3 & D3 > D2) | (D4 > D2 & D2 > D1 & D1 > D3), -2,
                                    IF((D2 > D3 & D3 > D4 & D4 > D1) | (D4 > D1 & D1 > D2 & D2 > D3), -1, 0)))));
          DCondition2.Name = "DCondition2";




          // Applies the same order table to the long quartet, scaled by ten, so the scores are 50,
          // 40, 30, 20 and 10, or 0 for any other order or a tie.
          FormulaData WCondition1 = IF(W1 > W2 & W2 > W3 & W3 > W4, 50,
                                    IF((W1 > W2 & W2 > W4 & W4 > W3) | (W1 > W3 & W3 > W2 & W2 > W4)
                                    | (W2 > W1 & W1 > W3 & W3 > W4), 40,
                                    IF(W2 > W1 & W1 > W4 & W4 > W3, 30,
                                    IF((W1 > W3 & W3 > W4 & W4 > W2) | (W1 > W4 & W4 > W2 & W2 > W3)
                                        | (W2 > W3 & W3 > W1 & W1 > W4) | (W3 > W1 & W1 > W2 & W2 > W4), 20,
                                    IF((W1 > W4 & W4 > W3 & W3 > W2) | (W3 > W2 & W2 > W1 & W1 > W4), 10, 0)))));
          WCondition1.Name = "WCondition1";

          // Negative half for the long quartet, from -50 for order 4321 up to -10, or 0. Added to
          // WCondition1 it gives a value from -50 to 50.
          FormulaData WCondition2 = IF(W4 > W3 & W3 > W2 & W2 > W1, -50,
                                   IF((W3 > W4 & W4 > W2 & W2 > W1) | (W4 > W2 & W2 > W3 & W3 > W1)
                                   | (W4 > W3 & W3 > W1 & W1 > W2), -40,
                                   IF(W3 > W4 & W4 > W1 & W1 > W2, -30,
                                   IF((W2 > W4 & W4 > W3 & W3 > W1) | (W3 > W2 & W2 > W4 & W4 > W1)
                                   | (W4 > W1 & W1 > W3 & W3 > W2) | (W4 > W2 & W2 > W1 & W1 > W3), -20,
                                   IF((W2 > W3 & W3 > W4 & W4 > W1) | (W4 > W1 & W1 > W2 & W2 > W3), -10, 0)))));
          WCondition2.Name = "WCondition2";


          // Set B short quartet (lengths 5 to 12), scored with the same table as DCondition1. For
          // example, BD1 > BD2 > BD3 > BD4 scores 5.
          FormulaData BDCondition1 = IF(BD1 > BD2 & BD2 > BD3 & BD3 > BD4, 5,
                                    IF((BD1 > BD2 & BD2 > BD4 & BD4 > BD3) | (BD1 > BD3 & BD3 > BD2 & BD2 > BD4)
                                    | (BD2 > BD1 & BD1 > BD3 & BD3 > BD4), 4,
                                    IF(BD2 > BD1 & BD1 > BD4 & BD4 > BD3, 3,
                                    IF((BD1 > BD3 & BD3 > BD4 & BD4 > BD2) | (BD1 > BD4 & BD4 > BD2 & BD2 > BD3)
                                    | (BD2 > BD3 & BD3 > BD1 & BD1 > BD4) | (BD3 > BD1 & BD1 > BD2 & BD2 > BD4), 2,
                                    IF((BD1 > BD4 & BD4 > BD3 & BD3 > BD2) | (BD3 > BD2 & BD2 > BD1 & BD1 > BD4), 1, 0)))));
          BDCondition1.Name = "BDCondition1";

          // Negative half for set B. Together with BDCondition1, at most one of the two is
          // nonzero, and a tie gives 0 in both.
          FormulaData BDCondition2 = IF(BD4 > BD3 & BD3 > BD2 & BD2 > BD1, -5,
                                    IF((BD3 > BD4 & BD4 > BD2 & BD2 > BD1) | (BD4 > BD2 & BD2 > BD3 & BD3 > BD1)
                                    | (BD4 > BD3 & BD3 > BD1 & BD1 > BD2), -4,
                                    IF(BD3 > BD4 & BD4 > BD1 & BD1 > BD2, -3,
                                    IF((BD2 > BD4 & BD4 > BD3 & BD3 > BD1) | (BD3 > BD2 & BD2 > BD4 & BD4 > BD1)
                                    | (BD4 > BD1 & BD1 > BD3 & BD3 > BD2) | (BD4 > BD2 & BD2 > BD1 & BD1 > BD3), -2,
                                    IF((BD2 > BD3 & BD3 > BD4 & BD4 > BD1) | (BD4 > BD1 & BD1 > BD2 & BD2 > BD3), -1, 0)))));
          BDCondition2.Name = "BDCondition2";




          // Set B long quartet (lengths 25 to 60), scored with the tenfold table. BW1 > BW2 > BW3
          // > BW4 gives 50.
          FormulaData BWCondition1 = IF(BW1 > BW2 & BW2 > BW3 & BW3 > BW4, 50,
                                    IF((BW1 > BW2 & BW2 > BW4 & BW4 > BW3) | (BW1 > BW3 & BW3 > BW2 & BW2 > BW4)
                                    | (BW2 > BW1 & BW1 > BW3 & BW3 > BW4), 40,
                                    IF(BW2 > BW1 & BW1 > BW4 & BW4 > BW3, 30,
                                    IF((BW1 > BW3 & BW3 > BW4 & BW4 > BW2) | (BW1 > BW4 & BW4 > BW2 & BW2 > BW3)
                                        | (BW2 > BW3 & BW3 > BW1 & BW1 > BW4) | (BW3 > BW1 & BW1 > BW2 & BW2 > BW4), 20,
                                    IF((BW1 > BW4 & BW4 > BW3 & BW3 > BW2) | (BW3 > BW2 & BW2 > BW1 & BW1 > BW4), 10, 0)))));
          BWCondition1.Name = "BWCondition1";

          // Negative half for set B's long quartet: -50 to -10, or 0.
          FormulaData BWCondition2 = IF(BW4 > BW3 & BW3 > BW2 & BW2 > BW1, -50,
                                   IF((BW3 > BW4 & BW4 > BW2 & BW2 > BW1) | (BW4 > BW2 & BW2 > BW3 & BW3 > BW1)
                                   | (BW4 > BW3 & BW3 > BW1 & BW1 > BW2), -40,
                                   IF(BW3 > BW4 & BW4 > BW1 & BW1 > BW2, -30,
                                   IF((BW2 > BW4 & BW4 > BW3 & BW3 > BW1) | (BW3 > BW2 & BW2 > BW4 & BW4 > BW1)
                                   | (BW4 > BW1 & BW1 > BW3 & BW3 > BW2) | (BW4 > BW2 & BW2 > BW1 & BW1 > BW3), -20,
                                   IF((BW2 > BW3 & BW3 > BW4 & BW4 > BW1) | (BW4 > BW1 & BW1 > BW2 & BW2 > BW3), -10, 0)))));
          BWCondition2.Name = "BWCondition2";




          // Set C short quartet (lengths 8 to 15). For example, order 2143, that is CD2 > CD1 >
          // CD4 > CD3, scores 3.
          FormulaData CDCondition1 = IF(CD1 > CD2 & CD2 > CD3 & CD3 > CD4, 5,
                                    IF((CD1 > CD2 & CD2 > CD4 & CD4 > CD3) | (CD1 > CD3 & CD3 > CD2 & CD2 > CD4)
                                    | (CD2 > CD1 & CD1 > CD3 & CD3 > CD4), 4,
                                    IF(CD2 > CD1 & CD1 > CD4 & CD4 > CD3, 3,
                                    IF((CD1 > CD3 & CD3 > CD4 & CD4 > CD2) | (CD1 > CD4 & CD4 > CD2 & CD2 > CD3)
                                    | (CD2 > CD3 & CD3 > CD1 & CD1 > CD4) | (CD3 > CD1 & CD1 > CD2 & CD2 > CD4), 2,
                                    IF((CD1 > CD4 & CD4 > CD3 & CD3 > CD2) | (CD3 > CD2 & CD2 > CD1 & CD1 > CD4), 1, 0)))));
          CDCondition1.Name = "CDCondition1";

          // Negative half for set C. Order 3412, CD3 > CD4 > CD1 > CD2, scores -3 here, while
          // CDCondition1 stays 0.
          FormulaData CDCondition2 = IF(CD4 > CD3 & CD3 > CD2 & CD2 > CD1, -5,
                                    IF((CD3 > CD4 & CD4 > CD2 & CD2 > CD1) | (CD4 > CD2 & CD2 > CD3 & CD3 > CD1)
                                    | (CD4 > CD3 & CD3 > CD1 & CD1 > CD2), -4,
                                    IF(CD3 > CD4 & CD4 > CD1 & CD1 > CD2, -3,
                                    IF((CD2 > CD4 & CD4 > CD3 & CD3 > CD1) | (CD3 > CD2 & CD2 > CD4 & CD4 > CD1)
                                    | (CD4 > CD1 & CD1 > CD3 & CD3 > CD2) | (CD4 > CD2 & CD2 > CD1 & CD1 > CD3), -2,
                                    IF((CD2 > CD3 & CD3 > CD4 & CD4 > CD1) | (CD4 > CD1 & CD1 > CD2 & CD2 > CD3), -1, 0)))));
          CDCondition2.Name = "CDCondition2";




          // Set C long quartet (lengths 40 to 75), scored with the same tenfold table.
          FormulaData CWCondition1 = IF(CW1 > CW2 & CW2 > CW3 & CW3 > CW4, 50,
                                    IF((CW1 > CW2 & CW2 > CW4 & CW4 > CW3) | (CW1 > CW3 & CW3 > CW2 & CW2 > CW4)
                                    | (CW2 > CW1 & CW1 > CW3 & CW3 > CW4), 40,
                                    IF(CW2 > CW1 & CW1 > CW4 & CW4 > CW3, 30,
                                    IF((CW1 > CW3 & CW3 > CW4 & CW4 > CW2) | (CW1 > CW4 & CW4 > CW2 & CW2 > CW3)
                                        | (CW2 > CW3 & CW3 > CW1 & CW1 > CW4) | (CW3 > CW1 & CW1 > CW2 & CW2 > CW4), 20,
                                    IF((CW1 > CW4 & CW4 > CW3 & CW3 > CW2) | (CW3 > CW2 & CW2 > CW1 & CW1 > CW4), 10, 0)))));
          CWCondition1.Name = "CWCondition1";

          FormulaData CWCondition2 = IF(CW4 > CW3 & CW3 > CW2 & CW2 > CW1, -50,
                                   IF((CW3 > CW4 & CW4 > CW2 & CW2 > CW1) | (CW4 > CW2 & CW2 > CW3 & CW3 > CW1)
                                   | (CW4 > CW3 & CW3 > CW1 & CW1 > CW2), -40,
                                   IF(CW3 > CW4 & CW4 > CW1 & CW1 > CW2, -30,
                                   IF((CW2 > CW4 & CW4 > CW3 & CW3 > CW1) | (CW3 > CW2 & CW2 > CW4 & CW4 > CW1)
                                   | (CW4 > CW1 & CW1 > CW3 & CW3 > CW2) | (CW4 > CW2 & CW2 > CW1 & CW1 > CW3), -20,
                                   IF((CW2 > CW3 & CW3 > CW4 & CW4 > CW1) | (CW4 > CW1 & CW1 > CW2 & CW2 > CW3), -10, 0)))));
          CWCondition2.Name = "CWCondition2";





          // Set DD short quartet (lengths 10 to 20). The orders 2413 and 3142 still score 0, both
          // here and in DDCondition2.
          FormulaData DDCondition1 = IF(DD1 > DD2 & DD2 > DD3 & DD3 > DD4, 5,
                                    IF((DD1 > DD2 & DD2 > DD4 & DD4 > DD3) | (DD1 > DD3 & DD3 > DD2 & DD2 > DD4)
                                    | (DD2 > DD1 & DD1 > DD3 & DD3 > DD4), 4,
                                    IF(DD2 > DD1 & DD1 > DD4 & DD4 > DD3, 3,
                                    IF((DD1 > DD3 & DD3 > DD4 & DD4 > DD2) | (DD1 > DD4 & DD4 > DD2 & DD2 > DD3)
                                    | (DD2 > DD3 & DD3 > DD1 & DD1 > DD4) | (DD3 > DD1 & DD1 > DD2 & DD2 > DD4), 2,
                                    IF((DD1 > DD4 & DD4 > DD3 & DD3 > DD2) | (DD3 > DD2 & DD2 > DD1 & DD1 > DD4), 1, 0)))));
          DDCondition1.Name = "DDCondition1";

          FormulaData DDCondition2 = IF(DD4 > DD3 & DD3 > DD2 & DD2 > DD1, -5,
                                    IF((DD3 > DD4 & DD4 > DD2 & DD2 > DD1) | (DD4 > DD2 & DD2 > DD3 & DD3 > DD1)
                                    | (DD4 > DD3 & DD3 > DD1 & DD1 > DD2), -4,
                                    IF(DD3 > DD4 & DD4 > DD1 & DD1 > DD2, -3,
                                    IF((DD2 > DD4 & DD4 > DD3 & DD3 > DD1) | (DD3 > DD2 & DD2 > DD4 & DD4 > DD1)
                                    | (DD4 > DD1 & DD1 > DD3 & DD3 > DD2) | (DD4 > DD2 & DD2 > DD1 & DD1 > DD3), -2,
                                    IF((DD2 > DD3 & DD3 > DD4 & DD4 > DD1) | (DD4 > DD1 & DD1 > DD2 & DD2 > DD3), -1, 0)))));
          DDCondition2.Name = "DDCondition2";




          // Set DW long quartet (lengths 50 to 100). It enters both DTT and DWT with the same
          // weight.
          FormulaData DWCondition1 = IF(DW1 > DW2 & DW2 > DW3 & DW3 > DW4, 50,
                                    IF((DW1 > DW2 & DW2 > DW4 & DW4 > DW3) | (DW1 > DW3 & DW3 > DW2 & DW2 > DW4)
                                    | (DW2 > DW1 & DW1 > DW3 & DW3 > DW4), 40,
                                    IF(DW2 > DW1 & DW1 > DW4 & DW4 > DW3, 30,
                                    IF((DW1 > DW3 & DW3 > DW4 & DW4 > DW2) | (DW1 > DW4 & DW4 > DW2 & DW2 > DW3)
                                        | (DW2 > DW3 & DW3 > DW1 & DW1 > DW4) | (DW3 > DW1 & DW1 > DW2 & DW2 > DW4), 20,
                                    IF((DW1 > DW4 & DW4 > DW3 & DW3 > DW2) | (DW3 > DW2 & DW2 > DW1 & DW1 > DW4), 10, 0)))));
          DWCondition1.Name = "DWCondition1";

          FormulaData DWCondition2 = IF(DW4 > DW3 & DW3 > DW2 & DW2 > DW1, -50,
                                   IF((DW3 > DW4 & DW4 > DW2 & DW2 > DW1) | (DW4 > DW2 & DW2 > DW3 & DW3 > DW1)
                                   | (DW4 > DW3 & DW3 > DW1 & DW1 > DW2), -40,
                                   IF(DW3 > DW4 & DW4 > DW1 & DW1 > DW2, -30,
                                   IF((DW2 > DW4 & DW4 > DW3 & DW3 > DW1) | (DW3 > DW2 & DW2 > DW4 & DW4 > DW1)
                                   | (DW4 > DW1 & DW1 > DW3 & DW3 > DW2) | (DW4 > DW2 & DW2 > DW1 & DW1 > DW3), -20,
                                   IF((DW2 > DW3 & DW3 > DW4 & DW4 > DW1) | (DW4 > DW1 & DW1 > DW2 & DW2 > DW3), -10, 0)))));
          DWCondition2.Name = "DWCondition2";



          // Set E short quartet (lengths 12 to 25). Its sign feeds A5, which DALDARA 7 reads.
          FormulaData EDCondition1 = IF(ED1 > ED2 & ED2 > ED3 & ED3 > ED4, 5,
                                    IF((ED1 > ED2 & ED2 > ED4 & ED4 > ED3) | (ED1 > ED3 & ED3 > ED2 & ED2 > ED4)
                                    | (ED2 > ED1 & ED1 > ED3 & ED3 > ED4), 4,
                                    IF(ED2 > ED1 & ED1 > ED4 & ED4 > ED3, 3,
                                    IF((ED1 > ED3 & ED3 > ED4 & ED4 > ED2) | (ED1 > ED4 & ED4 > ED2 & ED2 > ED3)
                                    | (ED2 > ED3 & ED3 > ED1 & ED1 > ED4) | (ED3 > ED1 & ED1 > ED2 & ED2 > ED4), 2,
                                    IF((ED1 > ED4 & ED4 > ED3 & ED3 > ED2) | (ED3 > ED2 & ED2 > ED1 & ED1 > ED4), 1, 0)))));
          EDCondition1.Name = "EDCondition1";

          FormulaData EDCondition2 = IF(ED4 > ED3 & ED3 > ED2 & ED2 > ED1, -5,
                                    IF((ED3 > ED4 & ED4 > ED2 & ED2 > ED1) | (ED4 > ED2 & ED2 > ED3 & ED3 > ED1)
                                    | (ED4 > ED3 & ED3 > ED1 & ED1 > ED2), -4,
                                    IF(ED3 > ED4 & ED4 > ED1 & ED1 > ED2, -3,
                                    IF((ED2 > ED4 & ED4 > ED3 & ED3 > ED1) | (ED3 > ED2 & ED2 > ED4 & ED4 > ED1)
                                    | (ED4 > ED1 & ED1 > ED3 & ED3 > ED2) | (ED4 > ED2 & ED2 > ED1 & ED1 > ED3), -2,
                                    IF((ED2 > ED3 & ED3 > ED4 & ED4 > ED1) | (ED4 > ED1 & ED1 > ED2 & ED2 > ED3), -1, 0)))));
          EDCondition2.Name = "EDCondition2";




          // Set E long quartet (lengths 60 to 125). Like every long score, it adds equally to ETT
          // and EWT.
          FormulaData EWCondition1 = IF(EW1 > EW2 & EW2 > EW3 & EW3 > EW4, 50,
                                    IF((EW1 > EW2 & EW2 > EW4 & EW4 > EW3) | (EW1 > EW3 & EW3 > EW2 & EW2 > EW4)
                                    | (EW2 > EW1 & EW1 > EW3 & EW3 > EW4), 40,
                                    IF(EW2 > EW1 & EW1 > EW4 & EW4 > EW3, 30,
                                    IF((EW1 > EW3 & EW3 > EW4 & EW4 > EW2) | (EW1 > EW4 & EW4 > EW2 & EW2 > EW3)
                                        | (EW2 > EW3 & EW3 > EW1 & EW1 > EW4) | (EW3 > EW1 & EW1 > EW2 & EW2 > EW4), 20,
                                    IF((EW1 > EW4 & EW4 > EW3 & EW3 > EW2) | (EW3 > EW2 & EW2 > EW1 & EW1 > EW4), 10, 0)))));
          EWCondition1.Name = "EWCondition1";

          FormulaData EWCondition2 = IF(EW4 > EW3 & EW3 > EW2 & EW2 > EW1, -50,
                                   IF((EW3 > EW4 & EW4 > EW2 & EW2 > EW1) | (EW4 > EW2 & EW2 > EW3 & EW3 > EW1)
                                   | (EW4 > EW3 & EW3 > EW1 & EW1 > EW2), -40,
                                   IF(EW3 > EW4 & EW4 > EW1 & EW1 > EW2, -30,
                                   IF((EW2 > EW4 & EW4 > EW3 & EW3 > EW1) | (EW3 > EW2 & EW2 > EW4 & EW4 > EW1)
                                   | (EW4 > EW1 & EW1 > EW3 & EW3 > EW2) | (EW4 > EW2 & EW2 > EW1 & EW1 > EW3), -20,
                                   IF((EW2 > EW3 & EW3 > EW4 & EW4 > EW1) | (EW4 > EW1 & EW1 > EW2 & EW2 > EW3), -10, 0)))));
          EWCondition2.Name = "EWCondition2";



          // Set F short quartet (lengths 15 to 30). It feeds A6, which DALDARA 8 reads.
          FormulaData FDCondition1 = IF(FD1 > FD2 & FD2 > FD3 & FD3 > FD4, 5,
                                    IF((FD1 > FD2 & FD2 > FD4 & FD4 > FD3) | (FD1 > FD3 & FD3 > FD2 & FD2 > FD4)
                                    | (FD2 > FD1 & FD1 > FD3 & FD3 > FD4), 4,
                                    IF(FD2 > FD1 & FD1 > FD4 & FD4 > FD3, 3,
                                    IF((FD1 > FD3 & FD3 > FD4 & FD4 > FD2) | (FD1 > FD4 & FD4 > FD2 & FD2 > FD3)
                                    | (FD2 > FD3 & FD3 > FD1 & FD1 > FD4) | (FD3 > FD1 & FD1 > FD2 & FD2 > FD4), 2,
                                    IF((FD1 > FD4 & FD4 > FD3 & FD3 > FD2) | (FD3 > FD2 & FD2 > FD1 & FD1 > FD4), 1, 0)))));
          FDCondition1.Name = "FDCondition1";

          FormulaData FDCondition2 = IF(FD4 > FD3 & FD3 > FD2 & FD2 > FD1, -5,
                                    IF((FD3 > FD4 & FD4 > FD2 & FD2 > FD1) | (FD4 > FD2 & FD2 > FD3 & FD3 > FD1)
                                    | (FD4 > FD3 & FD3 > FD1 & FD1 > FD2), -4,
                                    IF(FD3 > FD4 & FD4 > FD1 & FD1 > FD2, -3,
                                    IF((FD2 > FD4 & FD4 > FD3 & FD3 > FD1) | (FD3 > FD2 & FD2 > FD4 & FD4 > FD1)
                                    | (FD4 > FD1 & FD1 > FD3 & FD3 > FD2) | (FD4 > FD2 & FD2 > FD1 & FD1 > FD3), -2,
                                    IF((FD2 > FD3 & FD3 > FD4 & FD4 > FD1) | (FD4 > FD1 & FD1 > FD2 & FD2 > FD3), -1, 0)))));
          FDCondition2.Name = "FDCondition2";




          // Set F long quartet (lengths 75 to 150), scored with the tenfold table.
          FormulaData FWCondition1 = IF(FW1 > FW2 & FW2 > FW3 & FW3 > FW4, 50,
                                    IF((FW1 > FW2 & FW2 > FW4 & FW4 > FW3) | (FW1 > FW3 & FW3 > FW2 & FW2 > FW4)
                                    | (FW2 > FW1 & FW1 > FW3 & FW3 > FW4), 40,
                                    IF(FW2 > FW1 & FW1 > FW4 & FW4 > FW3, 30,
                                    IF((FW1 > FW3 & FW3 > FW4 & FW4 > FW2) | (FW1 > FW4 & FW4 > FW2 & FW2 > FW3)
                                        | (FW2 > FW3 & FW3 > FW1 & FW1 > FW4) | (FW3 > FW1 & FW1 > FW2 & FW2 > FW4), 20,
                                    IF((FW1 > FW4 & FW4 > FW3 & FW3 > FW2) | (FW3 > FW2 & FW2 > FW1 & FW1 > FW4), 10, 0)))));
          FWCondition1.Name = "FWCondition1";

          FormulaData FWCondition2 = IF(FW4 > FW3 & FW3 > FW2 & FW2 > FW1, -50,
                                   IF((FW3 > FW4 & FW4 > FW2 & FW2 > FW1) | (FW4 > FW2 & FW2 > FW3 & FW3 > FW1)
                                   | (FW4 > FW3 & FW3 > FW1 & FW1 > FW2), -40,
                                   IF(FW3 > FW4 & FW4 > FW1 & FW1 > FW2, -30,
                                   IF((FW2 > FW4 & FW4 > FW3 & FW3 > FW1) | (FW3 > FW2 & FW2 > FW4 & FW4 > FW1)
                                   | (FW4 > FW1 & FW1 > FW3 & FW3 > FW2) | (FW4 > FW2 & FW2 > FW1 & FW1 > FW3), -20,
                                   IF((FW2 > FW3 & FW3 > FW4 & FW4 > FW1) | (FW4 > FW1 & FW1 > FW2 & FW2 > FW3), -10, 0)))));
          FWCondition2.Name = "FWCondition2";


          // Set G short quartet (lengths 20 to 35). It feeds A7, which DALDARA 9 reads.
          FormulaData GDCondition1 = IF(GD1 > GD2 & GD2 > GD3 & GD3 > GD4, 5,
                                    IF((GD1 > GD2 & GD2 > GD4 & GD4 > GD3) | (GD1 > GD3 & GD3 > GD2 & GD2 > GD4)
                                    | (GD2 > GD1 & GD1 > GD3 & GD3 > GD4), 4,
                                    IF(GD2 > GD1 & GD1 > GD4 & GD4 > GD3, 3,
                                    IF((GD1 > GD3 & GD3 > GD4 & GD4 > GD2) | (GD1 > GD4 & GD4 > GD2 & GD2 > GD3)
                                    | (GD2 > GD3 & GD3 > GD1 & GD1 > GD4) | (GD3 > GD1 & GD1 > GD2 & GD2 > GD4), 2,
                                    IF((GD1 > GD4 & GD4 > GD3 & GD3 > GD2) | (GD3 > GD2 & GD2 > GD1 & GD1 > GD4), 1, 0)))));
          GDCondition1.Name = "GDCondition1";

          FormulaData GDCondition2 = IF(GD4 > GD3 & GD3 > GD2 & GD2 > GD1, -5,
                                    IF((GD3 > GD4 & GD4 > GD2 & GD2 > GD1) | (GD4 > GD2 & GD2 > GD3 & GD3 > GD1)
                                    | (GD4 > GD3 & GD3 > GD1 & GD1 > GD2), -4,
                                    IF(GD3 > GD4 & GD4 > GD1 & GD1 > GD2, -3,
                                    IF((GD2 > GD4 & GD4 > GD3 & GD3 > GD1) | (GD3 > GD2 & GD2 > GD4 & GD4 > GD1)
                                    | (GD4 > GD1 & GD1 > GD3 & GD3 > GD2) | (GD4 > GD2 & GD2 > GD1 & GD1 > GD3), -2,
                                    IF((GD2 > GD3 & GD3 > GD4 & GD4 > GD1) | (GD4 > GD1 & GD1 > GD2 & GD2 > GD3), -1, 0)))));
          GDCondition2.Name = "GDCondition2";




          // Set G long quartet (lengths 100 to 175).
          FormulaData GWCondition1 = IF(GW1 > GW2 & GW2 > GW3 & GW3 > GW4, 50,
                                    IF((GW1 > GW2 & GW2 > GW4 & GW4 > GW3) | (GW1 > GW3 & GW3 > GW2 & GW2 > GW4)
                                    | (GW2 > GW1 & GW1 > GW3 & GW3 > GW4), 40,
                                    IF(GW2 > GW1 & GW1 > GW4 & GW4 > GW3, 30,
                                    IF((GW1 > GW3 & GW3 > GW4 & GW4 > GW2) | (GW1 > GW4 & GW4 > GW2 & GW2 > GW3)
                                        | (GW2 > GW3 & GW3 > GW1 & GW1 > GW4) | (GW3 > GW1 & GW1 > GW2 & GW2 > GW4), 20,
                                    IF((GW1 > GW4 & GW4 > GW3 & GW3 > GW2) | (GW3 > GW2 & GW2 > GW1 & GW1 > GW4), 10, 0)))));
          GWCondition1.Name = "GWCondition1";

          FormulaData GWCondition2 = IF(GW4 > GW3 & GW3 > GW2 & GW2 > GW1, -50,
                                   IF((GW3 > GW4 & GW4 > GW2 & GW2 > GW1) | (GW4 > GW2 & GW2 > GW3 & GW3 > GW1)
                                   | (GW4 > GW3 & GW3 > GW1 & GW1 > GW2), -40,
                                   IF(GW3 > GW4 & GW4 > GW1 & GW1 > GW2, -30,
                                   IF((GW2 > GW4 & GW4 > GW3 & GW3 > GW1) | (GW3 > GW2 & GW2 > GW4 & GW4 > GW1)
                                   | (GW4 > GW1 & GW1 > GW3 & GW3 > GW2) | (GW4 > GW2 & GW2 > GW1 & GW1 > GW3), -20,
                                   IF((GW2 > GW3 & GW3 > GW4 & GW4 > GW1) | (GW4 > GW1 & GW1 > GW2 & GW2 > GW3), -10, 0)))));
          GWCondition2.Name = "GWCondition2";



          // Set H short quartet (lengths 25 to 40). It feeds A8, which DALDARA 10 reads.
          FormulaData HDCondition1 = IF(HD1 > HD2 & HD2 > HD3 & HD3 > HD4, 5,
                                    IF((HD1 > HD2 & HD2 > HD4 & HD4 > HD3) | (HD1 > HD3 & HD3 > HD2 & HD2 > HD4)
                                    | (HD2 > HD1 & HD1 > HD3 & HD3 > HD4), 4,
                                    IF(HD2 > HD1 & HD1 > HD4 & HD4 > HD3, 3,
                                    IF((HD1 > HD3 & HD3 > HD4 & HD4 > HD2) | (HD1 > HD4 & HD4 > HD2 & HD2 > HD3)
                                    | (HD2 > HD3 & HD3 > HD1 & HD1 > HD4) | (HD3 > HD1 & HD1 > HD2 & HD2 > HD4), 2,
                                    IF((HD1 > HD4 & HD4 > HD3 & HD3 > HD2) | (HD3 > HD2 & HD2 > HD1 & HD1 > HD4), 1, 0)))));
          HDCondition1.Name = "HDCondition1";

          FormulaData HDCondition2 = IF(HD4 > HD3 & HD3 > HD2 & HD2 > HD1, -5,
                                    IF((HD3 > HD4 & HD4 > HD2 & HD2 > HD1) | (HD4 > HD2 & HD2 > HD3 & HD3 > HD1)
                                    | (HD4 > HD3 & HD3 > HD1 & HD1 > HD2), -4,
                                    IF(HD3 > HD4 & HD4 > HD1 & HD1 > HD2, -3,
                                    IF((HD2 > HD4 & HD4 > HD3 & HD3 > HD1) | (HD3 > HD2 & HD2 > HD4 & HD4 > HD1)
                                    | (HD4 > HD1 & HD1 > HD3 & HD3 > HD2) | (HD4 > HD2 & HD2 > HD1 & HD1 > HD3), -2,
                                    IF((HD2 > HD3 & HD3 > HD4 & HD4 > HD1) | (HD4 > HD1 & HD1 > HD2 & HD2 > HD3), -1, 0)))));
          HDCondition2.Name = "HDCondition2";




          // Set H long quartet (lengths 125 to 200).
          FormulaData HWCondition1 = IF(HW1 > HW2 & HW2 > HW3 & HW3 > HW4, 50,
                                    IF((HW1 > HW2 & HW2 > HW4 & HW4 > HW3) | (HW1 > HW3 & HW3 > HW2 & HW2 > HW4)
                                    | (HW2 > HW1 & HW1 > HW3 & HW3 > HW4), 40,
                                    IF(HW2 > HW1 & HW1 > HW4 & HW4 > HW3, 30,
                                    IF((HW1 > HW3 & HW3 > HW4 & HW4 > HW2) | (HW1 > HW4 & HW4 > HW2 & HW2 > HW3)
                                        | (HW2 > HW3 & HW3 > HW1 & HW1 > HW4) | (HW3 > HW1 & HW1 > HW2 & HW2 > HW4), 20,
                                    IF((HW1 > HW4 & HW4 > HW3 & HW3 > HW2) | (HW3 > HW2 & HW2 > HW1 & HW1 > HW4), 10, 0)))));
          HWCondition1.Name = "HWCondition1";

          FormulaData HWCondition2 = IF(HW4 > HW3 & HW3 > HW2 & HW2 > HW1, -50,
                                   IF((HW3 > HW4 & HW4 > HW2 & HW2 > HW1) | (HW4 > HW2 & HW2 > HW3 & HW3 > HW1)
                                   | (HW4 > HW3 & HW3 > HW1 & HW1 > HW2), -40,
                                   IF(HW3 > HW4 & HW4 > HW1 & HW1 > HW2, -30,
                                   IF((HW2 > HW4 & HW4 > HW3 & HW3 > HW1) | (HW3 > HW2 & HW2 > HW4 & HW4 > HW1)
                                   | (HW4 > HW1 & HW1 > HW3 & HW3 > HW2) | (HW4 > HW2 & HW2 > HW1 & HW1 > HW3), -20,
                                   IF((HW2 > HW3 & HW3 > HW4 & HW4 > HW1) | (HW4 > HW1 & HW1 > HW2 & HW2 > HW3), -10, 0)))));
          HWCondition2.Name = "HWCondition2";

          FormulaData IDCondition1 = IF(ID1 > ID2 & ID2 > ID3 & ID3 > ID4, 5,
                                    IF((ID1 > ID2 & ID2 > ID4 & ID4 > ID3) | (ID1 > ID3 & ID3 > ID2 & ID2 > ID4)
                                    | (ID2 > ID1 & ID1 > ID3 & ID3 > ID4), 4,
                                    IF(ID2 > ID1 & ID1 > ID4 & ID4 > ID3, 3,
                                    IF((ID1 > ID3 & ID3 > ID4 & ID4 > ID2) | (ID1 > ID4 & ID4 > ID2 & ID2 > ID3)
                                    | (ID2 > ID3 & ID3 > ID1 & ID1 > ID4) | (ID3 > ID1 & ID1 > ID2 & ID2 > ID4), 2,
                                    IF((ID1 > ID4 & ID4 > ID3 & ID3 > ID2) | (ID3 > ID2 & ID2 > ID1 & ID1 > ID4), 1, 0)))));
          IDCondition1.Name = "IDCondition1";

          FormulaData IDCondition2 = IF(ID4 > ID3 & ID3 > ID2 & ID2 > ID1, -5,
                                    IF((ID3 > ID4 & ID4 > ID2 & ID2 > ID1) | (ID4 > ID2 & ID2 > ID3 & ID3 > ID1)
                                    | (ID4 > ID3 & ID3 > ID1 & ID1 > ID2), -4,
                                    IF(ID3 > ID4 & ID4 > ID1 & ID1 > ID2, -3,
                                    IF((ID2 > ID4 & ID4 > ID3 & ID3 > ID1) | (ID3 > ID2 & ID2 > ID4 & ID4 > ID1)
                                    | (ID4 > ID1 & ID1 > ID3 & ID3 > ID2) | (ID4 > ID2 & ID2 > ID1 & ID1 > ID3), -2,
                                    IF((ID2 > ID3 & ID3 > ID4 & ID4 > ID1) | (ID4 > ID1 & ID1 > ID2 & ID2 > ID3), -1, 0)))));
          IDCondition2.Name = "IDCondition2";




          FormulaData IWCondition1 = IF(IW1 > IW2 & IW2 > IW3 & IW3 > IW4, 50,
                                    IF((IW1 > IW2 & IW2 > IW4 & IW4 > IW3) | (IW1 > IW3 & IW3 > IW2 & IW2 > IW4)
                                    | (IW2 > IW1 & IW1 > IW3 & IW3 > IW4), 40,
                                    IF(IW2 > IW1 & IW1 > IW4 & IW4 > IW3, 30,
                                    IF((IW1 > IW3 & IW3 > IW4 & IW4 > IW2) | (IW1 > IW4 & IW4 > IW2 & IW2 > IW3)
                                        | (IW2 > IW3 & IW3 > IW1 & IW1 > IW4) | (IW3 > IW1 & IW1 > IW2 & IW2 > IW4), 20,
                                    IF((IW1 > IW4 & IW4 > IW3 & IW3 > IW2) | (IW3 > IW2 & IW2 > IW1 & IW1 > IW4), 10, 0)))));
          IWCondition1.Name = "IWCondition1";

          FormulaData IWCondition2 = IF(IW4 > IW3 & IW3 > IW2 & IW2 > IW1, -50,
                                   IF((IW3 > IW4 & IW4 > IW2 & IW2 > IW1) | (IW4 > IW2 & IW2 > IW3 & IW3 > IW1)
                                   | (IW4 > IW3 & IW3 > IW1 & IW1 > IW2), -40,
                                   IF(IW3 > IW4 & IW4 > IW1 & IW1 > IW2, -30,
                                   IF((IW2 > IW4 & IW4 > IW3 & IW3 > IW1) | (IW3 > IW2 & IW2 > IW4 & IW4 > IW1)
                                   | (IW4 > IW1 & IW1 > IW3 & IW3 > IW2) | (IW4 > IW2 & IW2 > IW1 & IW1 > IW3), -20,
                                   IF((IW2 > IW3 & IW3 > IW4 & IW4 > IW1) | (IW4 > IW1 & IW1 > IW2 & IW2 > IW3), -10, 0)))));
          IWCondition2.Name = "IWCondition2";



          // Set J short quartet (lengths 35 to 50). It feeds A10, which DALDARA 12 reads, and
          // carries the smallest weight, 1, in TTTotalW.
          FormulaData JDCondition1 = IF(JD1 > JD2 & JD2 > JD3 & JD3 > JD4, 5,
                                    IF((JD1 > JD2 & JD2 > JD4 & JD4 > JD3) | (JD1 > JD3 & JD3 > JD2 & JD2 > JD4)
                                    | (JD2 > JD1 & JD1 > JD3 & JD3 > JD4), 4,
                                    IF(JD2 > JD1 & JD1 > JD4 & JD4 > JD3, 3,
                                    IF((JD1 > JD3 & JD3 > JD4 & JD4 > JD2) | (JD1 > JD4 & JD4 > JD2 & JD2 > JD3)
                                    | (JD2 > JD3 & JD3 > JD1 & JD1 > JD4) | (JD3 > JD1 & JD1 > JD2 & JD2 > JD4), 2,
                                    IF((JD1 > JD4 & JD4 > JD3 & JD3 > JD2) | (JD3 > JD2 & JD2 > JD1 & JD1 > JD4), 1, 0)))));
          JDCondition1.Name = "JDCondition1";

          FormulaData JDCondition2 = IF(JD4 > JD3 & JD3 > JD2 & JD2 > JD1, -5,
                                    IF((JD3 > JD4 & JD4 > JD2 & JD2 > JD1) | (JD4 > JD2 & JD2 > JD3 & JD3 > JD1)
                                    | (JD4 > JD3 & JD3 > JD1 & JD1 > JD2), -4,
                                    IF(JD3 > JD4 & JD4 > JD1 & JD1 > JD2, -3,
                                    IF((JD2 > JD4 & JD4 > JD3 & JD3 > JD1) | (JD3 > JD2 & JD2 > JD4 & JD4 > JD1)
                                    | (JD4 > JD1 & JD1 > JD3 & JD3 > JD2) | (JD4 > JD2 & JD2 > JD1 & JD1 > JD3), -2,
                                    IF((JD2 > JD3 & JD3 > JD4 & JD4 > JD1) | (JD4 > JD1 & JD1 > JD2 & JD2 > JD3), -1, 0)))));
          JDCondition2.Name = "JDCondition2";




          // Set J long quartet (lengths 175 to 250), the longest filters in any set.
          FormulaData JWCondition1 = IF(JW1 > JW2 & JW2 > JW3 & JW3 > JW4, 50,
                                    IF((JW1 > JW2 & JW2 > JW4 & JW4 > JW3) | (JW1 > JW3 & JW3 > JW2 & JW2 > JW4)
                                    | (JW2 > JW1 & JW1 > JW3 & JW3 > JW4), 40,
                                    IF(JW2 > JW1 & JW1 > JW4 & JW4 > JW3, 30,
                                    IF((JW1 > JW3 & JW3 > JW4 & JW4 > JW2) | (JW1 > JW4 & JW4 > JW2 & JW2 > JW3)
                                        | (JW2 > JW3 & JW3 > JW1 & JW1 > JW4) | (JW3 > JW1 & JW1 > JW2 & JW2 > JW4), 20,
                                    IF((JW1 > JW4 & JW4 > JW3 & JW3 > JW2) | (JW3 > JW2 & JW2 > JW1 & JW1 > JW4), 10, 0)))));
          JWCondition1.Name = "JWCondition1";

          FormulaData JWCondition2 = IF(JW4 > JW3 & JW3 > JW2 & JW2 > JW1, -50,
                                   IF((JW3 > JW4 & JW4 > JW2 & JW2 > JW1) | (JW4 > JW2 & JW2 > JW3 & JW3 > JW1)
                                   | (JW4 > JW3 & JW3 > JW1 & JW1 > JW2), -40,
                                   IF(JW3 > JW4 & JW4 > JW1 & JW1 > JW2, -30,
                                   IF((JW2 > JW4 & JW4 > JW3 & JW3 > JW1) | (JW3 > JW2 & JW2 > JW4 & JW4 > JW1)
                                   | (JW4 > JW1 & JW1 > JW3 & JW3 > JW2) | (JW4 > JW2 & JW2 > JW1 & JW1 > JW3), -20,
                                   IF((JW2 > JW3 & JW3 > JW4 & JW4 > JW1) | (JW4 > JW1 & JW1 > JW2 & JW2 > JW3), -10, 0)))));
          JWCondition2.Name = "JWCondition2";

          // Total for the first set's long quartet only, between -50 and 50.
          FormulaData WT = WCondition1 + WCondition2;
          WT.Name = "WT";

          // Full total for the first set: WT plus both short scores. TT minus WT is therefore
          // exactly the short-quartet score, between -5 and 5. For example, a W score of 40 and a
          // D score of -2 give WT 40 and TT 38.
          FormulaData TT = WCondition1 + WCondition2 + DCondition1 + DCondition2;
          TT.Name = "TT";
          
          // Sets B to J build the same two totals from their own scores. In each pair, the full
          // total differs from the long-only total by exactly that set's short-quartet score.
          FormulaData BWT = BWCondition1 + BWCondition2;
          BWT.Name = "BWT";

          FormulaData BTT = BWCondition1 + BWCondition2 + BDCondition1 + BDCondition2;
          BTT.Name = "BTT";

          FormulaData CWT = CWCondition1 + CWCondition2;
          CWT.Name = "CWT";

          FormulaData CTT = CWCondition1 + CWCondition2 + CDCondition1 + CDCondition2;
          CTT.Name = "CTT";

          FormulaData DWT = DWCondition1 + DWCondition2;
          DWT.Name = "DWT";

          FormulaData DTT = DWCondition1 + DWCondition2 + DDCondition1 + DDCondition2;
          DTT.Name = "DTT";

          FormulaData EWT = EWCondition1 + EWCondition2;
          EWT.Name = "EWT";

          FormulaData ETT = EWCondition1 + EWCondition2 + EDCondition1 + EDCondition2;
          ETT.Name = "ETT";

          FormulaData FWT = FWCondition1 + FWCondition2;
          FWT.Name = "FWT";

          FormulaData FTT = FWCondition1 + FWCondition2 + FDCondition1 + FDCondition2;
          FTT.Name = "FTT";

          FormulaData GWT = GWCondition1 + GWCondition2;
          GWT.Name = "GWT";

          FormulaData GTT = GWCondition1 + GWCondition2 + GDCondition1 + GDCondition2;
          GTT.Name = "GTT";

          FormulaData HWT = HWCondition1 + HWCondition2;
          HWT.Name = "HWT";

          FormulaData HTT = HWCondition1 + HWCondition2 + HDCondition1 + HDCondition2;
          HTT.Name = "HTT";

          FormulaData IWT = IWCondition1 + IWCondition2;
          IWT.Name = "IWT";

          FormulaData ITT = IWCondition1 + IWCondition2 + IDCondition1 + IDCondition2;
          ITT.Name = "ITT";

          FormulaData JWT = JWCondition1 + JWCondition2;
          JWT.Name = "JWT";

          FormulaData JTT = JWCondition1 + JWCondition2 + JDCondition1 + JDCondition2;
          JTT.Name = "JTT";



          // Plain mean of the ten full totals. Because each full total is its long-only total plus
          // the short score, TTTotal minus WTTotal equals the sum of the ten short scores divided
          // by 10. For example, short scores summing to 7 put TTTotal 0.7 above WTTotal.
          FormulaData TTTotal = (TT + BTT + CTT + DTT + ETT + FTT + GTT + HTT + ITT + JTT) / 10;
          TTTotal.Name = "TTTotal";


          // Plain mean of the ten long-only totals, the baseline that A11 compares TTTotal
          // against.
          FormulaData WTTotal = (WT + BWT + CWT + DWT + EWT + FWT + GWT + HWT + IWT + JWT) / 10;
          WTTotal.Name = "WTTotal";



          // Weighted mean with weights 10 down to 1, so the first set weighs most; the divisor
          // 10+9+...+1 is 55. If only TT is nonzero, at 55, the result is 10 * 55 / 55 = 10; the
          // same 55 in JTT alone gives 1.
          FormulaData TTTotalW = (10 * TT + 9 * BTT + 8 * CTT + 7 * DTT + 6 * ETT + 5 * FTT + 4 * GTT + 3 * HTT + 2 * ITT + 1 * JTT) / (10+9+8+7+6+5+4+3+2+1);
          TTTotalW.Name = "TTTotalW";


          // Applies the same weights to the long-only totals. For example, a WT of 50 alone gives
          // 500 / 55, about 9.09, so with the TT example above A12 would be 1.
          FormulaData WTTotalW = (10 * WT + 9 * BWT + 8 * CWT + 7 * DWT + 6 * EWT + 5 * FWT + 4 * GWT + 3 * HWT + 2 * IWT + 1 * JWT) / (10+9+8+7+6+5+4+3+2+1);
          WTTotalW.Name = "WTTotalW";




          // TT is WT plus the first set's short score, so A1 is 1 exactly when that short score is
          // 0 or more. Since DCondition1 is never negative and at most one half is nonzero, this
          // means DCondition2 is 0. For example, a W score of 50 with a D score of -2 gives TT 48
          // against WT 50, so A1 is 0.
          FormulaData A1 = IF(TT >= WT, 1, 0);
          A1.Name = "A1";

          // A2 to A10 apply the same test to sets B to J. Each is 1 when that set's negative short
          // score is 0, and DALDARA 4 to 12 pick them in turn.
          FormulaData A2 = IF(BTT >= BWT, 1, 0);
          A2.Name = "A2";

          FormulaData A3 = IF(CTT >= CWT, 1, 0);
          A3.Name = "A3";

          FormulaData A4 = IF(DTT >= DWT, 1, 0);
          A4.Name = "A4";

          FormulaData A5 = IF(ETT >= EWT, 1, 0);
          A5.Name = "A5";

          FormulaData A6 = IF(FTT >= FWT, 1, 0);
          A6.Name = "A6";

          FormulaData A7 = IF(GTT >= GWT, 1, 0);
          A7.Name = "A7";

          FormulaData A8 = IF(HTT >= HWT, 1, 0);
          A8.Name = "A8";

          FormulaData A9 = IF(ITT >= IWT, 1, 0);
          A9.Name = "A9";

          FormulaData A10 = IF(JTT >= JWT, 1, 0);
          A10.Name = "A10";

          // A11 is 1 when the ten short scores sum to 0 or more, since TTTotal minus WTTotal is
          // that sum over 10. DALDARA 2 reads it.
          FormulaData A11 = IF(TTTotal >= WTTotal, 1, 0);
          A11.Name = "A11";
          
          // A12 is 1 when 10 times the first set's short score plus 9 times set B's, and so on
          // down to 1 times set J's, is 0 or more. DALDARA 1 reads it. For example, first set +1
          // and set J -5 give 10 - 5 = 5, so A12 is 1.
          FormulaData A12 = IF(TTTotalW >= WTTotalW, 1, 0);
          A12.Name = "A12";


          // An unchanged close counts as up, so a bar whose close compares with the previous close
          // lands in exactly one of Closeup and CloseDn.
          FormulaData Closeup = this.CLOSE >= REF(this.CLOSE, 1);
          Closeup.Name = "Closeup";

          // Strictly lower close than the bar before. Together with Closeup it decides whether the
          // hollow or the filled series of a colour takes the bar.
          FormulaData CloseDn = this.CLOSE < REF(this.CLOSE, 1);
          CloseDn.Name = "CloseDn";


          // DALDARA 1 colours bars from A12, the weighted verdict, and DALDARA 2 from A11, the plain
          // average. When the verdict is 0, AA1 takes up closes and AA2 takes down closes, both
          // drawn dark red. When it is 1, AA3 and AA4 take them, drawn green. On any bar at most
          // one of the four carries STOCK; the others are NaN.
          FormulaData AA1 = IF((DALDARA == 1) & (A12 == 0) & Closeup, STOCK, IF((DALDARA == 2) & (A11 == 0) & Closeup, STOCK, double.NaN));
          AA1.Name = "AA1";
          // A white brush with a dark red pen draws up-close bars hollow. AA2 uses a dark red
          // brush, so down-close bars are drawn filled.
          AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

          // The inner IF is the DALDARA 2 branch. When DALDARA is neither 1 nor 2, the value is
          // NaN and this series draws nothing.
          FormulaData AA2 = IF((DALDARA == 1) & (A12 == 0) & CloseDn, STOCK, IF((DALDARA == 2) & (A11 == 0) & CloseDn, STOCK, double.NaN));
          AA2.Name = "AA2";
          AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

          // Verdict 1 with an up close. For DALDARA 1 this needs A12 = 1, and for DALDARA 2 it
          // needs A11 = 1.
          FormulaData AA3 = IF((DALDARA == 1) & (A12 == 1) & Closeup, STOCK, IF((DALDARA == 2) & (A11 == 1) & Closeup, STOCK, double.NaN));
          AA3.Name = "AA3";
          // A white brush with a green pen draws hollow green bars. AA4 below uses a green brush
          // to draw filled ones.
          AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGreen");

          // Verdict 1 with a down close, drawn as a filled green bar.
          FormulaData AA4 = IF((DALDARA == 1) & (A12 == 1) & CloseDn, STOCK, IF((DALDARA == 2) & (A11 == 1) & CloseDn, STOCK, double.NaN));
          AA4.Name = "AA4";
          AA4.SetAttrs("width2,MONOSTOCK,BRUSHGreen,COLORGreen");

          // DALDARA 3 to 7 read A1 to A5, which come from sets D to H. A verdict of 0 is drawn dark
          // red. A verdict of 1 is drawn blue, hollow on up closes and filled on down closes.
          FormulaData AA5 = IF((DALDARA == 3) & (A1 == 0) & Closeup, STOCK, IF((DALDARA == 4) & (A2 == 0) & Closeup, STOCK, IF((DALDARA == 5) & (A3 == 0) & Closeup, STOCK, IF((DALDARA == 6) & (A4 == 0) & Closeup, STOCK, IF((DALDARA == 7) & (A5 == 0) & Closeup, STOCK, double.NaN)))));
          AA5.Name = "AA5";
          AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

          // AA5 to AA8 map DALDARA 3 to 7 onto A1 to A5 in order, which are the verdicts of the
          // sets matching AMA 1 to 5. Each nested IF tests one mode and the last one falls to NaN.
          // This series takes down-close bars with verdict 0.
          FormulaData AA6 = IF((DALDARA == 3) & (A1 == 0) & CloseDn, STOCK, IF((DALDARA == 4) & (A2 == 0) & CloseDn, STOCK, IF((DALDARA == 5) & (A3 == 0) & CloseDn, STOCK, IF((DALDARA == 6) & (A4 == 0) & CloseDn, STOCK, IF((DALDARA == 7) & (A5 == 0) & CloseDn, STOCK, double.NaN)))));
          AA6.Name = "AA6";
          AA6.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

          // Verdict 1 with an up close for modes 3 to 7, drawn as a hollow blue bar.
          FormulaData AA7 = IF((DALDARA == 3) & (A1 == 1) & Closeup, STOCK, IF((DALDARA == 4) & (A2 == 1) & Closeup, STOCK, IF((DALDARA == 5) & (A3 == 1) & Closeup, STOCK, IF((DALDARA == 6) & (A4 == 1) & Closeup, STOCK, IF((DALDARA == 7) & (A5 == 1) & Closeup, STOCK, double.NaN)))));
          AA7.Name = "AA7";
          AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

          // Verdict 1 with a down close for modes 3 to 7, drawn as a filled blue bar.
          FormulaData AA8 = IF((DALDARA == 3) & (A1 == 1) & CloseDn, STOCK, IF((DALDARA == 4) & (A2 == 1) & CloseDn, STOCK, IF((DALDARA == 5) & (A3 == 1) & CloseDn, STOCK, IF((DALDARA == 6) & (A4 == 1) & CloseDn, STOCK, IF((DALDARA == 7) & (A5 == 1) & CloseDn, STOCK, double.NaN)))));
          AA8.Name = "AA8";
          AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

          // AA9 to AA12 continue the mapping: DALDARA 8 to 12 read A6 to A10, the sets matching
          // AMA 6 to 10. They use the same dark red for verdict 0 and blue for verdict 1, and this
          // series takes up-close bars with verdict 0. Across all twelve AA series, at most one
          // carries STOCK on any bar.
          FormulaData AA9 = IF((DALDARA == 8) & (A6 == 0) & Closeup, STOCK, IF((DALDARA == 9) & (A7 == 0) & Closeup, STOCK, IF((DALDARA == 10) & (A8 == 0) & Closeup, STOCK, IF((DALDARA == 11) & (A9 == 0) & Closeup, STOCK, IF((DALDARA == 12) & (A10 == 0) & Closeup, STOCK, double.NaN)))));
          AA9.Name = "AA9";
          AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

          // Down-close bars with verdict 0 for modes 8 to 12, drawn filled dark red.
          FormulaData AA10 = IF((DALDARA == 8) & (A6 == 0) & CloseDn, STOCK, IF((DALDARA == 9) & (A7 == 0) & CloseDn, STOCK, IF((DALDARA == 10) & (A8 == 0) & CloseDn, STOCK, IF((DALDARA == 11) & (A9 == 0) & CloseDn, STOCK, IF((DALDARA == 12) & (A10 == 0) & CloseDn, STOCK, double.NaN)))));
          AA10.Name = "AA10";
          AA10.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

          // Up-close bars with verdict 1 for modes 8 to 12, drawn hollow blue.
          FormulaData AA11 = IF((DALDARA == 8) & (A6 == 1) & Closeup, STOCK, IF((DALDARA == 9) & (A7 == 1) & Closeup, STOCK, IF((DALDARA == 10) & (A8 == 1) & Closeup, STOCK, IF((DALDARA == 11) & (A9 == 1) & Closeup, STOCK, IF((DALDARA == 12) & (A10 == 1) & Closeup, STOCK, double.NaN)))));
          AA11.Name = "AA11";
          AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

          // Down-close bars with verdict 1 for modes 8 to 12, drawn filled blue.
          FormulaData AA12 = IF((DALDARA == 8) & (A6 == 1) & CloseDn, STOCK, IF((DALDARA == 9) & (A7 == 1) & CloseDn, STOCK, IF((DALDARA == 10) & (A8 == 1) & CloseDn, STOCK, IF((DALDARA == 11) & (A9 == 1) & CloseDn, STOCK, IF((DALDARA == 12) & (A10 == 1) & CloseDn, STOCK, double.NaN)))));
          AA12.Name = "AA12";
          AA12.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");


           
          // Text visibility is turned off for all twelve bar series, as for the lines above.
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



            // Only the channel lines, fills, Ma lines and bar series are handed back. The filters,
            // cloned sets, scores, totals and verdicts exist only to compute them. The array also
            // fixes the order in which the returned series appear in the package.
            return new FormulaPackage(new FormulaData[] {
                hh,
                hl,
                lh,
                ll,
                DCA2,
                RGN1,
                RGN2,
                Ma1,
                Ma2,
                Ma3,
                Ma4,
                Ma5,
                Ma6,
                Ma7,
                Ma8,
                RGN3,
                RGN4,
                RGN5,
                RGN6,
                RGN7,
                RGN8,
                RGN9,
                RGN10,
                RGN11,
                RGN12,
                RGN13,
                RGN14,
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
                AA12
            },
           "");
        }
        /// <summary>
        /// Fixed short name "MAs", independent of every input.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "MAs";
            }
        }

        /// <summary>
        /// Always returns the empty string.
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
