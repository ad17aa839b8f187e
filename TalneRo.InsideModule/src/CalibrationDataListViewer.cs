/*
 * Fills a WinForms ListView with one calibration record's results, laid out by the asset's type:
 * gauge, transmitter or switch. Show first clears all columns, items and groups, then hands off to
 * one private builder. Each builder adds localized column headers with widths taken from the
 * matching static list, then adds rows sorted into ListView groups. The gauge and transmitter
 * layouts start with a units row, then add one group per test cycle with one row per set point.
 * The switch layout turns the data sideways so that each set point fills a column, and rows
 * alternate between two background colors within each group.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using TalneRo.Base;
using TalneRo.BizModel;
using TalneRo.Culture;
using TalneRo.DataAccess;

namespace TalneRo.InsideModule
{
    public class CalibrationDataListViewer
    {
        /// <summary>
        /// Widths are read by the same index as the gauge headers, so this list needs at least
        /// eight entries. The zero-width first entry hides the blank leading column.
        /// </summary>
        public static readonly List<int> GaugeColumnWidths = new List<int>()
        {
            0,70,80,70,70,70,80,50
        };
        /// <summary>
        /// Nine widths, matching the nine transmitter headers one by one, with the blank first
        /// column hidden at width 0.
        /// </summary>
        public static readonly List<int> TransmitterColumnWidths = new List<int>()
        {
            0,70,80,80,80,80,80,70,50
        };
        /// <summary>
        /// Five widths for the switch layout: the hidden blank column, the row-label column and
        /// three value columns.
        /// </summary>
        public static readonly List<int> SwitchColumnWidths = new List<int>()
        {
            0,144,123,123,123
        };

        /// <summary>
        /// Reads calData.Asset and its AssetType, so a non-null record must carry an asset. An
        /// asset type other than the three handled leaves the ListView empty and with no columns.
        /// </summary>
        public static void Show(ListView lvCalData, NewCalibrationData calData)
        {
            lvCalData.Columns.Clear();
            lvCalData.Items.Clear();
            lvCalData.Groups.Clear();
            // The clearing runs before this check, so passing null removes any earlier record
            // rather than leaving stale rows on screen.
            if (calData == null)
                return;
            if (calData.Asset.AssetType == AssetType.Gauge)
            {
                ShowGaugeData(lvCalData, calData);
            }
            else if (calData.Asset.AssetType == AssetType.Transmitter)
            {
                ShowTransmitterData(lvCalData, calData);
            }
            else if (calData.Asset.AssetType == AssetType.Switch)
            {
                ShowSwitchData(lvCalData, calData);
            }
        }

        private static void ShowGaugeData(ListView lvCalData, NewCalibrationData calData)
        {
            // This group has an empty header and holds only the units row, so that row sits apart
            // from the per-cycle groups.
            ListViewGroup newObj = new ListViewGroup("", HorizontalAlignment.Right);
            lvCalData.Groups.Add(newObj);

            List<string> colList = null;
            List<int> colWidthList = null;
            ListViewItem pressureStd = null;

            Model model = calData.Asset.Model;
            // The header order must match the order of the values in every row array below and the
            // order of GaugeColumnWidths.
            colList = new List<string>() { "",CultureManager.Resources["SV"], CultureManager.Resources["ReferenceValue"],
                CultureManager.Resources["GaugeValue"], CultureManager.Resources["Tolerance"], CultureManager.Resources["Deviation"],
                CultureManager.Resources["DataError"], CultureManager.Resources["PassOrFalse"] };
            colWidthList = GaugeColumnWidths;

            for (int i = 0; i < colList.Count; i ++)
            {
                // The header text also serves as the column key.
                lvCalData.Columns.Add(colList[i], colList[i], colWidthList[i]);
            }

            // One unit string per column: the pressure unit under set point, reference, gauge
            // reading, tolerance and deviation, "%" under the error column, and blanks under the
            // hidden column and pass/fail.
            pressureStd = new ListViewItem(new string[] { "", model.PressureUnit.FullName, model.PressureUnit.FullName, model.PressureUnit.FullName,
                model.PressureUnit.FullName, model.PressureUnit.FullName, "%", "" }, newObj);
            pressureStd.BackColor = GlobalParam.ItemBackColor;
            pressureStd.Font = new System.Drawing.Font("Arial", 10F);
            lvCalData.Items.Add(pressureStd);

            // The as-cast yields null unless the record really is a NewGaugeCalibrationData, and
            // the loop below reads from it directly.
            NewGaugeCalibrationData gaugeCalData = calData as NewGaugeCalibrationData;
            // TestData is a list of cycles, each a list of set points. Cycle index 0 gets the
            // group header "<Calibration_CycleInfo> 1".
            for (int i = 0; i < gaugeCalData.TestData.Count; i++)
            {
                List<NewGaugeSetPointData> setpointGaugeList = gaugeCalData.TestData[i];

                ListViewGroup newObj2 = new ListViewGroup(
                    string.Format("{0} {1}",CultureManager.Resources["Calibration_CycleInfo"], (i + 1)), HorizontalAlignment.Left);
                lvCalData.Groups.Add(newObj2);
                int itemCount = 0;

                foreach (NewGaugeSetPointData setpointGauge in setpointGaugeList)
                {
                    // Reference, tolerance and deviation are rounded to RefDecimals, the gauge
                    // reading to UUTDecimals, and the error to the system-wide percent digits from
                    // SystemSetDAO.
                    ListViewItem item = new ListViewItem(new string[]
                        {"", DataConverter.ToString(setpointGauge.SetPoint),
                        DataConverter.Round(Convert.ToDecimal(setpointGauge.RefValue), gaugeCalData.RefDecimals),
                        DataConverter.Round(Convert.ToDecimal(setpointGauge.UUTValue), gaugeCalData.UUTDecimals),
                        DataConverter.Round(Convert.ToDecimal(setpointGauge.Tolerance), gaugeCalData.RefDecimals),
                        DataConverter.Round(Convert.ToDecimal(setpointGauge.Deviation), gaugeCalData.RefDecimals),
                        DataConverter.Round(Convert.ToDecimal(setpointGauge.Error), SystemSetDAO.Instance.CalErrorPercentDigits),
                        setpointGauge.Passed ? CultureManager.Resources["P"] : CultureManager.Resources["F"]},
                        newObj2);
                    if (item != null)
                    {
                        // itemCount restarts at zero for each cycle and is read before it
                        // increments, so rows 0, 1, 2 get the primary, alternate and primary
                        // colors, and every group begins with the primary color.
                        if (itemCount ++ % 2 == 0)
                        {
                            item.BackColor = GlobalParam.ItemBackColor;
                        }
                        else
                        {
                            item.BackColor = GlobalParam.AlternativeItemBackColor;
                        }
                        // The row keeps its set point object in Tag, so code handling a selected
                        // row can reach the underlying data.
                        item.Tag = setpointGauge;
                        lvCalData.Items.Add(item);
                    }
                }
            }
        }

        /// <summary>
        /// Same flow as the gauge layout, but with an extra calculated column filled from
        /// TheoreticEMF and readings given in the transmitter's output unit.
        /// </summary>
        private static void ShowTransmitterData(ListView lvCalData, NewCalibrationData calData)
        {
            ListViewGroup newObj = new ListViewGroup("", HorizontalAlignment.Right);
            lvCalData.Groups.Add(newObj);

            List<string> colList = null;
            List<int> colWidthList = null;
            ListViewItem pressureStd = null;

            // The as-cast to XmitModel must succeed, because the units row reads XmitOutputUnit
            // from it.
            XmitModel model = calData.Asset.Model as XmitModel;
            colList = new List<string>() {"",CultureManager.Resources["SV"], CultureManager.Resources["ReferenceValue"],
                CultureManager.Resources["Calculated"], CultureManager.Resources["GaugeValue"], CultureManager.Resources["Tolerance"], CultureManager.Resources["Deviation"],
                CultureManager.Resources["DataError"], CultureManager.Resources["PassOrFalse"] };
            colWidthList = TransmitterColumnWidths;

            for (int i = 0; i < colList.Count; i++)
            {
                lvCalData.Columns.Add(colList[i], colList[i], colWidthList[i]);
            }

            // The pressure unit labels set point and reference. The output unit name labels the
            // calculated, reading, tolerance and deviation columns.
            pressureStd = new ListViewItem(new string[]
                { "",model.PressureUnit.FullName, model.PressureUnit.FullName, model.XmitOutputUnit.Name,
                model.XmitOutputUnit.Name, model.XmitOutputUnit.Name, model.XmitOutputUnit.Name, "%", "" }, newObj);
            pressureStd.BackColor = GlobalParam.ItemBackColor;
            pressureStd.Font = new System.Drawing.Font("Arial", 10F);
            lvCalData.Items.Add(pressureStd);

            // Holds transmitter data despite its name. Unlike the gauge layout, tolerance and
            // deviation here are rounded to UUTDecimals, since they are in output units.
            NewTransmitterCalibrationData gaugeCalData = calData as NewTransmitterCalibrationData;
            for (int i = 0; i < gaugeCalData.TestData.Count; i++)
            {
                List<NewTransmitterSetPointData> setpointGaugeList = gaugeCalData.TestData[i];
                ListViewItem newObj2 = null;
                ListViewGroup newObj3 = new ListViewGroup(
                    string.Format("{0} {1}", CultureManager.Resources["Calibration_CycleInfo"], (i + 1)), HorizontalAlignment.Left);
                lvCalData.Groups.Add(newObj3);

                int itemCount = 0;
                foreach (NewTransmitterSetPointData setpointGauge in setpointGaugeList)
                {
                    newObj2 = new ListViewItem(new string[]
                        { "",DataConverter.ToString(setpointGauge.SetPoint),
                        DataConverter.Round(Convert.ToDecimal(setpointGauge.RefValue), gaugeCalData.RefDecimals),
                        DataConverter.Round(Convert.ToDecimal(setpointGauge.TheoreticEMF), gaugeCalData.UUTDecimals),
                        DataConverter.Round(Convert.ToDecimal(setpointGauge.UUTEMF), gaugeCalData.UUTDecimals),
                        DataConverter.Round(Convert.ToDecimal(setpointGauge.Tolerance), gaugeCalData.UUTDecimals),
                        DataConverter.Round(Convert.ToDecimal(setpointGauge.Deviation), gaugeCalData.UUTDecimals),
                        DataConverter.Round(Convert.ToDecimal(setpointGauge.Error), SystemSetDAO.Instance.CalErrorPercentDigits),
                        setpointGauge.Passed ? CultureManager.Resources["P"] : CultureManager.Resources["F"]},
                        newObj3);
                    if (newObj2 != null)
                    {
                        // Same per-group alternation as the gauge rows: even counts get the
                        // primary color, odd counts the alternate.
                        if (itemCount++ % 2 == 0)
                        {
                            newObj2.BackColor = GlobalParam.ItemBackColor;
                        }
                        else
                        {
                            newObj2.BackColor = GlobalParam.AlternativeItemBackColor;
                        }
                        newObj2.Tag = setpointGauge;
                        lvCalData.Items.Add(newObj2);
                    }
                }
            }
        }

        /// <summary>
        /// Turns the data sideways: each group lists eleven labelled rows, and the set points of
        /// that group fill up to three value columns.
        /// </summary>
        private static void ShowSwitchData(ListView lvCalData, NewCalibrationData calData)
        {
            ListViewGroup newObj = new ListViewGroup("", HorizontalAlignment.Right);
            lvCalData.Groups.Add(newObj);

            List<string> colList = null;
            List<int> colWidthList = null;
            ListViewItem pressureStd = null;

            // Three value columns follow the row label, so at most three set points per group can
            // be shown.
            colList = new List<string>() {"",CultureManager.Resources["Switch_Colunm_Title"], CultureManager.Resources["Switch_Colunm_FirstCycle"],
               CultureManager.Resources["Switch_Colunm_SecondCycle"],CultureManager.Resources["Switch_Colunm_ThirdCycle"] };
            colWidthList = SwitchColumnWidths;
            
            for (int i = 0; i < colList.Count; i++)
            {
                lvCalData.Columns.Add(colList[i], colList[i], colWidthList[i]);
            }

            NewPressureSwitchCalibrationData switchCalData = calData as NewPressureSwitchCalibrationData;

            // With no test data, only the headers and an empty group appear. This layout never
            // adds a units row.
            if (switchCalData.TestData.Count > 0)
            {
                List<string> rowList = null;
                // Eleven labels, and their order must match the order in which the subItems list
                // is filled below, because row z reads entry z.
                rowList = new List<string>() { 
                CultureManager.Resources["SetPoint"], 
                CultureManager.Resources["Switch_Row_SetPointType"],
                CultureManager.Resources["Switch_Row_DeadbandMin"],
                CultureManager.Resources["Switch_Row_DeadbandMax"],
                CultureManager.Resources["Switch_Row_Set"],
                CultureManager.Resources["Switch_Row_Reset"],
                CultureManager.Resources["Switch_Row_Tolerance"],
                CultureManager.Resources["Switch_Row_Deviation"],
                CultureManager.Resources["Switch_Row_Deadband"],
                CultureManager.Resources["Switch_Row_DeadbandError"],
                CultureManager.Resources["Switch_Row_PassOrFail"]};

                // This unit is appended to the set point, set, reset, tolerance and deviation
                // values, but not to the deadband bounds, deadband or deadband error.
                string pressureUnit = switchCalData.Asset.Model.PressureUnit.FullName;

                // Each TestData entry becomes one group with a point-numbered header, e.g. index 0
                // gives "<Calibration_PointInfo> 1". Its inner entries become the columns.
                for (int i = 0; i < switchCalData.TestData.Count; i++)
                {
                    List<List<string>> itemsInCol = new List<List<string>>();

                    List<NewPressureSwitchSetPointData> setpointSwitchList = switchCalData.TestData[i];
                    ListViewGroup talneRoGroup = new ListViewGroup(
                    string.Format("{0} {1}", CultureManager.Resources["Calibration_PointInfo"], (i + 1)), HorizontalAlignment.Left);
                    lvCalData.Groups.Add(talneRoGroup);

                    // Each inner entry yields eleven strings, one per row label, collected into
                    // itemsInCol.
                    for (int k = 0; k < setpointSwitchList.Count; k++)
                    {
                        List<string> subItems = new List<string>();
                        subItems.Add(setpointSwitchList[k].SetPoint.ToString() + " " + pressureUnit);
                        // The switch point type is shown as its resource-localized enum
                        // description, not as the raw enum name.
                        subItems.Add(EnumHelper.GetEnumDescriptionWithResx(typeof(SwitchPointType), setpointSwitchList[k].Type));
                        subItems.Add(setpointSwitchList[k].DeadbandMin.ToString());
                        subItems.Add(setpointSwitchList[k].DeadbandMax.ToString());
                        subItems.Add(DataConverter.Round(setpointSwitchList[k].SetValue, switchCalData.UUTDecimals) + " " + pressureUnit);
                        subItems.Add(DataConverter.Round(setpointSwitchList[k].ResetValue, switchCalData.UUTDecimals) + " " + pressureUnit);
                        subItems.Add(DataConverter.Round(setpointSwitchList[k].Tolerance, switchCalData.UUTDecimals) + " " + pressureUnit);
                        subItems.Add(DataConverter.Round(setpointSwitchList[k].Deviation, switchCalData.UUTDecimals) + " " + pressureUnit);
                        // The deadband and its error come from the set point's own methods and are
                        // rounded to UUTDecimals without a unit.
                        subItems.Add(DataConverter.Round(setpointSwitchList[k].GetDeadbandValue(), switchCalData.UUTDecimals));

                        subItems.Add(DataConverter.Round(setpointSwitchList[k].GetDeadbandError(), switchCalData.UUTDecimals));
                        subItems.Add(setpointSwitchList[k].Passed ? CultureManager.Resources["P"] : CultureManager.Resources["F"]);
                        if (subItems != null)
                        {
                            itemsInCol.Add(subItems);
                        }
                    }

                    int itemCount = 0;

                    // z runs over the eleven row labels. Each row takes entry z from the first
                    // three collected lists, and any missing list gives "". For example, with two
                    // entries the third value column is blank in every row, and entries past the
                    // third are not shown.
                    for (int z = 0; z < 11; z++)
                    {
                        ListViewItem talneRoItem = new ListViewItem(new string[]
                            {"",
                            rowList[z],
                            itemsInCol.Count<1 ? "" : itemsInCol[0][z],
                            itemsInCol.Count<2 ? "" : itemsInCol[1][z],
                            itemsInCol.Count<3 ? "" : itemsInCol[2][z]
                            },
                                talneRoGroup);

                        if (talneRoItem != null)
                        {
                            // Colors alternate per row within the group, starting with the primary
                            // color on the set point row.
                            if (itemCount++ % 2 == 0)
                            {
                                talneRoItem.BackColor = GlobalParam.ItemBackColor;
                            }
                            else
                            {
                                talneRoItem.BackColor = GlobalParam.AlternativeItemBackColor;
                            }
                            lvCalData.Items.Add(talneRoItem);
                        }

                    }
                }
            }
        }
    }
}
