/*
 * Checks PressureCalculator's unit conversions and the pass rules of gauge, transmitter and switch
 * calibration points against hand-worked numbers. PressureCalculator keeps its unit table as
 * static state, so the custom-unit test loads a full table again when it ends. The set-point tests
 * build a 0 to 100 model, wrap it in an asset and calibration data, then set reference and reading
 * values on a point. They then read Passed, Error or Tolerance from that point.
 */
using System.Collections.Generic;
using TalneRo.BizModel;
using Xunit;

namespace TalneRo.Tests
{
    public class PressureCalculatorTests
    {
        [Fact]
        public void BuiltInTableConvertsWithoutThrowing()
        {
            // "atm" was added twice, so the first conversion threw and returned "".
            Assert.Equal(100000.0, PressureCalculator.TransferUnit(1.0, "bar", "Pa"), 6);
            // 101325 Pa is one atm, so converting it back gives 1.
            Assert.Equal(1.0, PressureCalculator.TransferUnit(101325.0, "Pa", "atm"), 6);
        }

        [Fact]
        public void FactorsFromTorrOnArePascalPerUnit()
        {
            // With torr at 133.322368 Pa, as in the table reloaded below, 100 kPa is 100000 /
            // 133.322368 ≈ 750.06 torr.
            Assert.Equal(750.06, PressureCalculator.TransferUnit(100.0, "kPa", "torr"), 2);
            Assert.True(PressureCalculator.IsContainsUnit("inH2O@4°C", "kPa"));
        }

        [Fact]
        public void SmallValuesAreNotLost()
        {
            // A value of 0.00005 must survive a same-unit conversion to ten decimals rather than
            // be rounded away.
            Assert.Equal(0.00005, PressureCalculator.TransferUnit(0.00005, "kPa", "kPa"), 10);
        }

        [Fact]
        public void CustomUnitBuildsOnItsBaseUnit()
        {
            try
            {
                // Half is based on unit 1, kPa, at 0.5, making one half 500 Pa. So 2 kPa, which is
                // 2000 Pa, gives 4.
                PressureCalculator.InitializeUnit(new List<PressureUnit>
                {
                    new PressureUnit { ID = 1, FullName = "kPa", Coefficient = 1000m },
                    new PressureUnit { ID = 90001, FullName = "half", Coefficient = 0.5m, IsCustom = true, BaseUnitID = 1 },
                });
                Assert.Equal(4.0, PressureCalculator.TransferUnit(2.0, "kPa", "half"), 6);
            }
            finally
            {
                // Reloads a six-unit table so later tests in the same process do not see this
                // two-unit list.
                PressureCalculator.InitializeUnit(new List<PressureUnit>
                {
                    new PressureUnit { ID = 1, FullName = "Pa", Coefficient = 1m },
                    new PressureUnit { ID = 2, FullName = "kPa", Coefficient = 1000m },
                    new PressureUnit { ID = 3, FullName = "bar", Coefficient = 100000m },
                    new PressureUnit { ID = 4, FullName = "atm", Coefficient = 101325m },
                    new PressureUnit { ID = 5, FullName = "torr", Coefficient = 133.322368m },
                    new PressureUnit { ID = 6, FullName = "inH2O@4°C", Coefficient = 249.08891m },
                });
            }
        }
    }

    public class SetPointRuleTests
    {
        static Asset GaugeAsset(AccuracyType type, double accuracy)
        {
            Model model = new Model { PressureMin = 0, PressureMax = 100, AccuracyType = type, Accuracy = accuracy, AccuracyGradeASME = AccuracyGradeASME.B };
            return new Asset { Model = model };
        }

        static NewGaugeSetPointData Point(Asset asset, double reference, double uut)
        {
            // Each call builds calibration data holding a single point, with RefDecimals set
            // before the point's values are given.
            NewGaugeCalibrationData data = new NewGaugeCalibrationData(new List<List<double>> { new List<double> { reference } }, asset);
            data.RefDecimals = 2;
            NewGaugeSetPointData point = data.TestData[0][0];
            point.RefValue = reference;
            point.UUTValue = uut;
            return point;
        }

        [Fact]
        public void GaugeFullSpanPercentPassesInsideTolerance()
        {
            Asset asset = GaugeAsset(AccuracyType.FullSpanPercent, 1);
            // A span of 100 at 1 % gives a tolerance of 1. A reading of 51 is off by 1 and passes,
            // while 51.5 is off by 1.5 and fails.
            Assert.True(Point(asset, 50, 51).Passed);
            Assert.False(Point(asset, 50, 51.5).Passed);
            Assert.Equal(1.5, Point(asset, 50, 51.5).Error, 6);
        }

