/*
 * Fills a WinForms ListView with a read-only property sheet for one asset, split into a
 * general-information group and a model group. Each row has an empty first column, a localized
 * label and a formatted value. Labels and values are built as two parallel lists paired by index,
 * so every branch appends to both or to neither. A null asset yields the same base rows with blank
 * values but no type-dependent model rows. The asset is stored in the control's Tag, and the rows
 * get alternating background colours.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TalneRo.BizModel;
using TalneRo.Base;
using TalneRo.Culture;

namespace TalneRo.InsideModule
{
    public class AssetListViewer
    {
        /// <summary>
        /// Rebuilds the control from scratch on every call. Clearing Items and Groups first means
        /// repeated calls never stack duplicate rows or groups. The align argument sets only how
        /// the two group headers are aligned, not the cell text.
        /// </summary>
        public static void Show(ListView lvAssetInfo, Asset asset, HorizontalAlignment align)
        {
            lvAssetInfo.Items.Clear();
            lvAssetInfo.Groups.Clear();

            //Asset Info
            ListViewGroup lvgAssetInfo = new ListViewGroup(CultureManager.Resources["AssetMgrForm_AssetGeneralInfo"], align);
            lvAssetInfo.Groups.Add(lvgAssetInfo);

            //Model!
            ListViewGroup lvgModelInfo = new ListViewGroup(CultureManager.Resources["AssetMgrForm_AssetModelInfo"], align);
            lvAssetInfo.Groups.Add(lvgModelInfo);


            #region Asset Baisc Information

            // These five labels line up by index with the five values built below. Adding a label
            // here needs a value at the same position in both the blank list and the filled list.
            List<string> propertyList = new List<string>() { CultureManager.Resources["AssetMgr_GeneralInfo_AssetType"],
                CultureManager.Resources["AssetMgr_GeneralInfo_AssetNo"],
                CultureManager.Resources["AssetMgr_GeneralInfo_AssetName"], 
                CultureManager.Resources["AssetMgr_GeneralInfo_DueDate"],
                CultureManager.Resources["AssetMgr_GeneralInfo_AssetStatus"]};

            List<string> valueList = null;
            if (asset == null)
            {
                // Five blanks keep valueList the same length as propertyList when there is no
                // asset.
                valueList = new List<string>() { "", "", "", "", "" };
            }
            else
            {
                // Enum values are turned into their names and then into localized descriptions.
                // The due date uses the date-only format, unlike the date-time format used for the
                // audit fields further down.
                valueList = new List<string>() { EnumHelper.GetEnumDescriptionWithResx(typeof(AssetType), asset.AssetType.ToString()),
                asset.AssetNo, asset.AssetName, asset.DueDate.ToString(GlobalParam.DateFormat),
                EnumHelper.GetEnumDescriptionWithResx(typeof(AssetStatus), asset.AssetStatus.ToString()) };
            }

            //Manufacture
            propertyList.Add(CultureManager.Resources["AssetMgr_GeneralInfo_Manufacturer"]);
            // A manufacturer whose ID equals GlobalParam.Unknown is shown blank, the same as a
            // missing one. Exactly one value is added either way, so the indexes stay paired.
            if (asset == null || asset.Manufacturer == null || asset.Manufacturer.ManufacturerID.Equals(GlobalParam.Unknown))
            {
                valueList.Add("");
            }
            else if (asset.Manufacturer != null)
            {
                valueList.Add(asset.Manufacturer.ManufacturerName);
            }

            //Customer
            propertyList.Add(CultureManager.Resources["AssetMgr_GeneralInfo_Customer"]);
            // Same blank-on-missing-or-Unknown rule as the manufacturer row, applied to the
            // customer.
            if (asset == null || asset.Customer == null||asset.Customer.CustomerID.Equals(GlobalParam.Unknown))
            {
                valueList.Add("");
            }
            else if (asset.Customer != null)
            {
                valueList.Add(asset.Customer.Name);
            }

            //Location
            propertyList.Add(CultureManager.Resources["AssetMgr_GeneralInfo_Location"]);
            // Same rule again for the location, checked by its ID.
            if (asset == null || asset.Location == null || asset.Location.ID.Equals(GlobalParam.Unknown))
            {
                valueList.Add("");
            }
            else if (asset.Location != null)
            {
                valueList.Add(asset.Location.Name);
            }

            propertyList.Add(CultureManager.Resources["AssetMgr_GeneralInfo_CreateDate"]);
            propertyList.Add(CultureManager.Resources["AssetMgr_GeneralInfo_LastUpdateDate"]);
            propertyList.Add(CultureManager.Resources["AssetMgr_GeneralInfo_Operator"]);

            // Three values, in the order create date, update date, last user, to match the three
            // labels just added.
            if (asset == null)
            {
                valueList.Add("");
                valueList.Add("");
                valueList.Add("");
            }
            else
            {
                valueList.Add(asset.CreateDate.ToString(GlobalParam.DateTimeFormat));
                valueList.Add(asset.UpdateDate.ToString(GlobalParam.DateTimeFormat));
                valueList.Add(asset.LastUpdateUser);
            }
            #endregion

            // By here both lists hold eleven entries: five base fields, manufacturer, customer,
            // location and three audit fields. A shorter valueList would throw on valueList[i].
            for (int i = 0; i < propertyList.Count; i++)
            {
                ListViewItem item = new ListViewItem(new string[] { "", propertyList[i], valueList[i] }, lvgAssetInfo);
                lvAssetInfo.Items.Add(item);
            }

            //Model Info
            propertyList = new List<string>() { CultureManager.Resources["AssetMgr_ModelInfo_Name"],
            CultureManager.Resources["AssetMgr_ModelInfo_Range"],
            CultureManager.Resources["AssetMgr_ModelInfo_Accuracy"], 
            CultureManager.Resources["AssetMgr_ModelInfo_CalibrationInterval"],
            CultureManager.Resources["AssetMgr_ModelInfo_AsFoundProfile"],
            CultureManager.Resources["AssetMgr_ModelInfo_AsLeftProfile"]};

            valueList = null;
            if (asset == null)
            {
                // Six blanks for the six model labels. With no asset, the resolution and
                // transmitter rows below are skipped entirely, so their labels are never added
                // either.
                valueList = new List<string>() { "", "", "", "", "", "" };
            }
            else
            {
                // The accuracy text depends on AccuracyType. FullSpanPercent gives the converted
                // number followed by "%FS". Grade picks a localized grade label and swaps its
                // localized full-scale word for the literal "%FS". Custom gives the localized
                // custom label plus "%". Any other type, or a grade not listed in the switch,
                // leaves the text empty.
                string accuracy = string.Empty;
                if (asset.Model.AccuracyType == AccuracyType.FullSpanPercent)
                {
                    accuracy = DataConverter.ToString(asset.Model.Accuracy) + "%FS";
                }
                else if (asset.Model.AccuracyType == AccuracyType.Grade)
                {
                    switch (asset.Model.AccuracyGradeASME)
                    {
                        case AccuracyGradeASME.A4:
                            accuracy = CultureManager.Resources["AccuracyType_Grade_4A-0.1% of span"].Replace(CultureManager.Resources["AccuracyType_FS"], "%FS");
                            break;
                        case AccuracyGradeASME.A3:
                            accuracy = CultureManager.Resources["AccuracyType_Grade_3A-0.25% of span"].Replace(CultureManager.Resources["AccuracyType_FS"], "%FS");
                            break;
                        case AccuracyGradeASME.A2:
                            accuracy = CultureManager.Resources["AccuracyType_Grade_2A-0.5% of span"].Replace(CultureManager.Resources["AccuracyType_FS"], "%FS");
                            break;
                        case AccuracyGradeASME.A1:
                            accuracy = CultureManager.Resources["AccuracyType_Grade_1A-1% of span"].Replace(CultureManager.Resources["AccuracyType_FS"], "%FS");
                            break;
                        case AccuracyGradeASME.A:
                            accuracy = CultureManager.Resources["AccuracyType_Grade_A-2/1/2% of span"].Replace(CultureManager.Resources["AccuracyType_FS"], "%FS");
                            break;
                        case AccuracyGradeASME.B:
                            accuracy = CultureManager.Resources["AccuracyType_Grade_B-3/2/3% of span"].Replace(CultureManager.Resources["AccuracyType_FS"], "%FS");
                            break;
                        case AccuracyGradeASME.C:
                            accuracy = CultureManager.Resources["AccuracyType_Grade_C-4/3/4% of span"].Replace(CultureManager.Resources["AccuracyType_FS"], "%FS");
                            break;
                        case AccuracyGradeASME.D:
                            accuracy = CultureManager.Resources["AccuracyType_Grade_D-5% of span"].Replace(CultureManager.Resources["AccuracyType_FS"], "%FS");
                            break;
                    }
                }
                else if (asset.Model.AccuracyType == AccuracyType.Custom)
                {
                    accuracy = CultureManager.Resources["AccuracyType_Custom"] + "%";
                }
                // The range is rounded to seven decimals and the unit is appended without a space,
                // so min 0 and max 10.123456789 with unit psi give "(0~10.1234568)psi". The
                // interval is the number, a space, then the localized interval-type description.
                valueList = new List<string>() { asset.Model.Name, 
                string.Format("({0}~{1}){2}", Math.Round(asset.Model.PressureMin,7), Math.Round(asset.Model.PressureMax,7), asset.Model.PressureUnit.FullName),
                accuracy, 
                string.Format("{0} {1}", asset.Model.CalibrationInterval.ToString(), EnumHelper.GetEnumDescriptionWithResx(typeof(CalibrationIntervalType), asset.Model.CalibrationIntervalType.ToString())),
                asset.Model.AsFoundProfile.Name,
                asset.Model.AsLeftProfile.Name};
            }

            // Extra model rows are added only when an asset exists, each as a label and value
            // pair. Resolution uses the pressure unit unless the model is an XmitModel, in which
            // case its output unit name is used instead.
            if (asset != null)
            {
                propertyList.Add(CultureManager.Resources["AssetMgr_ModelInfo_Resolution"]);
                string unit = asset.Model.PressureUnit.FullName;
                if (asset.Model is XmitModel)
                {
                    unit = (asset.Model as XmitModel).XmitOutputUnit.Name;
                }
                valueList.Add(DataConverter.ToString(asset.Model.Resolution) + " " + unit);

                // Transmitter models get two more rows: the output signal range and the localized
                // transfer function.
                if (asset.Model is XmitModel)
                {
                    XmitModel xmitModel = asset.Model as XmitModel;
                    propertyList.Add(CultureManager.Resources["AssetMgr_ModelInfo_OutputSingal"]);
                    // The output range bounds are formatted as they are, without the seven-decimal
                    // rounding applied to the pressure range.
                    valueList.Add(string.Format("({0}~{1}){2}", xmitModel.XmitOutputLow, xmitModel.XmitOutputHigh, xmitModel.XmitOutputUnit.Name));
                    propertyList.Add(CultureManager.Resources["AssetMgr_ModelInfo_TransferFunction"]);
                    valueList.Add(EnumHelper.GetEnumDescriptionWithResx(typeof(TransferFunction), xmitModel.TransferFunction.ToString()));
                }
            }

            for (int i = 0; i < propertyList.Count; i++)
            {
                ListViewItem item = new ListViewItem(new string[] { "", propertyList[i], valueList[i] }, lvgModelInfo);
                lvAssetInfo.Items.Add(item);
            }

            // Tag holds the asset shown, or null when none, so code holding the control can read
            // it back.
            lvAssetInfo.Tag = asset;

            //Background
            for (int i = 0; i < lvAssetInfo.Items.Count; i++)
            {
                // Striping runs over Items in insertion order across both groups and does not
                // restart at the model group. Even indexes get ItemBackColor, odd ones
                // AlternativeItemBackColor.
                ListViewItem lvi = lvAssetInfo.Items [i];
                if (i % 2 == 0)
                {
                    lvi.BackColor = GlobalParam.ItemBackColor;
                }
                else
                {
                    lvi.BackColor = GlobalParam.AlternativeItemBackColor;
                }
            }
        }

        /// <summary>
        /// Overload that centres the group headers.
        /// </summary>
        public static void Show(ListView lvAssetInfo, Asset asset)
        {
            Show(lvAssetInfo, asset, HorizontalAlignment.Center);
        }
    }
}
