/*
 * Builds a chart panel of twenty stacked horizontal rows that shows, for each of twenty smoothing
 * periods, whether the close sits above, below or between the smoothed open and the smoothed
 * close. Run applies a two-pole Butterworth filter to OPEN and to CLOSE for each period N1..N20,
 * lags both by LB bars, and takes their per-bar minimum and maximum. Each close is then coded 1
 * (at or above both), 3 (at or below both) or 2 (between). Each code drives a pair of filled
 * regions between two fixed band levels, so each row is colored by one code. Period parameters are
 * registered in the constructor and must be populated before Run reads the fields.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
  /// <summary>
  /// Formula class registered under the "HK" category; the platform calls Run with a data provider
  /// and draws the returned package of border lines and fills.
  /// </summary>
  [UserCategory("HK")]
  public class HK_Oracle_Band_20_Open_Close_System_Binary : FormulaBase
  {
    /// <summary>
    /// Lag, in bars, applied through REF to every filtered series; registered below as an integer
    /// with default 1 and bounds 0 to 20, where 0 means the current bar's filter values are used.
    /// </summary>
    public double LB;
    /// <summary>
    /// N1 through N20 are the filter periods for the twenty rows, registered with defaults stepping
    /// by 3 from 3 (N1) to 60 (N20). Their declaration order is alphabetical, but each Nk is used
    /// only for its own pair of series, so order here has no effect.
    /// </summary>
    public double N1;
    public double N10;
    public double N11;
    public double N12;
    public double N13;
    public double N14;
    public double N15;
    public double N16;
    public double N17;
    public double N18;
    public double N19;
    public double N2;
    public double N20;
    public double N3;
    public double N4;
    public double N5;
    public double N6;
    public double N7;
    public double N8;
    public double N9;

    /// <summary>
    /// Registers the twenty-one integer parameters by name; the names match the public fields,
    /// which Run reads as this.LB and this.N1..this.N20.
    /// </summary>
    public HK_Oracle_Band_20_Open_Close_System_Binary()
    {
      // Arguments after the name are the default, lower bound and upper bound as strings, then an
      // empty string and the integer type.
      this.AddParam("LB", "1", "0", "20", "", FormulaParamType.Integer);
      // The N parameters share bounds 0 to 100; registration order follows string sorting (N1,
      // N10..N19, N2, N20, N3..), which does not change which period each row uses.
      this.AddParam("N1", "3", "0", "100", "", FormulaParamType.Integer);
      this.AddParam("N10", "30", "0", "100", "", FormulaParamType.Integer);
      this.AddParam("N11", "33", "0", "100", "", FormulaParamType.Integer);
      this.AddParam("N12", "36", "0", "100", "", FormulaParamType.Integer);
      this.AddParam("N13", "39", "0", "100", "", FormulaParamType.Integer);
      this.AddParam("N14", "42", "0", "100", "", FormulaParamType.Integer);
      this.AddParam("N15", "45", "0", "100", "", FormulaParamType.Integer);
      this.AddParam("N16", "48", "0", "100", "", FormulaParamType.Integer);
      this.AddParam("N17", "51", "0", "100", "", FormulaParamType.Integer);
      this.AddParam("N18", "54", "0", "100", "", FormulaParamType.Integer);
      this.AddParam("N19", "57", "0", "100", "", FormulaParamType.Integer);
      this.AddParam("N2", "6", "0", "100", "", FormulaParamType.Integer);
      this.AddParam("N20", "60", "0", "100", "", FormulaParamType.Integer);
      this.AddParam("N3", "9", "0", "100", "", FormulaParamType.Integer);
      this.AddParam("N4", "12", "0", "100", "", FormulaParamType.Integer);
      this.AddParam("N5", "15", "0", "100", "", FormulaParamType.Integer);
      this.AddParam("N6", "18", "0", "100", "", FormulaParamType.Integer);
      this.AddParam("N7", "21", "0", "100", "", FormulaParamType.Integer);
      this.AddParam("N8", "24", "0", "100", "", FormulaParamType.Integer);
      this.AddParam("N9", "27", "0", "100", "", FormulaParamType.Integer);
    }

    /// <summary>
    /// Computes in four stages, each feeding the next: lagged filtered series, per-period min and
    /// max envelopes, a three-way code per period, then fixed-height rows whose fills are switched
    /// on by those codes. All series are whole-bar vectors, so every comparison and IF below is
    /// evaluated bar by bar.
    /// </summary>
    public override FormulaPackage Run(IDataProvider DP)
    {
      // Must come first: OPEN and CLOSE used in every filter call below are read through this
      // provider.
      this.DataProvider = DP;
      // L1..L20 are the smoothed open for each period, shifted back by LB bars; with LB = 1 the
      // value on bar t is the filter output of bar t-1.
      FormulaData L1 = FormulaBase.REF(this.BUTTERWORTHFILTER_2POLE(this.OPEN, this.N1), this.LB);
      // Names given here and below only label the intermediate series; none of L1..L20 or H1..H20
      // is returned directly.
      L1.Name = "BO1";
      FormulaData L2 = FormulaBase.REF(this.BUTTERWORTHFILTER_2POLE(this.OPEN, this.N2), this.LB);
      L2.Name = "BO2";
      FormulaData L3 = FormulaBase.REF(this.BUTTERWORTHFILTER_2POLE(this.OPEN, this.N3), this.LB);
      L3.Name = "BO3";
      FormulaData L4 = FormulaBase.REF(this.BUTTERWORTHFILTER_2POLE(this.OPEN, this.N4), this.LB);
      L4.Name = "BO4";
      FormulaData L5 = FormulaBase.REF(this.BUTTERWORTHFILTER_2POLE(this.OPEN, this.N5), this.LB);
      L5.Name = "BO5";
      FormulaData L6 = FormulaBase.REF(this.BUTTERWORTHFILTER_2POLE(this.OPEN, this.N6), this.LB);
      L6.Name = "BO6";
      FormulaData L7 = FormulaBase.REF(this.BUTTERWORTHFILTER_2POLE(this.OPEN, this.N7), this.LB);
      L7.Name = "BO7";
      FormulaData L8 = FormulaBase.REF(this.BUTTERWORTHFILTER_2POLE(this.OPEN, this.N8), this.LB);
      L8.Name = "BO8";
      FormulaData L9 = FormulaBase.REF(this.BUTTERWORTHFILTER_2POLE(this.OPEN, this.N9), this.LB);
      L9.Name = "BO9";
      FormulaData L10 = FormulaBase.REF(this.BUTTERWORTHFILTER_2POLE(this.OPEN, this.N10), this.LB);
      L10.Name = "BO10";
      FormulaData L11 = FormulaBase.REF(this.BUTTERWORTHFILTER_2POLE(this.OPEN, this.N11), this.LB);
      L11.Name = "BO11";
      FormulaData L12 = FormulaBase.REF(this.BUTTERWORTHFILTER_2POLE(this.OPEN, this.N12), this.LB);
      L12.Name = "BO12";
      FormulaData L13 = FormulaBase.REF(this.BUTTERWORTHFILTER_2POLE(this.OPEN, this.N13), this.LB);
      L13.Name = "BO13";
      FormulaData L14 = FormulaBase.REF(this.BUTTERWORTHFILTER_2POLE(this.OPEN, this.N14), this.LB);
      L14.Name = "BO14";
      FormulaData L15 = FormulaBase.REF(this.BUTTERWORTHFILTER_2POLE(this.OPEN, this.N15), this.LB);
      L15.Name = "BO15";
      FormulaData L16 = FormulaBase.REF(this.BUTTERWORTHFILTER_2POLE(this.OPEN, this.N16), this.LB);
      L16.Name = "BO16";
      FormulaData L17 = FormulaBase.REF(this.BUTTERWORTHFILTER_2POLE(this.OPEN, this.N17), this.LB);
      L17.Name = "BO17";
      FormulaData L18 = FormulaBase.REF(this.BUTTERWORTHFILTER_2POLE(this.OPEN, this.N18), this.LB);
      L18.Name = "BO18";
      FormulaData L19 = FormulaBase.REF(this.BUTTERWORTHFILTER_2POLE(this.OPEN, this.N19), this.LB);
      L19.Name = "BO19";
      FormulaData L20 = FormulaBase.REF(this.BUTTERWORTHFILTER_2POLE(this.OPEN, this.N20), this.LB);
      L20.Name = "BO20";
      // H1..H20 are the same filter and lag applied to CLOSE, so L k and H k always share period
      // Nk and lag LB and form a matched pair.
      FormulaData H1 = FormulaBase.REF(this.BUTTERWORTHFILTER_2POLE(this.CLOSE, this.N1), this.LB);
      H1.Name = "BC1";
      FormulaData H2 = FormulaBase.REF(this.BUTTERWORTHFILTER_2POLE(this.CLOSE, this.N2), this.LB);
      H2.Name = "BC2";
      FormulaData H3 = FormulaBase.REF(this.BUTTERWORTHFILTER_2POLE(this.CLOSE, this.N3), this.LB);
      H3.Name = "BC3";
      FormulaData H4 = FormulaBase.REF(this.BUTTERWORTHFILTER_2POLE(this.CLOSE, this.N4), this.LB);
      H4.Name = "BC4";
      FormulaData H5 = FormulaBase.REF(this.BUTTERWORTHFILTER_2POLE(this.CLOSE, this.N5), this.LB);
      H5.Name = "BC5";
      FormulaData H6 = FormulaBase.REF(this.BUTTERWORTHFILTER_2POLE(this.CLOSE, this.N6), this.LB);
      H6.Name = "BC6";
      FormulaData H7 = FormulaBase.REF(this.BUTTERWORTHFILTER_2POLE(this.CLOSE, this.N7), this.LB);
      H7.Name = "BC7";
      FormulaData H8 = FormulaBase.REF(this.BUTTERWORTHFILTER_2POLE(this.CLOSE, this.N8), this.LB);
      H8.Name = "BC8";
      FormulaData H9 = FormulaBase.REF(this.BUTTERWORTHFILTER_2POLE(this.CLOSE, this.N9), this.LB);
      H9.Name = "BC9";
      FormulaData H10 = FormulaBase.REF(this.BUTTERWORTHFILTER_2POLE(this.CLOSE, this.N10), this.LB);
      H10.Name = "BC10";
      FormulaData H11 = FormulaBase.REF(this.BUTTERWORTHFILTER_2POLE(this.CLOSE, this.N11), this.LB);
      H11.Name = "BC11";
      FormulaData H12 = FormulaBase.REF(this.BUTTERWORTHFILTER_2POLE(this.CLOSE, this.N12), this.LB);
      H12.Name = "BC12";
      FormulaData H13 = FormulaBase.REF(this.BUTTERWORTHFILTER_2POLE(this.CLOSE, this.N13), this.LB);
      H13.Name = "BC13";
      FormulaData H14 = FormulaBase.REF(this.BUTTERWORTHFILTER_2POLE(this.CLOSE, this.N14), this.LB);
      H14.Name = "BC14";
      FormulaData H15 = FormulaBase.REF(this.BUTTERWORTHFILTER_2POLE(this.CLOSE, this.N15), this.LB);
      H15.Name = "BC15";
      FormulaData H16 = FormulaBase.REF(this.BUTTERWORTHFILTER_2POLE(this.CLOSE, this.N16), this.LB);
      H16.Name = "BC16";
      FormulaData H17 = FormulaBase.REF(this.BUTTERWORTHFILTER_2POLE(this.CLOSE, this.N17), this.LB);
      H17.Name = "BC17";
      FormulaData H18 = FormulaBase.REF(this.BUTTERWORTHFILTER_2POLE(this.CLOSE, this.N18), this.LB);
      H18.Name = "BC18";
      FormulaData H19 = FormulaBase.REF(this.BUTTERWORTHFILTER_2POLE(this.CLOSE, this.N19), this.LB);
      H19.Name = "BC19";
      FormulaData H20 = FormulaBase.REF(this.BUTTERWORTHFILTER_2POLE(this.CLOSE, this.N20), this.LB);
      H20.Name = "BC20";
      // Min k and Max k are the lower and upper edges of an envelope made from the pair L k, H k,
      // taken per bar. Example: L1 = 100.2 and H1 = 100.6 give Min1 = 100.2 and Max1 = 100.6 on
      // that bar.
      FormulaData Min1 = FormulaBase.MIN(new FormulaData[2]{ L1, H1 });
      Min1.Name = "Min1";
      // Max k is compared first in the code below, so it wins whenever both tests are true.
      FormulaData Max1 = FormulaBase.MAX(new FormulaData[2]{ L1, H1 });
      Max1.Name = "Max1";
      FormulaData Min2 = FormulaBase.MIN(new FormulaData[2]{ L2, H2 });
      Min2.Name = "Min2";
      FormulaData Max2 = FormulaBase.MAX(new FormulaData[2]{ L2, H2 });
      Max2.Name = "Max2";
      FormulaData Min3 = FormulaBase.MIN(new FormulaData[2]{ L3, H3 });
      Min3.Name = "Min3";
      FormulaData Max3 = FormulaBase.MAX(new FormulaData[2]{ L3, H3 });
      Max3.Name = "Max3";
      FormulaData Min4 = FormulaBase.MIN(new FormulaData[2]{ L4, H4 });
      Min4.Name = "Min4";
      FormulaData Max4 = FormulaBase.MAX(new FormulaData[2]{ L4, H4 });
      Max4.Name = "Max4";
      FormulaData Min5 = FormulaBase.MIN(new FormulaData[2]{ L5, H5 });
      Min5.Name = "Min5";
      FormulaData Max5 = FormulaBase.MAX(new FormulaData[2]{ L5, H5 });
      Max5.Name = "Max5";
      FormulaData Min6 = FormulaBase.MIN(new FormulaData[2]{ L6, H6 });
      Min6.Name = "Min6";
      FormulaData Max6 = FormulaBase.MAX(new FormulaData[2]{ L6, H6 });
      Max6.Name = "Max6";
      FormulaData Min7 = FormulaBase.MIN(new FormulaData[2]{ L7, H7 });
      Min7.Name = "Min7";
      FormulaData Max7 = FormulaBase.MAX(new FormulaData[2]{ L7, H7 });
      Max7.Name = "Max7";
      FormulaData Min8 = FormulaBase.MIN(new FormulaData[2]{ L8, H8 });
      Min8.Name = "Min8";
      FormulaData Max8 = FormulaBase.MAX(new FormulaData[2]{ L8, H8 });
      Max8.Name = "Max8";
      FormulaData Min9 = FormulaBase.MIN(new FormulaData[2]{ L9, H9 });
      Min9.Name = "Min9";
      FormulaData Max9 = FormulaBase.MAX(new FormulaData[2]{ L9, H9 });
      Max9.Name = "Max9";
      FormulaData Min10 = FormulaBase.MIN(new FormulaData[2]{ L10, H10 });
      Min10.Name = "Min10";
      FormulaData Max10 = FormulaBase.MAX(new FormulaData[2]{ L10, H10 });
      Max10.Name = "Max10";
      FormulaData Min11 = FormulaBase.MIN(new FormulaData[2]{ L11, H11 });
      Min11.Name = "Min11";
      FormulaData Max11 = FormulaBase.MAX(new FormulaData[2]{ L11, H11 });
      Max11.Name = "Max11";
      FormulaData Min12 = FormulaBase.MIN(new FormulaData[2]{ L12, H12 });
      Min12.Name = "Min12";
      FormulaData Max12 = FormulaBase.MAX(new FormulaData[2]{ L12, H12 });
      Max12.Name = "Max12";
      FormulaData Min13 = FormulaBase.MIN(new FormulaData[2]{ L13, H13 });
      Min13.Name = "Min13";
      FormulaData Max13 = FormulaBase.MAX(new FormulaData[2]{ L13, H13 });
      Max13.Name = "Max13";
      FormulaData Min14 = FormulaBase.MIN(new FormulaData[2]{ L14, H14 });
      Min14.Name = "Min14";
      FormulaData Max14 = FormulaBase.MAX(new FormulaData[2]{ L14, H14 });
      Max14.Name = "Max14";
      FormulaData Min15 = FormulaBase.MIN(new FormulaData[2]{ L15, H15 });
      Min15.Name = "Min15";
      FormulaData Max15 = FormulaBase.MAX(new FormulaData[2]{ L15, H15 });
      Max15.Name = "Max15";
      FormulaData Min16 = FormulaBase.MIN(new FormulaData[2]{ L16, H16 });
      Min16.Name = "Min16";
      FormulaData Max16 = FormulaBase.MAX(new FormulaData[2]{ L16, H16 });
      Max16.Name = "Max16";
      FormulaData Min17 = FormulaBase.MIN(new FormulaData[2]{ L17, H17 });
      Min17.Name = "Min17";
      FormulaData Max17 = FormulaBase.MAX(new FormulaData[2]{ L17, H17 });
      Max17.Name = "Max17";
      FormulaData Min18 = FormulaBase.MIN(new FormulaData[2]{ L18, H18 });
      Min18.Name = "Min18";
      FormulaData Max18 = FormulaBase.MAX(new FormulaData[2]{ L18, H18 });
      Max18.Name = "Max18";
      FormulaData Min19 = FormulaBase.MIN(new FormulaData[2]{ L19, H19 });
      Min19.Name = "Min19";
      FormulaData Max19 = FormulaBase.MAX(new FormulaData[2]{ L19, H19 });
      Max19.Name = "Max19";
      FormulaData Min20 = FormulaBase.MIN(new FormulaData[2]{ L20, H20 });
      Min20.Name = "Min20";
      FormulaData Max20 = FormulaBase.MAX(new FormulaData[2]{ L20, H20 });
      Max20.Name = "Max20";
      // Codes the current close against envelope 1: 1 when CLOSE >= Max1, otherwise 3 when CLOSE
      // <= Min1, otherwise 2. With Min1 = 100.2 and Max1 = 100.6, a close of 101 gives 1, 100.4
      // gives 2 and 99.9 gives 3. When L1 equals H1 the envelope has zero width, so a close equal
      // to it gets 1 and code 2 cannot occur.
      FormulaData CP2a = FormulaBase.IF(this.CLOSE >= Max1, (FormulaData) 1.0, FormulaBase.IF(this.CLOSE <= Min1, (FormulaData) 3.0, (FormulaData) 2.0));
      CP2a.Name = "CP2a";
      // CP2b..CP2t repeat the same rule for periods N2..N20; the letter suffix a..t maps in order
      // to period index 1..20.
      FormulaData CP2b = FormulaBase.IF(this.CLOSE >= Max2, (FormulaData) 1.0, FormulaBase.IF(this.CLOSE <= Min2, (FormulaData) 3.0, (FormulaData) 2.0));
      CP2b.Name = "CP2b";
      FormulaData CP2c = FormulaBase.IF(this.CLOSE >= Max3, (FormulaData) 1.0, FormulaBase.IF(this.CLOSE <= Min3, (FormulaData) 3.0, (FormulaData) 2.0));
      CP2c.Name = "CP2c";
      FormulaData CP2d = FormulaBase.IF(this.CLOSE >= Max4, (FormulaData) 1.0, FormulaBase.IF(this.CLOSE <= Min4, (FormulaData) 3.0, (FormulaData) 2.0));
      CP2d.Name = "CP2d";
      FormulaData CP2e = FormulaBase.IF(this.CLOSE >= Max5, (FormulaData) 1.0, FormulaBase.IF(this.CLOSE <= Min5, (FormulaData) 3.0, (FormulaData) 2.0));
      CP2e.Name = "CP2e";
      FormulaData CP2f = FormulaBase.IF(this.CLOSE >= Max6, (FormulaData) 1.0, FormulaBase.IF(this.CLOSE <= Min6, (FormulaData) 3.0, (FormulaData) 2.0));
      CP2f.Name = "CP2f";
      FormulaData CP2g = FormulaBase.IF(this.CLOSE >= Max7, (FormulaData) 1.0, FormulaBase.IF(this.CLOSE <= Min7, (FormulaData) 3.0, (FormulaData) 2.0));
      CP2g.Name = "CP2g";
      FormulaData CP2h = FormulaBase.IF(this.CLOSE >= Max8, (FormulaData) 1.0, FormulaBase.IF(this.CLOSE <= Min8, (FormulaData) 3.0, (FormulaData) 2.0));
      CP2h.Name = "CP2h";
      FormulaData CP2i = FormulaBase.IF(this.CLOSE >= Max9, (FormulaData) 1.0, FormulaBase.IF(this.CLOSE <= Min9, (FormulaData) 3.0, (FormulaData) 2.0));
      CP2i.Name = "CP2i";
      FormulaData CP2j = FormulaBase.IF(this.CLOSE >= Max10, (FormulaData) 1.0, FormulaBase.IF(this.CLOSE <= Min10, (FormulaData) 3.0, (FormulaData) 2.0));
      CP2j.Name = "CP2j";
      FormulaData CP2k = FormulaBase.IF(this.CLOSE >= Max11, (FormulaData) 1.0, FormulaBase.IF(this.CLOSE <= Min11, (FormulaData) 3.0, (FormulaData) 2.0));
      CP2k.Name = "CP2k";
      FormulaData CP2l = FormulaBase.IF(this.CLOSE >= Max12, (FormulaData) 1.0, FormulaBase.IF(this.CLOSE <= Min12, (FormulaData) 3.0, (FormulaData) 2.0));
      CP2l.Name = "CP2l";
      FormulaData CP2m = FormulaBase.IF(this.CLOSE >= Max13, (FormulaData) 1.0, FormulaBase.IF(this.CLOSE <= Min13, (FormulaData) 3.0, (FormulaData) 2.0));
      CP2m.Name = "CP2m";
      FormulaData CP2n = FormulaBase.IF(this.CLOSE >= Max14, (FormulaData) 1.0, FormulaBase.IF(this.CLOSE <= Min14, (FormulaData) 3.0, (FormulaData) 2.0));
      CP2n.Name = "CP2n";
      FormulaData CP2o = FormulaBase.IF(this.CLOSE >= Max15, (FormulaData) 1.0, FormulaBase.IF(this.CLOSE <= Min15, (FormulaData) 3.0, (FormulaData) 2.0));
      CP2o.Name = "CP2o";
      FormulaData CP2p = FormulaBase.IF(this.CLOSE >= Max16, (FormulaData) 1.0, FormulaBase.IF(this.CLOSE <= Min16, (FormulaData) 3.0, (FormulaData) 2.0));
      CP2p.Name = "CP2p";
      FormulaData CP2q = FormulaBase.IF(this.CLOSE >= Max17, (FormulaData) 1.0, FormulaBase.IF(this.CLOSE <= Min17, (FormulaData) 3.0, (FormulaData) 2.0));
      CP2q.Name = "CP2q";
      FormulaData CP2r = FormulaBase.IF(this.CLOSE >= Max18, (FormulaData) 1.0, FormulaBase.IF(this.CLOSE <= Min18, (FormulaData) 3.0, (FormulaData) 2.0));
      CP2r.Name = "CP2r";
      FormulaData CP2s = FormulaBase.IF(this.CLOSE >= Max19, (FormulaData) 1.0, FormulaBase.IF(this.CLOSE <= Min19, (FormulaData) 3.0, (FormulaData) 2.0));
      CP2s.Name = "CP2s";
      // CP2t (period N20) is the code shown in the top row BR1, while CP2a (period N1) is shown in
      // the bottom row BR20, so the rows run from longest to shortest default period going down.
      FormulaData CP2t = FormulaBase.IF(this.CLOSE >= Max20, (FormulaData) 1.0, FormulaBase.IF(this.CLOSE <= Min20, (FormulaData) 3.0, (FormulaData) 2.0));
      CP2t.Name = "CP2t";
      // The row layout is fixed and independent of price: the vertical range 0 to 42 is cut into
      // 21 equal steps.
      FormulaData width = (FormulaData) 21.0;
      width.Name = "width";
      FormulaData lowest = (FormulaData) 0.0;
      lowest.Name = "lowest";
      // Top of the layout; band1 lies one step below it.
      FormulaData highest = (FormulaData) 42.0;
      highest.Name = "highest";
      // BandWidth = (42 - 0) / 21 = 2, the height of each row.
      FormulaData BandWidth = (highest - lowest) / width;
      BandWidth.Name = "BandWidth";
      // band1 = 42 - 2 = 40; each following band is 2 lower than the one before.
      FormulaData band1 = highest - BandWidth;
      band1.Name = "band1";
      band1.SetAttrs("Width2,ColorBlack");
      // Chaining each band from the previous one keeps the levels evenly spaced: band2 = 38, band3
      // = 36, and so on down.
      FormulaData band2 = band1 - BandWidth;
      band2.Name = "band2";
      band2.SetAttrs("Width2,ColorBlack");
      FormulaData band3 = band2 - BandWidth;
      band3.Name = "band3";
      band3.SetAttrs("Width2,ColorBlack");
      FormulaData band4 = band3 - BandWidth;
      band4.Name = "band4";
      band4.SetAttrs("Width2,ColorBlack");
      FormulaData band5 = band4 - BandWidth;
      band5.Name = "band5";
      band5.SetAttrs("Width2,ColorBlack");
      FormulaData band6 = band5 - BandWidth;
      band6.Name = "band6";
      band6.SetAttrs("Width2,ColorBlack");
      FormulaData band7 = band6 - BandWidth;
      band7.Name = "band7";
      band7.SetAttrs("Width2,ColorBlack");
      FormulaData band8 = band7 - BandWidth;
      band8.Name = "band8";
      band8.SetAttrs("Width2,ColorBlack");
      FormulaData band9 = band8 - BandWidth;
      band9.Name = "band9";
      band9.SetAttrs("Width2,ColorBlack");
      FormulaData band10 = band9 - BandWidth;
      band10.Name = "band10";
      band10.SetAttrs("Width2,ColorBlack");
      FormulaData band11 = band10 - BandWidth;
      band11.Name = "band11";
      band11.SetAttrs("Width2,ColorBlack");
      FormulaData band12 = band11 - BandWidth;
      band12.Name = "band12";
      band12.SetAttrs("Width2,ColorBlack");
      FormulaData band13 = band12 - BandWidth;
      band13.Name = "band13";
      band13.SetAttrs("Width2,ColorBlack");
      FormulaData band14 = band13 - BandWidth;
      band14.Name = "band14";
      band14.SetAttrs("Width2,ColorBlack");
      FormulaData band15 = band14 - BandWidth;
      band15.Name = "band15";
      band15.SetAttrs("Width2,ColorBlack");
      FormulaData band16 = band15 - BandWidth;
      band16.Name = "band16";
      band16.SetAttrs("Width2,ColorBlack");
      FormulaData band17 = band16 - BandWidth;
      band17.Name = "band17";
      band17.SetAttrs("Width2,ColorBlack");
      FormulaData band18 = band17 - BandWidth;
      band18.Name = "band18";
      band18.SetAttrs("Width2,ColorBlack");
      FormulaData band19 = band18 - BandWidth;
      band19.Name = "band19";
      band19.SetAttrs("Width2,ColorBlack");
      FormulaData band20 = band19 - BandWidth;
      band20.Name = "band20";
      band20.SetAttrs("Width2,ColorBlack");
      // band21 = 42 - 21 * 2 = 0, which equals lowest, so the twenty rows between band1 and band21
      // span 40 down to 0.
      FormulaData band21 = band20 - BandWidth;
      band21.Name = "band21";
      band21.SetAttrs("Width2,ColorBlack");
      // CLOSE is used as the condition, so on any bar with a nonzero close track1 takes the upper
      // level band1 (40) and track2 the lower level band2 (38); only a zero close swaps them. The
      // two lines bound row BR1.
      FormulaData track1_BR1 = FormulaBase.IF(this.CLOSE, band1, band2);
      track1_BR1.Name = "track1_BR1";
      track1_BR1.SetAttrs("width2,ColorBlack");
      // Mirror of track1_BR1; the two tracks always hold the same two levels, so the region
      // between them is the 38 to 40 strip whichever way the condition goes.
      FormulaData track2_BR1 = FormulaBase.IF(this.CLOSE, band2, band1);
      track2_BR1.Name = "track2_BR1";
      track2_BR1.SetAttrs("width2,ColorBlack");
      // Turns off text display for both border lines of the row.
      this.SETTEXTVISIBLE(track1_BR1, false);
      this.SETTEXTVISIBLE(track2_BR1, false);
      // Fills the strip between the two tracks on bars where CP2t is 1, i.e. the close is at or
      // above both smoothed series for period N20.
      FormulaData fill1_BR1 = this.FILLRGN(CP2t == (FormulaData) 1.0, track1_BR1, track2_BR1);
      fill1_BR1.SetAttrs("ExtendLR,Brush#FF0000FF");
      // Second fill over the same strip on bars where CP2t is 3; since a code has one value per
      // bar, at most one of the two fills is active on any bar, and neither is when the code is 2.
      FormulaData fill2_BR1 = this.FILLRGN(CP2t == (FormulaData) 3.0, track1_BR1, track2_BR1);
      fill2_BR1.SetAttrs("ExtendLR,Brush#FFFF0000");
      // Row BR2 repeats the pattern one step lower (36 to 38) and is driven by CP2s; each later
      // row moves down one band and one code letter back.
      FormulaData track1_BR2 = FormulaBase.IF(this.CLOSE, band2, band3);
      track1_BR2.Name = "track1_BR2";
      track1_BR2.SetAttrs("width2,ColorBlack");
      FormulaData track2_BR2 = FormulaBase.IF(this.CLOSE, band3, band2);
      track2_BR2.Name = "track2_BR2";
      track2_BR2.SetAttrs("width2,ColorBlack");
      this.SETTEXTVISIBLE(track1_BR2, false);
      this.SETTEXTVISIBLE(track2_BR2, false);
      // Same two-fill rule as row BR1, now keyed to CP2s (period N19).
      FormulaData fill1_BR2 = this.FILLRGN(CP2s == (FormulaData) 1.0, track1_BR2, track2_BR2);
      fill1_BR2.SetAttrs("ExtendLR,Brush#FF0000FF");
      FormulaData fill2_BR2 = this.FILLRGN(CP2s == (FormulaData) 3.0, track1_BR2, track2_BR2);
      fill2_BR2.SetAttrs("ExtendLR,Brush#FFFF0000");
      FormulaData track1_BR3 = FormulaBase.IF(this.CLOSE, band3, band4);
      track1_BR3.Name = "track1_BR3";
      track1_BR3.SetAttrs("width2,ColorBlack");
      FormulaData track2_BR3 = FormulaBase.IF(this.CLOSE, band4, band3);
      track2_BR3.Name = "track2_BR3";
      track2_BR3.SetAttrs("width2,ColorBlack");
      this.SETTEXTVISIBLE(track1_BR3, false);
      this.SETTEXTVISIBLE(track2_BR3, false);
      FormulaData fill1_BR3 = this.FILLRGN(CP2r == (FormulaData) 1.0, track1_BR3, track2_BR3);
      fill1_BR3.SetAttrs("ExtendLR,Brush#FF0000FF");
      FormulaData fill2_BR3 = this.FILLRGN(CP2r == (FormulaData) 3.0, track1_BR3, track2_BR3);
      fill2_BR3.SetAttrs("ExtendLR,Brush#FFFF0000");
      FormulaData track1_BR4 = FormulaBase.IF(this.CLOSE, band4, band5);
      track1_BR4.Name = "track1_BR4";
      track1_BR4.SetAttrs("width2,ColorBlack");
      FormulaData track2_BR4 = FormulaBase.IF(this.CLOSE, band5, band4);
      track2_BR4.Name = "track2_BR4";
      track2_BR4.SetAttrs("width2,ColorBlack");
      this.SETTEXTVISIBLE(track1_BR4, false);
      this.SETTEXTVISIBLE(track2_BR4, false);
      FormulaData fill1_BR4 = this.FILLRGN(CP2q == (FormulaData) 1.0, track1_BR4, track2_BR4);
      fill1_BR4.SetAttrs("ExtendLR,Brush#FF0000FF");
      FormulaData fill2_BR4 = this.FILLRGN(CP2q == (FormulaData) 3.0, track1_BR4, track2_BR4);
      fill2_BR4.SetAttrs("ExtendLR,Brush#FFFF0000");
      FormulaData track1_BR5 = FormulaBase.IF(this.CLOSE, band5, band6);
      track1_BR5.Name = "track1_BR5";
      track1_BR5.SetAttrs("width2,ColorBlack");
      FormulaData track2_BR5 = FormulaBase.IF(this.CLOSE, band6, band5);
      track2_BR5.Name = "track2_BR5";
      track2_BR5.SetAttrs("width2,ColorBlack");
      this.SETTEXTVISIBLE(track1_BR5, false);
      this.SETTEXTVISIBLE(track2_BR5, false);
      FormulaData fill1_BR5 = this.FILLRGN(CP2p == (FormulaData) 1.0, track1_BR5, track2_BR5);
      fill1_BR5.SetAttrs("ExtendLR,Brush#FF0000FF");
      FormulaData fill2_BR5 = this.FILLRGN(CP2p == (FormulaData) 3.0, track1_BR5, track2_BR5);
      fill2_BR5.SetAttrs("ExtendLR,Brush#FFFF0000");
      FormulaData track1_BR6 = FormulaBase.IF(this.CLOSE, band6, band7);
      track1_BR6.Name = "track1_BR6";
      track1_BR6.SetAttrs("width2,ColorBlack");
      FormulaData track2_BR6 = FormulaBase.IF(this.CLOSE, band7, band6);
      track2_BR6.Name = "track2_BR6";
      track2_BR6.SetAttrs("width2,ColorBlack");
      this.SETTEXTVISIBLE(track1_BR6, false);
      this.SETTEXTVISIBLE(track2_BR6, false);
      FormulaData fill1_BR6 = this.FILLRGN(CP2o == (FormulaData) 1.0, track1_BR6, track2_BR6);
      fill1_BR6.SetAttrs("ExtendLR,Brush#FF0000FF");
      FormulaData fill2_BR6 = this.FILLRGN(CP2o == (FormulaData) 3.0, track1_BR6, track2_BR6);
      fill2_BR6.SetAttrs("ExtendLR,Brush#FFFF0000");
      FormulaData track1_BR7 = FormulaBase.IF(this.CLOSE, band7, band8);
      track1_BR7.Name = "track1_BR7";
      track1_BR7.SetAttrs("width2,ColorBlack");
      FormulaData track2_BR7 = FormulaBase.IF(this.CLOSE, band8, band7);
      track2_BR7.Name = "track2_BR7";
      track2_BR7.SetAttrs("width2,ColorBlack");
      this.SETTEXTVISIBLE(track1_BR7, false);
      this.SETTEXTVISIBLE(track2_BR7, false);
      FormulaData fill1_BR7 = this.FILLRGN(CP2n == (FormulaData) 1.0, track1_BR7, track2_BR7);
      fill1_BR7.SetAttrs("ExtendLR,Brush#FF0000FF");
      FormulaData fill2_BR7 = this.FILLRGN(CP2n == (FormulaData) 3.0, track1_BR7, track2_BR7);
      fill2_BR7.SetAttrs("ExtendLR,Brush#FFFF0000");
      FormulaData track1_BR8 = FormulaBase.IF(this.CLOSE, band8, band9);
      track1_BR8.Name = "track1_BR8";
      track1_BR8.SetAttrs("width2,ColorBlack");
      FormulaData track2_BR8 = FormulaBase.IF(this.CLOSE, band9, band8);
      track2_BR8.Name = "track2_BR8";
      track2_BR8.SetAttrs("width2,ColorBlack");
      this.SETTEXTVISIBLE(track1_BR8, false);
      this.SETTEXTVISIBLE(track2_BR8, false);
      FormulaData fill1_BR8 = this.FILLRGN(CP2m == (FormulaData) 1.0, track1_BR8, track2_BR8);
      fill1_BR8.SetAttrs("ExtendLR,Brush#FF0000FF");
      FormulaData fill2_BR8 = this.FILLRGN(CP2m == (FormulaData) 3.0, track1_BR8, track2_BR8);
      fill2_BR8.SetAttrs("ExtendLR,Brush#FFFF0000");
      FormulaData track1_BR9 = FormulaBase.IF(this.CLOSE, band9, band10);
      track1_BR9.Name = "track1_BR9";
      track1_BR9.SetAttrs("width2,ColorBlack");
      FormulaData track2_BR9 = FormulaBase.IF(this.CLOSE, band10, band9);
      track2_BR9.Name = "track2_BR9";
      track2_BR9.SetAttrs("width2,ColorBlack");
      this.SETTEXTVISIBLE(track1_BR9, false);
      this.SETTEXTVISIBLE(track2_BR9, false);
      FormulaData fill1_BR9 = this.FILLRGN(CP2l == (FormulaData) 1.0, track1_BR9, track2_BR9);
      fill1_BR9.SetAttrs("ExtendLR,Brush#FF0000FF");
      FormulaData fill2_BR9 = this.FILLRGN(CP2l == (FormulaData) 3.0, track1_BR9, track2_BR9);
      fill2_BR9.SetAttrs("ExtendLR,Brush#FFFF0000");
      // Row BR10 (22 to 20) is driven by CP2k, period N11, and is the last row using the first
      // brush pair.
      FormulaData track1_BR10 = FormulaBase.IF(this.CLOSE, band10, band11);
      track1_BR10.Name = "track1_BR10";
      track1_BR10.SetAttrs("width2,ColorBlack");
      FormulaData track2_BR10 = FormulaBase.IF(this.CLOSE, band11, band10);
      track2_BR10.Name = "track2_BR10";
      track2_BR10.SetAttrs("width2,ColorBlack");
      this.SETTEXTVISIBLE(track1_BR10, false);
      this.SETTEXTVISIBLE(track2_BR10, false);
      FormulaData fill1_BR10 = this.FILLRGN(CP2k == (FormulaData) 1.0, track1_BR10, track2_BR10);
      fill1_BR10.SetAttrs("ExtendLR,Brush#FF0000FF");
      FormulaData fill2_BR10 = this.FILLRGN(CP2k == (FormulaData) 3.0, track1_BR10, track2_BR10);
      fill2_BR10.SetAttrs("ExtendLR,Brush#FFFF0000");
      // Row BR11 (20 to 18) is driven by CP2j, period N10, and starts the lower half of the panel.
      FormulaData track1_BR11 = FormulaBase.IF(this.CLOSE, band11, band12);
      track1_BR11.Name = "track1_BR11";
      track1_BR11.SetAttrs("width2,ColorBlack");
      FormulaData track2_BR11 = FormulaBase.IF(this.CLOSE, band12, band11);
      track2_BR11.Name = "track2_BR11";
      track2_BR11.SetAttrs("width2,ColorBlack");
      this.SETTEXTVISIBLE(track1_BR11, false);
      this.SETTEXTVISIBLE(track2_BR11, false);
      // From this row down, the fills for codes 1 and 3 use a different pair of brushes than rows
      // BR1..BR10, so the ten shorter periods (N10 down to N1) are visually set apart from the ten
      // longer ones.
      FormulaData fill1_BR11 = this.FILLRGN(CP2j == (FormulaData) 1.0, track1_BR11, track2_BR11);
      // Brush strings are ARGB hex colors; ExtendLR is set on every fill in the same way.
      fill1_BR11.SetAttrs("ExtendLR,Brush#FF00FFFF");
      FormulaData fill2_BR11 = this.FILLRGN(CP2j == (FormulaData) 3.0, track1_BR11, track2_BR11);
      fill2_BR11.SetAttrs("ExtendLR,Brush#FFFF00FF");
      FormulaData track1_BR12 = FormulaBase.IF(this.CLOSE, band12, band13);
      track1_BR12.Name = "track1_BR12";
      track1_BR12.SetAttrs("width2,ColorBlack");
      FormulaData track2_BR12 = FormulaBase.IF(this.CLOSE, band13, band12);
      track2_BR12.Name = "track2_BR12";
      track2_BR12.SetAttrs("width2,ColorBlack");
      this.SETTEXTVISIBLE(track1_BR12, false);
      this.SETTEXTVISIBLE(track2_BR12, false);
      FormulaData fill1_BR12 = this.FILLRGN(CP2i == (FormulaData) 1.0, track1_BR12, track2_BR12);
      fill1_BR12.SetAttrs("ExtendLR,Brush#FF00FFFF");
      FormulaData fill2_BR12 = this.FILLRGN(CP2i == (FormulaData) 3.0, track1_BR12, track2_BR12);
      fill2_BR12.SetAttrs("ExtendLR,Brush#FFFF00FF");
      FormulaData track1_BR13 = FormulaBase.IF(this.CLOSE, band13, band14);
      track1_BR13.Name = "track1_BR13";
      track1_BR13.SetAttrs("width2,ColorBlack");
      FormulaData track2_BR13 = FormulaBase.IF(this.CLOSE, band14, band13);
      track2_BR13.Name = "track2_BR13";
      track2_BR13.SetAttrs("width2,ColorBlack");
      this.SETTEXTVISIBLE(track1_BR13, false);
      this.SETTEXTVISIBLE(track2_BR13, false);
      FormulaData fill1_BR13 = this.FILLRGN(CP2h == (FormulaData) 1.0, track1_BR13, track2_BR13);
      fill1_BR13.SetAttrs("ExtendLR,Brush#FF00FFFF");
      FormulaData fill2_BR13 = this.FILLRGN(CP2h == (FormulaData) 3.0, track1_BR13, track2_BR13);
      fill2_BR13.SetAttrs("ExtendLR,Brush#FFFF00FF");
      FormulaData track1_BR14 = FormulaBase.IF(this.CLOSE, band14, band15);
      track1_BR14.Name = "track1_BR14";
      track1_BR14.SetAttrs("width2,ColorBlack");
      FormulaData track2_BR14 = FormulaBase.IF(this.CLOSE, band15, band14);
      track2_BR14.Name = "track2_BR14";
      track2_BR14.SetAttrs("width2,ColorBlack");
      this.SETTEXTVISIBLE(track1_BR14, false);
      this.SETTEXTVISIBLE(track2_BR14, false);
      FormulaData fill1_BR14 = this.FILLRGN(CP2g == (FormulaData) 1.0, track1_BR14, track2_BR14);
      fill1_BR14.SetAttrs("ExtendLR,Brush#FF00FFFF");
      FormulaData fill2_BR14 = this.FILLRGN(CP2g == (FormulaData) 3.0, track1_BR14, track2_BR14);
      fill2_BR14.SetAttrs("ExtendLR,Brush#FFFF00FF");
      FormulaData track1_BR15 = FormulaBase.IF(this.CLOSE, band15, band16);
      track1_BR15.Name = "track1_BR15";
      track1_BR15.SetAttrs("width2,ColorBlack");
      FormulaData track2_BR15 = FormulaBase.IF(this.CLOSE, band16, band15);
      track2_BR15.Name = "track2_BR15";
      track2_BR15.SetAttrs("width2,ColorBlack");
      this.SETTEXTVISIBLE(track1_BR15, false);
      this.SETTEXTVISIBLE(track2_BR15, false);
      FormulaData fill1_BR15 = this.FILLRGN(CP2f == (FormulaData) 1.0, track1_BR15, track2_BR15);
      fill1_BR15.SetAttrs("ExtendLR,Brush#FF00FFFF");
      FormulaData fill2_BR15 = this.FILLRGN(CP2f == (FormulaData) 3.0, track1_BR15, track2_BR15);
      fill2_BR15.SetAttrs("ExtendLR,Brush#FFFF00FF");
      FormulaData track1_BR16 = FormulaBase.IF(this.CLOSE, band16, band17);
      track1_BR16.Name = "track1_BR16";
      track1_BR16.SetAttrs("width2,ColorBlack");
      FormulaData track2_BR16 = FormulaBase.IF(this.CLOSE, band17, band16);
      track2_BR16.Name = "track2_BR16";
      track2_BR16.SetAttrs("width2,ColorBlack");
      this.SETTEXTVISIBLE(track1_BR16, false);
      this.SETTEXTVISIBLE(track2_BR16, false);
      FormulaData fill1_BR16 = this.FILLRGN(CP2e == (FormulaData) 1.0, track1_BR16, track2_BR16);
      fill1_BR16.SetAttrs("ExtendLR,Brush#FF00FFFF");
      FormulaData fill2_BR16 = this.FILLRGN(CP2e == (FormulaData) 3.0, track1_BR16, track2_BR16);
      fill2_BR16.SetAttrs("ExtendLR,Brush#FFFF00FF");
      FormulaData track1_BR17 = FormulaBase.IF(this.CLOSE, band17, band18);
      track1_BR17.Name = "track1_BR17";
      track1_BR17.SetAttrs("width2,ColorBlack");
      FormulaData track2_BR17 = FormulaBase.IF(this.CLOSE, band18, band17);
      track2_BR17.Name = "track2_BR17";
      track2_BR17.SetAttrs("width2,ColorBlack");
      this.SETTEXTVISIBLE(track1_BR17, false);
      this.SETTEXTVISIBLE(track2_BR17, false);
      FormulaData fill1_BR17 = this.FILLRGN(CP2d == (FormulaData) 1.0, track1_BR17, track2_BR17);
      fill1_BR17.SetAttrs("ExtendLR,Brush#FF00FFFF");
      FormulaData fill2_BR17 = this.FILLRGN(CP2d == (FormulaData) 3.0, track1_BR17, track2_BR17);
      fill2_BR17.SetAttrs("ExtendLR,Brush#FFFF00FF");
      FormulaData track1_BR18 = FormulaBase.IF(this.CLOSE, band18, band19);
      track1_BR18.Name = "track1_BR18";
      track1_BR18.SetAttrs("width2,ColorBlack");
      FormulaData track2_BR18 = FormulaBase.IF(this.CLOSE, band19, band18);
      track2_BR18.Name = "track2_BR18";
      track2_BR18.SetAttrs("width2,ColorBlack");
      this.SETTEXTVISIBLE(track1_BR18, false);
      this.SETTEXTVISIBLE(track2_BR18, false);
      FormulaData fill1_BR18 = this.FILLRGN(CP2c == (FormulaData) 1.0, track1_BR18, track2_BR18);
      fill1_BR18.SetAttrs("ExtendLR,Brush#FF00FFFF");
      FormulaData fill2_BR18 = this.FILLRGN(CP2c == (FormulaData) 3.0, track1_BR18, track2_BR18);
      fill2_BR18.SetAttrs("ExtendLR,Brush#FFFF00FF");
      // Row BR19 (4 to 2) is driven by CP2b, period N2.
      FormulaData track1_BR19 = FormulaBase.IF(this.CLOSE, band19, band20);
      track1_BR19.Name = "track1_BR19";
      track1_BR19.SetAttrs("width2,ColorBlack");
      FormulaData track2_BR19 = FormulaBase.IF(this.CLOSE, band20, band19);
      track2_BR19.Name = "track2_BR19";
      track2_BR19.SetAttrs("width2,ColorBlack");
      this.SETTEXTVISIBLE(track1_BR19, false);
      this.SETTEXTVISIBLE(track2_BR19, false);
      FormulaData fill1_BR19 = this.FILLRGN(CP2b == (FormulaData) 1.0, track1_BR19, track2_BR19);
      fill1_BR19.SetAttrs("ExtendLR,Brush#FF00FFFF");
      FormulaData fill2_BR19 = this.FILLRGN(CP2b == (FormulaData) 3.0, track1_BR19, track2_BR19);
      fill2_BR19.SetAttrs("ExtendLR,Brush#FFFF00FF");
      // Bottom row BR20, from band20 (2) to band21 (0).
      FormulaData track1_BR20 = FormulaBase.IF(this.CLOSE, band20, band21);
      track1_BR20.Name = "track1_BR20";
      track1_BR20.SetAttrs("width2,ColorBlack");
      FormulaData track2_BR20 = FormulaBase.IF(this.CLOSE, band21, band20);
      track2_BR20.Name = "track2_BR20";
      track2_BR20.SetAttrs("width2,ColorBlack");
      this.SETTEXTVISIBLE(track1_BR20, false);
      this.SETTEXTVISIBLE(track2_BR20, false);
      // Row BR20 shows CP2a, the code for the shortest period N1 (default 3).
      FormulaData fill1_BR20 = this.FILLRGN(CP2a == (FormulaData) 1.0, track1_BR20, track2_BR20);
      fill1_BR20.SetAttrs("ExtendLR,Brush#FF00FFFF");
      FormulaData fill2_BR20 = this.FILLRGN(CP2a == (FormulaData) 3.0, track1_BR20, track2_BR20);
      fill2_BR20.SetAttrs("ExtendLR,Brush#FFFF00FF");
      // Returns 80 series in row order BR1..BR20, each row contributing its two border tracks and
      // then its two fills. The band lines, filtered series, envelopes and codes are not in the
      // package; they reach the chart only through these tracks and fills.
      return new FormulaPackage(new FormulaData[80]{ track1_BR1, track2_BR1, fill1_BR1, fill2_BR1, track1_BR2, track2_BR2, fill1_BR2, fill2_BR2, track1_BR3, track2_BR3, fill1_BR3, fill2_BR3, track1_BR4, track2_BR4, fill1_BR4, fill2_BR4, track1_BR5, track2_BR5, fill1_BR5, fill2_BR5, track1_BR6, track2_BR6, fill1_BR6, fill2_BR6, track1_BR7, track2_BR7, fill1_BR7, fill2_BR7, track1_BR8, track2_BR8, fill1_BR8, fill2_BR8, track1_BR9, track2_BR9, fill1_BR9, fill2_BR9, track1_BR10, track2_BR10, fill1_BR10, fill2_BR10, track1_BR11, track2_BR11, fill1_BR11, fill2_BR11, track1_BR12, track2_BR12, fill1_BR12, fill2_BR12, track1_BR13, track2_BR13, fill1_BR13, fill2_BR13, track1_BR14, track2_BR14, fill1_BR14, fill2_BR14, track1_BR15, track2_BR15, fill1_BR15, fill2_BR15, track1_BR16, track2_BR16, fill1_BR16, fill2_BR16, track1_BR17, track2_BR17, fill1_BR17, fill2_BR17, track1_BR18, track2_BR18, fill1_BR18, fill2_BR18, track1_BR19, track2_BR19, fill1_BR19, fill2_BR19, track1_BR20, track2_BR20, fill1_BR20, fill2_BR20 }, "");
    }

    /// <summary>
    /// Display name reported to the platform for this formula.
    /// </summary>
    public override string LongName
    {
      get
      {
        return "Bands";
      }
    }

    /// <summary>
    /// Returns an empty description.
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