        [Fact]
        public void GaugeGradeUsesWiderLimitInEndZones()
        {
            // Both readings are off by 2.5. Near the end of the range, at 10, 3 % of the span of
            // 100 allows 3, but at 50 the 2 % allows only 2.
            Asset asset = GaugeAsset(AccuracyType.Grade, 0);
            Assert.True(Point(asset, 10, 12.5).Passed);   // end zone: 3 %
            Assert.False(Point(asset, 50, 52.5).Passed);  // middle: 2 %
        }

        [Fact]
        public void GaugeCustomSegmentAddsReadingAndSpanParts()
        {
            Asset asset = GaugeAsset(AccuracyType.Custom, 0);
            asset.Model.SegmentAccuracys = new List<Accuracy> { new Accuracy(0, 100, 0.5, 0.25) };
            // The expected 0.5 at a reading of 50 is 0.5 % of the reading (0.25) plus 0.25 % of
            // the span of 100 (0.25).
            Assert.Equal(0.5, Point(asset, 50, 50).Tolerance, 6);
        }

        [Fact]
        public void UnenteredGaugeValueFails()
        {
            // NaN marks a reading that was never entered, and such a point is neither valid nor
            // passed.
            NewGaugeSetPointData point = Point(GaugeAsset(AccuracyType.FullSpanPercent, 1), 50, double.NaN);
            Assert.False(point.IsValidData);
            Assert.False(point.Passed);
        }

        [Fact]
        public void TransmitterOutputFollowsTransferFunction()
        {
            XmitModel model = new XmitModel { PressureMin = 0, PressureMax = 100, XmitOutputLow = 4, XmitOutputHigh = 20, TransferFunction = TransferFunction.Linear };
            NewTransmitterCalibrationData data = new NewTransmitterCalibrationData(new List<List<double>> { new List<double> { 50 } }, new Asset { Model = model });
            // Linear: 50 of 100 is half the 4 to 20 span of 16, so 4 + 8 = 12.
            Assert.Equal(12.0, data.PressureToEMF(50), 6);
            model.TransferFunction = TransferFunction.Square;
            // Square: 25 of 100 also gives 12, half the span, which matches taking the square root
            // of 0.25.
            Assert.Equal(12.0, data.PressureToEMF(25), 6);
        }

        [Fact]
        public void TransmitterPointPassesWithinPercentOfOutputSpan()
        {
            XmitModel model = new XmitModel { PressureMin = 0, PressureMax = 100, XmitOutputLow = 4, XmitOutputHigh = 20, TransferFunction = TransferFunction.Linear, AccuracyType = AccuracyType.FullSpanPercent, Accuracy = 1 };
            NewTransmitterCalibrationData data = new NewTransmitterCalibrationData(new List<List<double>> { new List<double> { 50 } }, new Asset { Model = model });
            data.RefDecimals = 3;
            data.UUTDecimals = 3;
            NewTransmitterSetPointData point = data.TestData[0][0];
            point.RefValue = 50;
            point.UUTEMF = 12.1;
            // 1 % of the 16 output span allows 0.16 around the expected 12 at 50. So 12.1 is 0.1
            // off and passes, while 12.3 is 0.3 off and fails.
            Assert.True(point.Passed);
            point.UUTEMF = 12.3;
            Assert.False(point.Passed);
        }

        [Fact]
        public void SwitchPointNeedsSetValueAndDeadbandInLimits()
        {
            Asset asset = GaugeAsset(AccuracyType.FullSpanPercent, 1);
            NewPressureSwitchCalibrationData data = new NewPressureSwitchCalibrationData(new List<List<SwitchCalibrationPoints>>(), asset);
            data.UUTDecimals = 2;
            NewPressureSwitchSetPointData point = new NewPressureSwitchSetPointData(data) { Type = "High", SetPoint = 50, DeadbandMin = 1, DeadbandMax = 3 };
            // The tolerance is 1 % of the span of 100, which is 1. A set value of 50.5 is 0.5 off,
            // and the deadband 50.5 − 48.5 = 2 lies within 1 to 3.
            point.SetValue = 50.5;
            point.ResetValue = 48.5;
            Assert.True(point.Passed);
            point.ResetValue = 50;      // deadband 0.5 below its minimum
            Assert.False(point.Passed);
            point.ResetValue = 48.5;
            point.SetValue = 51.5;      // 1.5 past the set point, tolerance 1
            Assert.False(point.Passed);
        }
    }
}
