/*
 * Builds a chart overlay from price data in a single call to Run. It draws two typical-price bands
 * with standard-deviation envelopes, Ichimoku-style Tenkan, Kijun, Chikou and Senkou lines with
 * shaded regions between them, and a short pivot band from 3-bar averages. Twenty Aroon readings
 * are fetched by formula name at periods 4 to 80 and reduced to 0/1 votes. Those votes are summed
 * into a score from 0 to 100. The DALDARA parameter picks the rule that colours each bar, and each
 * rule splits bars by whether the close rose or fell. Run reads the parameters only through the
 * eight upper-case fields and returns every plotted series in one FormulaPackage.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO
{
namespace LANDERA
{
[UserCategory ("LANDERA")]
public class DALDARA_HK_OB20_Aroon_4_Thru_80_IC_DualBB_PL_Dots : FormulaBase

{

   #region "fields"
    /// <summary>
    /// BBN1 and BBN2 are the averaging windows of the two bands, and PZ1 and PZ2 are
    /// standard-deviation multipliers. Apart from case, each field name matches a parameter name
    /// registered in the constructor.
    /// </summary>
    public double BBN2;
   public double PZ1;
   public double PZ2;
   public double TENKANPERIOD;
   public double KIJUNPERIOD;
   /// <summary>
   /// A value of 0 hides the Chikou line and any other value plots it, because Run tests only for
   /// equality with 0.
   /// </summary>
   public double CHIKOU_PLT;
   /// <summary>
   /// Selects the colouring mode by exact equality, so a value matching no mode, such as 2.5,
   /// leaves every bar unpainted.
   /// </summary>
   public double DALDARA;
   public double BBN1;
   #endregion

   #region "constructor"
   /// <summary>
   /// Each AddParam passes a name, a default, a lowest and a highest value, as the 0 to 23 range of
   /// DALDARA shows. The registration order differs from the field order, so parameters are matched
   /// by name, not by position.
   /// </summary>
   public DALDARA_HK_OB20_Aroon_4_Thru_80_IC_DualBB_PL_Dots()
   {
      //INPUT
      AddParam("BBN2", "60", "10", "100", "", FormulaParamType.DOUBLE);
			AddParam("Pz1", "1", ".8", "3", "", FormulaParamType.DOUBLE);
			AddParam("Pz2", "2", "1.8", "4", "", FormulaParamType.DOUBLE);
			AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.DOUBLE);
			AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.DOUBLE);
			AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.DOUBLE);
			AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.DOUBLE);
      AddParam("BBN1", "20", "10", "100", "", FormulaParamType.DOUBLE);
   }
   #endregion

   #region "Run"
   public override FormulaPackage Run(IDataProvider DP)
   {
      // DP is used only here, and every series below is built after this assignment.
      DataProvider = DP;
      
      FormulaData MID1;
     // The typical price (H + L + C) / 3 is averaged over BBN1 bars and shifted back one bar. For
     // example, H 12, L 8, C 10 gives a typical price of 10.
     MID1 = REF (MA ((H + L + C) / 3, BBN1), 1);
     MID1.Name = "MID1";
     MID1.SetAttrs ("Width3,ColorBrown");

     FormulaData HL1;
     // The short band is widened by PZ2, not PZ1. Its width comes from the close's standard
     // deviation over BBN1 bars, with no one-bar shift. For example, MID1 100, STDP 2 and PZ2 2
     // give HL1 104 and LL1 96.
     HL1 = MID1 + (PZ2 * STDP (CLOSE, BBN1));
     HL1.Name = "HL1";
     HL1.SetAttrs ("Width2,ColorDarkOrange");

     FormulaData LL1;
     LL1 = MID1 - (PZ2 * STDP (CLOSE, BBN1));
     LL1.Name = "LL1";
     LL1.SetAttrs ("Width2,ColorDarkOrange");

     FormulaData MID2;
     MID2 = REF (MA ((H + L + C) / 3, BBN2), 1);
     MID2.Name = "MID2";
     MID2.SetAttrs ("Width3,ColorBlue");

     FormulaData HL2;
     // The long band gets two envelopes around the same MID2: an inner pair HL2/LL2 at PZ1
     // deviations and an outer pair HL22/LL22 at PZ2 deviations. With the defaults, these sit at 1
     // and 2 deviations.
     HL2 = MID2 + (PZ1 * STDP (CLOSE, BBN2));
     HL2.Name = "HL2";
     HL2.SetAttrs ("Width2,ColorBlack");
      
     FormulaData LL2;
     LL2 = MID2 - (PZ1 * STDP (CLOSE, BBN2));
     LL2.Name = "LL2";
     LL2.SetAttrs ("Width2,ColorBlack");

     FormulaData HL22;
     HL22 = MID2 + (PZ2 * STDP (CLOSE, BBN2));
     HL22.Name = "HL22";
     HL22.SetAttrs ("Width2,ColorBlack");
      
     FormulaData LL22;
     LL22 = MID2 - (PZ2 * STDP (CLOSE, BBN2));
     LL22.Name = "LL22";
     LL22.SetAttrs ("Width2,ColorBlack");
     SETTEXTVISIBLE (MID1, false);
     SETTEXTVISIBLE (HL1, false);
     SETTEXTVISIBLE (LL1, false);
     SETTEXTVISIBLE (MID2, false);
     SETTEXTVISIBLE (HL2               , false);
     SETTEXTVISIBLE (LL2               , false);
     SETTEXTVISIBLE (HL22, false);
     SETTEXTVISIBLE (LL22, false);
      
     FormulaData FIRSRGN;
     // Shading appears only on bars where the short band's upper edge rises above the long band's
     // outer upper edge. SECRGN is the mirror case, where LL1 drops below LL22. On other bars
     // neither region is filled.
     FIRSRGN = FILLRGN (HL1 > HL22, HL1, HL22);
     FIRSRGN.SetAttrs ("Brush#45A9A9A9");
      
     FormulaData SECRGN;
     SECRGN = FILLRGN (LL1 < LL22, LL1, LL22);
     SECRGN.SetAttrs ("Brush#45A9A9A9");
   

     FormulaData Tenkan;
     // Midpoint of the highest high and lowest low over TENKANPERIOD bars. For example, a high of
     // 110 and a low of 100 give 105. Kijun does the same over KIJUNPERIOD.
     Tenkan = (HHV (H, TENKANPERIOD) + LLV (L, TENKANPERIOD)) / 2;
     Tenkan.Name = "Tenkan";
     Tenkan.SetAttrs ("ColorCyan");

     FormulaData Kijun;
     Kijun = (HHV (H, KIJUNPERIOD) + LLV (L, KIJUNPERIOD)) / 2;
     Kijun.Name = "Kijun";
     Kijun.SetAttrs ("ColorMagenta");

     FormulaData Chikou;
     // The condition depends only on a parameter, so it is the same on every bar: either the whole
     // line is NaN or every bar takes the close at a negative offset, the opposite direction to
     // the positive shifts used elsewhere.
     Chikou = IF (CHIKOU_PLT == 0, double.NaN, REF (C, - KIJUNPERIOD));
     Chikou.Name = "Chikou";
     Chikou.SetAttrs ("ColorBlack");

     FormulaData MnTK;
     // MnTK and MxTK are the lower and upper of Tenkan and Kijun. They bound the cloud-relation
     // regions and the mode 23 colouring.
     MnTK = MIN (Tenkan, Kijun);
     MnTK.Name = "MnTK";

     FormulaData MxTK;
     MxTK = MAX (Tenkan, Kijun);
     MxTK.Name = "MxTK";

     FormulaData BLTK;
     BLTK = Tenkan >= Kijun;
     BLTK.Name = "BLTK";

     FormulaData BRTK;
     BRTK = Tenkan < Kijun;
     BRTK.Name = "BRTK";

     FormulaData SenkouA;
     // Both spans are shifted by KIJUNPERIOD. SenkouB takes its high/low midpoint over twice that
     // window, which is 52 bars at the default of 26.
     SenkouA = REF ((Tenkan + Kijun) / 2, KIJUNPERIOD);
     SenkouA.Name = "SenkouA";
     SenkouA.SetAttrs ("colorBlue");

     FormulaData SenkouB;
     SenkouB = REF ((HHV (H, (2 * KIJUNPERIOD)) + LLV (L, (2 * KIJUNPERIOD))) / 2, KIJUNPERIOD);
     SenkouB.Name = "SenkouB";
     SenkouB.SetAttrs ("Colorred");

     FormulaData MnSAB;
     MnSAB = MIN (SenkouA, SenkouB);
     MnSAB.Name = "MnSAB";

     FormulaData MxSAB;
     MxSAB = MAX (SenkouA, SenkouB);
     MxSAB.Name = "MxSAB";

     FormulaData BLSAB;
     BLSAB = SenkouA >= SenkouB;
     BLSAB.Name = "BLSAB";

     FormulaData BRSAB;
     BRSAB = SenkouA < SenkouB;
     BRSAB.Name = "BRSAB";

     FormulaData THRDRGN;
     // Filled only when both Tenkan and Kijun lie above both spans, and FOURRGN only when both lie
     // below. Bars where the pair overlaps the cloud get neither fill.
     THRDRGN = FILLRGN (MnTK > MxSAB, MnTK, MxSAB);
     THRDRGN.SetAttrs ("Brush#307FFF00");
      
     FormulaData FOURRGN;
     FOURRGN = FILLRGN (MxTK < MnSAB, MxTK, MnSAB);
     FOURRGN.SetAttrs ("Brush#30F4A460");
      
     FormulaData FIFRGN;
     // FIFRGN and SIXRGN take the same two edges and differ only in the condition, so the cloud's
     // colour shows which span is higher. Bars with equal spans are left unfilled.
     FIFRGN = FILLRGN (SenkouA > SenkouB, SenkouA, SenkouB);
     FIFRGN.SetAttrs ("Brush#300000FF");
      
     FormulaData SIXRGN;
     SIXRGN = FILLRGN (SenkouB > SenkouA, SenkouA, SenkouB);
     SIXRGN.SetAttrs ("Brush#30FF0000");
      
     FormulaData SEVENRGN;
     // Same pattern for the Tenkan/Kijun gap: one colour while Tenkan is above and another while
     // Kijun is above, with no fill when they are equal.
     SEVENRGN = FILLRGN (Tenkan > Kijun, Tenkan, Kijun);
     SEVENRGN.SetAttrs ("Brush#3500FFFF");
      
     FormulaData EIGHTRGN;
     EIGHTRGN = FILLRGN (Kijun > Tenkan, Tenkan, Kijun);
     EIGHTRGN.SetAttrs ("Brush#30FF00FF");

     

     SETTEXTVISIBLE (Tenkan, false);
     SETTEXTVISIBLE (Kijun, false);
     SETTEXTVISIBLE (Chikou, false); SETTEXTVISIBLE (SenkouA, false);
     SETTEXTVISIBLE (SenkouB, false);
      
    
///########################### OB20


     FormulaData DD;
     // Three-bar average of typical price shifted back one bar. DD1 is the same series one further
     // bar back, and WD uses a 15-bar window.
     DD = REF (MA ((H + L + C) / 3, 3), 1);
     DD.Name = "DD";
     DD.SetAttrs ("Width2,ColorDarkGreen");

     FormulaData DD1;
     DD1 = REF (DD, 1);
     DD1.Name = "DD1";
     DD1.SetAttrs ("Width2,ColorDarkGreen");

     FormulaData WD;
     WD = REF (MA ((H + L + C) / 3, 15), 1);
     WD.Name = "WD";
     WD.SetAttrs ("Width3,ColorRed");

     FormulaData PLmx;
     // PLmx and PLmn bound the band between the last two DD values. Mode 22 colours bars by where
     // the close sits against this band.
     PLmx = MAX (DD, DD1);
     PLmx.Name = "PLmx";

     FormulaData PLmn;
     PLmn = MIN (DD, DD1);
     PLmn.Name = "PLmn";
     SETTEXTVISIBLE (DD, false);
     SETTEXTVISIBLE (DD1, false);
     SETTEXTVISIBLE (WD, false);


    FormulaData FOURTHRGN;
    // The gap between DD and DD1 gets one colour while DD is rising and another while it is
    // falling. Equal values give no fill.
    FOURTHRGN = FILLRGN (DD > DD1, DD, DD1);
    FOURTHRGN.SetAttrs ("Brush#5000FF00");

    FormulaData FIFTHRGN;
    FIFTHRGN = FILLRGN (DD < DD1, DD, DD1);
    FIFTHRGN.SetAttrs ("Brush#80008000");
  

FormulaData A1;
// The vote is 1 when Aroon UP is at least Aroon DOWN, so a tie counts as 1. For example, UP 75 and
// DOWN 75 give 1. A2 to A20 repeat this with periods rising by 4 up to 80.
A1 = IF ((FML ("Aroon(4)[UP]") - FML ("Aroon(4)[DOWN]")) >= 0, 1, 0);
A1.Name = "A1";

FormulaData A2;
A2 = IF ((FML ("Aroon(8)[UP]") - FML ("Aroon(8)[DOWN]")) >= 0, 1, 0);
A2.Name = "A2";

FormulaData A3;
A3 = IF ((FML ("Aroon(12)[UP]") - FML ("Aroon(12)[DOWN]")) >= 0, 1, 0);
A3.Name = "A3";

FormulaData A4;
A4 = IF ((FML ("Aroon(16)[UP]") - FML ("Aroon(16)[DOWN]")) >= 0, 1, 0);
A4.Name = "A4";

FormulaData A5;
A5 = IF ((FML ("Aroon(20)[UP]") - FML ("Aroon(20)[DOWN]")) >= 0, 1, 0);
A5.Name = "A5";

FormulaData A6;
A6 = IF ((FML ("Aroon(24)[UP]") - FML ("Aroon(24)[DOWN]")) >= 0, 1, 0);
A6.Name = "A6";

FormulaData A7;
A7 = IF ((FML ("Aroon(28)[UP]") - FML ("Aroon(28)[DOWN]")) >= 0, 1, 0);
A7.Name = "A7";

FormulaData A8;
A8 = IF ((FML ("Aroon(32)[UP]") - FML ("Aroon(32)[DOWN]")) >= 0, 1, 0);
A8.Name = "A8";

FormulaData A9;
A9 = IF ((FML ("Aroon(36)[UP]") - FML ("Aroon(36)[DOWN]")) >= 0, 1, 0);
A9.Name = "A9";

FormulaData A10;
A10 = IF ((FML ("Aroon(40)[UP]") - FML ("Aroon(40)[DOWN]")) >= 0, 1, 0);
A10.Name = "A10";

FormulaData A11;
A11 = IF ((FML ("Aroon(44)[UP]") - FML ("Aroon(44)[DOWN]")) >= 0, 1, 0);
A11.Name = "A11";

FormulaData A12;
A12 = IF ((FML ("Aroon(48)[UP]") - FML ("Aroon(48)[DOWN]")) >= 0, 1, 0);
A12.Name = "A12";

FormulaData A13;
A13 = IF ((FML ("Aroon(52)[UP]") - FML ("Aroon(52)[DOWN]")) >= 0, 1, 0);
A13.Name = "A13";

FormulaData A14;
A14 = IF ((FML ("Aroon(56)[UP]") - FML ("Aroon(56)[DOWN]")) >= 0, 1, 0);
A14.Name = "A14";

FormulaData A15;
A15 = IF ((FML ("Aroon(60)[UP]") - FML ("Aroon(60)[DOWN]")) >= 0, 1, 0);
A15.Name = "A15";

FormulaData A16;
A16 = IF ((FML ("Aroon(64)[UP]") - FML ("Aroon(64)[DOWN]")) >= 0, 1, 0);
A16.Name = "A16";

FormulaData A17;
A17 = IF ((FML ("Aroon(68)[UP]") - FML ("Aroon(68)[DOWN]")) >= 0, 1, 0);
A17.Name = "A17";

FormulaData A18;
A18 = IF ((FML ("Aroon(72)[UP]") - FML ("Aroon(72)[DOWN]")) >= 0, 1, 0);
A18.Name = "A18";

FormulaData A19;
A19 = IF ((FML ("Aroon(76)[UP]") - FML ("Aroon(76)[DOWN]")) >= 0, 1, 0);
A19.Name = "A19";

FormulaData A20;
A20 = IF ((FML ("Aroon(80)[UP]") - FML ("Aroon(80)[DOWN]")) >= 0, 1, 0);
A20.Name = "A20";

FormulaData Total;
// Twenty votes of 0 or 1 times 5 give a score from 0 to 100 in steps of 5. For example, 13 votes
// of 1 give 65. Mode 1 compares this score with its value one bar earlier.
Total = (A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20) * 5;
Total.Name = "Total";
Total.SetAttrs ("Width2,ColorBlack");

FormulaData TotalA;
TotalA = MA (Total, 5);
TotalA.Name = "TotalA";
TotalA.SetAttrs ("Width2,ColorRed");

FormulaData BSL = IF (Total > REF (Total, 1), 1, IF (Total < REF (Total, 1), -1, 0));
BSL.Name = "BSL";

FormulaData Closeup;
// An unchanged close counts as up because of >=. CloseDn uses the strict opposite, so each bar
// falls into exactly one of the two.
Closeup = CLOSE >= REF (CLOSE, 1);
Closeup.Name = "Closeup";

FormulaData CloseDn;
CloseDn = CLOSE < REF (CLOSE, 1);
CloseDn.Name = "CloseDn";

FormulaData AA1;
// DALDARA picks the colouring mode: 1 votes on whether Total fell since the last bar, 2 to 21 follow a
// single reading A1 to A20 in turn (DALDARA n uses A(n-1)), 22 uses the pivot band and 23 the
// Tenkan/Kijun band. This series paints bars that closed up while the chosen reading is bearish.
AA1 = IF (DALDARA == 1 & Total < REF (Total, 1) & Closeup, STOCK,
IF (DALDARA == 2 & A1 == 0 & Closeup, STOCK,
IF (DALDARA == 3 & A2 == 0 & Closeup, STOCK,
IF (DALDARA == 4 & A3 == 0 & Closeup, STOCK,
IF (DALDARA == 5 & A4 == 0 & Closeup, STOCK,
IF (DALDARA == 6 & A5 == 0 & Closeup, STOCK,
IF (DALDARA == 7 & A6 == 0 & Closeup, STOCK,
IF (DALDARA == 8 & A7 == 0 & Closeup, STOCK,
IF (DALDARA == 9 & A8 == 0 & Closeup, STOCK,
IF (DALDARA == 10 & A9 == 0 & Closeup, STOCK,
IF (DALDARA == 11 & A10 == 0 & Closeup, STOCK,
IF (DALDARA == 12 & A11 == 0 & Closeup, STOCK,
IF (DALDARA == 13 & A12 == 0 & Closeup, STOCK,
IF (DALDARA == 14 & A13 == 0 & Closeup, STOCK,
IF (DALDARA == 15 & A14 == 0 & Closeup, STOCK,
IF (DALDARA == 16 & A15 == 0 & Closeup, STOCK,
IF (DALDARA == 17 & A16 == 0 & Closeup, STOCK,
IF (DALDARA == 18 & A17 == 0 & Closeup, STOCK,
IF (DALDARA == 19 & A18 == 0 & Closeup, STOCK,
IF (DALDARA == 20 & A19 == 0 & Closeup, STOCK,
IF (DALDARA == 21 & A20 == 0 & Closeup, STOCK,
double.NaN)))))))))))))))))))));
// Every colour series yields STOCK or NaN. For any DALDARA value, at most one series in each family is
// non-NaN per bar, so the painted bars never overlap. DALDARA 0, the lowest value the parameter
// allows, matches no series and leaves the bars unpainted.
AA1.Name = "AA1";
AA1.SetAttrs ("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

FormulaData AA2;
// Mirror of AA1 for bars that closed down. The body is filled with the outline colour here, where
// AA1 uses a white brush.
AA2 = IF (DALDARA == 1 & Total < REF (Total, 1) & CloseDn, STOCK,
IF (DALDARA == 2 & A1 == 0 & CloseDn, STOCK,
IF (DALDARA == 3 & A2 == 0 & CloseDn, STOCK,
IF (DALDARA == 4 & A3 == 0 & CloseDn, STOCK,
IF (DALDARA == 5 & A4 == 0 & CloseDn, STOCK,
IF (DALDARA == 6 & A5 == 0 & CloseDn, STOCK,
IF (DALDARA == 7 & A6 == 0 & CloseDn, STOCK,
IF (DALDARA == 8 & A7 == 0 & CloseDn, STOCK,
IF (DALDARA == 9 & A8 == 0 & CloseDn, STOCK,
IF (DALDARA == 10 & A9 == 0 & CloseDn, STOCK,
IF (DALDARA == 11 & A10 == 0 & CloseDn, STOCK,
IF (DALDARA == 12 & A11 == 0 & CloseDn, STOCK,
IF (DALDARA == 13 & A12 == 0 & CloseDn, STOCK,
IF (DALDARA == 14 & A13 == 0 & CloseDn, STOCK,
IF (DALDARA == 15 & A14 == 0 & CloseDn, STOCK,
IF (DALDARA == 16 & A15 == 0 & CloseDn, STOCK,
IF (DALDARA == 17 & A16 == 0 & CloseDn, STOCK,
IF (DALDARA == 18 & A17 == 0 & CloseDn, STOCK,
IF (DALDARA == 19 & A18 == 0 & CloseDn, STOCK,
IF (DALDARA == 20 & A19 == 0 & CloseDn, STOCK,
IF (DALDARA == 21 & A20 == 0 & CloseDn, STOCK,
double.NaN)))))))))))))))))))));
AA2.Name = "AA2";
AA2.SetAttrs ("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

FormulaData AA3;
// The bullish counterpart of AA1: the selected vote is 1, or in mode 1 Total did not fall. A flat
// Total therefore lands here and in AA4, never in AA1 or AA2.
AA3 = IF (DALDARA == 1 & Total >= REF (Total, 1) & Closeup, STOCK,
IF (DALDARA == 2 & A1 == 1 & Closeup, STOCK,
IF (DALDARA == 3 & A2 == 1 & Closeup, STOCK,
IF (DALDARA == 4 & A3 == 1 & Closeup, STOCK,
IF (DALDARA == 5 & A4 == 1 & Closeup, STOCK,
IF (DALDARA == 6 & A5 == 1 & Closeup, STOCK,
IF (DALDARA == 7 & A6 == 1 & Closeup, STOCK,
IF (DALDARA == 8 & A7 == 1 & Closeup, STOCK,
IF (DALDARA == 9 & A8 == 1 & Closeup, STOCK,
IF (DALDARA == 10 & A9 == 1 & Closeup, STOCK,
IF (DALDARA == 11 & A10 == 1 & Closeup, STOCK,
IF (DALDARA == 12 & A11 == 1 & Closeup, STOCK,
IF (DALDARA == 13 & A12 == 1 & Closeup, STOCK,
IF (DALDARA == 14 & A13 == 1 & Closeup, STOCK,
IF (DALDARA == 15 & A14 == 1 & Closeup, STOCK,
IF (DALDARA == 16 & A15 == 1 & Closeup, STOCK,
IF (DALDARA == 17 & A16 == 1 & Closeup, STOCK,
IF (DALDARA == 18 & A17 == 1 & Closeup, STOCK,
IF (DALDARA == 19 & A18 == 1 & Closeup, STOCK,
IF (DALDARA == 20 & A19 == 1 & Closeup, STOCK,
IF (DALDARA == 21 & A20 == 1 & Closeup, STOCK,
double.NaN)))))))))))))))))))));
AA3.Name = "AA3";
AA3.SetAttrs ("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

FormulaData AA4;
// Bullish reading with a down close. Together, AA1 to AA4 cover every bar in modes 1 to 21 whose
// inputs are not NaN.
AA4 = IF (DALDARA == 1 & Total >= REF (Total, 1) & CloseDn, STOCK,
IF (DALDARA == 2 & A1 == 1 & CloseDn, STOCK,
IF (DALDARA == 3 & A2 == 1 & CloseDn, STOCK,
IF (DALDARA == 4 & A3 == 1 & CloseDn, STOCK,
IF (DALDARA == 5 & A4 == 1 & CloseDn, STOCK,
IF (DALDARA == 6 & A5 == 1 & CloseDn, STOCK,
IF (DALDARA == 7 & A6 == 1 & CloseDn, STOCK,
IF (DALDARA == 8 & A7 == 1 & CloseDn, STOCK,
IF (DALDARA == 9 & A8 == 1 & CloseDn, STOCK,
IF (DALDARA == 10 & A9 == 1 & CloseDn, STOCK,
IF (DALDARA == 11 & A10 == 1 & CloseDn, STOCK,
IF (DALDARA == 12 & A11 == 1 & CloseDn, STOCK,
IF (DALDARA == 13 & A12 == 1 & CloseDn, STOCK,
IF (DALDARA == 14 & A13 == 1 & CloseDn, STOCK,
IF (DALDARA == 15 & A14 == 1 & CloseDn, STOCK,
IF (DALDARA == 16 & A15 == 1 & CloseDn, STOCK,
IF (DALDARA == 17 & A16 == 1 & CloseDn, STOCK,
IF (DALDARA == 18 & A17 == 1 & CloseDn, STOCK,
IF (DALDARA == 19 & A18 == 1 & CloseDn, STOCK,
IF (DALDARA == 20 & A19 == 1 & CloseDn, STOCK,
IF (DALDARA == 21 & A20 == 1 & CloseDn, STOCK,
double.NaN)))))))))))))))))))));
AA4.Name = "AA4";
AA4.SetAttrs ("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

FormulaData AA5;
// A close exactly on PLmn, below PLmx, is gold in mode 22. The same holds in mode 23 for a close
// equal to MnTK. A close equal to PLmx or MxTK counts as above.
AA5 = IF (DALDARA == 22 & CLOSE < PLmn & Closeup, STOCK, double.NaN);
AA5.Name = "AA5";
AA5.SetAttrs ("width2,MONOSTOCK,BRUSHWhite,COLORRed");

FormulaData AA6;
AA6 = IF (DALDARA == 22 & CLOSE < PLmn & CloseDn, STOCK, double.NaN);
AA6.Name = "AA6";
AA6.SetAttrs ("width2,MONOSTOCK,BRUSHRed,COLORRed");

FormulaData AA7;
// Modes 22 and 23 reuse the colours of the Aroon modes: red below the band, blue at or above its
// top and gold inside. Within each colour, a white brush marks an up close.
AA7 = IF (DALDARA == 22 & CLOSE >= PLmx & Closeup, STOCK, double.NaN);
AA7.Name = "AA7";
AA7.SetAttrs ("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

FormulaData AA8;
AA8 = IF (DALDARA == 22 & CLOSE >= PLmx & CloseDn, STOCK, double.NaN);
AA8.Name = "AA8";
AA8.SetAttrs ("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

FormulaData AA9;
AA9 = IF (DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN);
AA9.Name = "AA9";
AA9.SetAttrs ("width2,MONOSTOCK,BRUSHWhite,COLORGold");

FormulaData AA10;
AA10 = IF (DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN);
AA10.Name = "AA10";
AA10.SetAttrs ("width2,MONOSTOCK,BRUSHGold,COLORGold");

FormulaData AA11;
// Mode 23 uses the Tenkan/Kijun pair as the band. For example, with Tenkan 105 and Kijun 102, a
// close of 103 falls in AA15 or AA16 (gold) and a close of 105 in AA13 or AA14.
AA11 = IF (DALDARA == 23 & CLOSE < MnTK & Closeup, STOCK, double.NaN);
AA11.Name = "AA11";
AA11.SetAttrs ("width2,MONOSTOCK,BRUSHWhite,COLORRed");

FormulaData AA12;
AA12 = IF (DALDARA == 23 & CLOSE < MnTK & CloseDn, STOCK, double.NaN);
AA12.Name = "AA12";
AA12.SetAttrs ("width2,MONOSTOCK,BRUSHRed,COLORRed");

FormulaData AA13;
AA13 = IF (DALDARA == 23 & CLOSE >= MxTK & Closeup, STOCK, double.NaN);
AA13.Name = "AA13";
AA13.SetAttrs ("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

FormulaData AA14;
AA14 = IF (DALDARA == 23 & CLOSE >= MxTK & CloseDn, STOCK, double.NaN);
AA14.Name = "AA14";
AA14.SetAttrs ("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

FormulaData AA15;
AA15 = IF (DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, double.NaN);
AA15.Name = "AA15";
AA15.SetAttrs ("width2,MONOSTOCK,BRUSHWhite,COLORGold");

FormulaData AA16;
AA16 = IF (DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, double.NaN);
AA16.Name = "AA16";
AA16.SetAttrs ("width2,MONOSTOCK,BRUSHGold,COLORGold");

// Text output is switched off for each colour series, as it was for the band and Ichimoku lines
// above.
SETTEXTVISIBLE (AA1, false);
  SETTEXTVISIBLE (AA2, false);
  SETTEXTVISIBLE (AA3, false);
  SETTEXTVISIBLE (AA4, false);
  SETTEXTVISIBLE (AA5, false);
  SETTEXTVISIBLE (AA6, false);
  SETTEXTVISIBLE (AA7, false);
  SETTEXTVISIBLE (AA8, false);
  SETTEXTVISIBLE (AA9, false);
 SETTEXTVISIBLE (AA10, false);
  SETTEXTVISIBLE (AA11, false);
  SETTEXTVISIBLE (AA12, false);
  SETTEXTVISIBLE (AA13, false);
 SETTEXTVISIBLE (AA14, false);
  SETTEXTVISIBLE (AA15, false);
  SETTEXTVISIBLE (AA16, false);
      
      // The package holds 42 series in this order. The votes, Total, the min/max helpers and the
      // Closeup/CloseDn tests feed the colour series but are not returned themselves.
      return new FormulaPackage (new FormulaData[] {MID1, HL1, LL1, MID2, HL2, LL2, HL22, LL22, FIRSRGN, SECRGN, Tenkan, Kijun, Chikou, SenkouA, SenkouB, THRDRGN, FOURRGN, FIFRGN, SIXRGN, SEVENRGN, EIGHTRGN, DD, DD1, WD, FOURTHRGN, FIFTHRGN, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16}, "");
   }
   #endregion
   /// <summary>
   /// Gives the fixed display name, which differs from the class name.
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
}
