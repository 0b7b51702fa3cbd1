/*
 * Makes the same Aroon trend and deviation-level signal as its sibling systems, but tests entries
 * against Val2, which adds no SD to the AVTR offset. Run builds everything as series in a single
 * pass. Long and Short are 0/1 flags, and the three FILLRGN series shade long bars, short bars,
 * and bars with neither flag. The Val series apply one rule and differ only in the multiple of SD
 * they use.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{   [UserCategory("HK")]
  public class HK_Dual_Aroon_Osc_System_w_DevStop_2 : FormulaBase
    {
        public HK_Dual_Aroon_Osc_System_w_DevStop_2() { }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // MA with period 2 is applied three times in a row, so A1 and A2 are heavily smoothed
            // versions of the 10- and 20-period oscillator.
            FormulaData A1 = MA(MA(MA(FML(DP, "AroonOsc(10)[Oscillator]"), 2), 2), 2); A1.Name= "A1";
            FormulaData A2 = MA(MA(MA(FML(DP, "AroonOsc(20)[Oscillator]"), 2), 2), 2); A2.Name = "A2";
            // C# binds > more tightly than &, so this evaluates as (A1 > A2) & (A1 > 0). Down is
            // the mirror case.
            FormulaData Up = (A1 > A2) & A1 > 0; Up.Name = "Up";
            FormulaData Down = (A1 < A2) & A1 < 0; Down.Name = "Down";
            FormulaData LE = BARSSINCE(Up) < BARSSINCE(Down); LE.Name = "LE";
            FormulaData SE = BARSSINCE(Down) < BARSSINCE(Up); SE.Name = "SE";
            FormulaData AVTR = MA(HHV(H, 2) - LLV(L, 2), 20); AVTR.Name = "AVTR";
            FormulaData SD = STD(HHV(H, 2) - LLV(L, 2), 20); SD.Name = "SD";
            // When LE is 0 the IF takes the short branch, a 20-bar low of L + AVTR plus k·SD. When
            // LE is 1 it takes the long branch, a 20-bar high of H − AVTR − k·SD.
            FormulaData Val6 = IF(LE > 0, HHV(H - AVTR - 4 * SD, 20), LLV(L + AVTR + 4 * SD, 20)); Val6.Name = "Val6"; Val6.SetAttrs("pointdot");
            FormulaData Val5 = IF(LE > 0, HHV(H - AVTR - 3 * SD, 20), LLV(L + AVTR + 3 * SD, 20)); Val5.Name = "Val5"; Val5.SetAttrs("pointdot");
            FormulaData Val4 = IF(LE > 0, HHV(H - AVTR - 2 * SD, 20), LLV(L + AVTR + 2 * SD, 20)); Val4.Name = "Val4"; Val4.SetAttrs("pointdot");
            FormulaData Val3 = IF(LE > 0, HHV(H - AVTR  - SD , 20), LLV(L + AVTR +  SD, 20)); Val3.Name = "Val3"; Val3.SetAttrs("pointdot");
            FormulaData Val2 = IF(LE > 0, HHV(H - AVTR , 20), LLV(L + AVTR , 20)); Val2.Name = "Val2"; Val2.SetAttrs("pointdot");
            FormulaData Val1 = IF(LE > 0, HHV(H - AVTR  + SD , 20), LLV(L + AVTR - SD , 20)); Val1.Name = "Val1"; Val1.SetAttrs("pointdot");
            // Long requires two lows in a row above Val2. For example, with AVTR 3 and a 20-bar
            // high of 100, Val2 is 97.
            FormulaData Long = IF(((LE == 1) & (SUM((L > Val2), 2) == 2)), 1, 0); Long.Name = "Long";
            FormulaData Short = IF(((SE == 1) & (SUM((H < Val2), 2) == 2)), 1, 0); Short.Name = "Short";
            FormulaData Bar1 = FILLRGN(Long > 0, 0, Long); Bar1.SetAttrs("Brush#50008000");
            FormulaData Bar2 = FILLRGN(Short > 0, 0, Short); Bar2.SetAttrs("Brush#50800000");
            FormulaData Bar31 = FILLRGN(Long == 0 & Short == 0, 0, 1); Bar31.SetAttrs("Brush#501E90FF");
            return new FormulaPackage(new FormulaData[] { Long, Short, Bar1, Bar2, Bar31}, "");
        }

        public override string LongName
        {
            get { return "System"; }
        }

        public override string Description
        {
            get { return ""; }
        }

    }
}
