/*
 * Fills a WinForms ListView with a summary of a calibration task: the asset's general and model
 * details, followed by an as-found group and an as-left group of calibration results. Labels and
 * values are collected in two parallel lists and turned into three-column rows (empty, label,
 * value) by index. Each value branch must therefore produce exactly as many entries as there are
 * labels. A null task, a task without an asset, or missing as-found or as-left data give blank
 * values for those parts. At the end, all rows are striped with alternating background colours.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TalneRo.BizModel;
using TalneRo.Base;
using TalneRo.Culture;

namespace TalneRo.InsideModule
{
    public class CalibrationBasicListViewer
    {
        /// <summary>
        /// Clears Items and Groups first, so each call replaces the previous content. Unlike
        /// AssetListViewer, the group headers are always left-aligned and the control's Tag is not
        /// set.
        /// </summary>
        public static void Show(ListView lvBasic, NewCalibrationTask task)
        {
            lvBasic.Items.Clear();
            lvBasic.Groups.Clear();

            List<string> propertyList = null;
            List<string> valueList = null;

            //Asset Info
            ListViewGroup assetInfoGroup = new ListViewGroup(CultureManager.Resources["AssetInfomation"], HorizontalAlignment.Left);
            lvBasic.Groups.Add(assetInfoGroup);

            propertyList = new List<string>() { CultureManager.Resources["AssetMgr_GeneralInfo_AssetType"],
                CultureManager.Resources["AssetMgr_GeneralInfo_AssetNo"],
                CultureManager.Resources["AssetMgr_GeneralInfo_AssetName"], 
                CultureManager.Resources["AssetMgr_GeneralInfo_DueDate"],
                CultureManager.Resources["AssetMgr_GeneralInfo_AssetStatus"]};

            // The asset is read from the task only when the task is non-null. From here on, a null
            // asset covers both a missing task and a task without an asset.
            Asset asset = null;
            if (task != null)
            {
                asset = task.Asset;
            }
            if (asset == null)
            {
                // Five blanks match the five base labels above.
                valueList = new List<string>() { "", "", "", "", "" };
            }
            else
            {
                // Enum values are localized through their names, and the due date uses the
                // date-only format.
                valueList = new List<string>() { EnumHelper.GetEnumDescriptionWithResx(typeof(AssetType), asset.AssetType.ToString()),
                asset.AssetNo, asset.AssetName, asset.DueDate.ToString(GlobalParam.DateFormat),
                EnumHelper.GetEnumDescriptionWithResx(typeof(AssetStatus), asset.AssetStatus.ToString()) };
            }

            //Manufacture
            propertyList.Add(CultureManager.Resources["AssetMgr_GeneralInfo_Manufacturer"]);
            // Blank for a missing manufacturer or one whose ID equals GlobalParam.Unknown; one
            // value is added either way. Customer and location below follow the same rule.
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
            if (asset == null || asset.Customer == null || asset.Customer.CustomerID.Equals(GlobalParam.Unknown))
            {
                valueList.Add("");
            }
            else if (asset.Customer != null)
            {
                valueList.Add(asset.Customer.Name);
            }

            //Location
            propertyList.Add(CultureManager.Resources["AssetMgr_GeneralInfo_Location"]);
            if (asset == null || asset.Location == null || asset.Location.ID.Equals(GlobalParam.Unknown))
            {
                valueList.Add("");
            }
            else if (asset.Location != null)
            {
                valueList.Add(asset.Location.Name);
            }

            // Eight asset rows: five base fields plus manufacturer, customer and location. Unlike
            // AssetListViewer, there are no create, update or operator rows here.
            for (int i = 0; i < propertyList.Count; i++)
            {
                ListViewItem item = new ListViewItem(new string[] { "", propertyList[i], valueList[i] }, assetInfoGroup);
                lvBasic.Items.Add(item);
            }


            //Model Info
            propertyList = new List<string>() { CultureManager.Resources["AssetMgr_ModelInfo_Name"], 
                CultureManager.Resources["AssetMgr_ModelInfo_Range"],
            CultureManager.Resources["AssetMgr_ModelInfo_Accuracy"], 
            CultureManager.Resources["AssetMgr_ModelInfo_CalibrationInterval"]};

            valueList = null;
            if (asset == null)
            {
                // Four blanks for name, range, accuracy and interval. The resolution and
                // transmitter rows are skipped when there is no asset, which keeps both lists at
                // four.
                valueList = new List<string>() { "", "", "", "" };
            }
            else
            {
                // FullSpanPercent gives the converted number plus "%FS". Grade uses the localized
                // grade label with its localized full-scale word replaced by "%FS". Custom appends
                // "%" to the localized custom label. Any other type, or an unlisted grade, leaves
                // the text empty.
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
                // Range bounds are rounded to seven decimals with the unit appended directly, so 0
                // and 10.123456789 psi give "(0~10.1234568)psi". Unlike the asset viewer, this
                // list has no profile entries.
                valueList = new List<string>() { asset.Model.Name, 
                string.Format("({0}~{1}){2}", Math.Round(asset.Model.PressureMin,7), Math.Round(asset.Model.PressureMax,7), asset.Model.PressureUnit.FullName),
                accuracy, 
                string.Format("{0} {1}", asset.Model.CalibrationInterval.ToString(), EnumHelper.GetEnumDescriptionWithResx(typeof(CalibrationIntervalType), asset.Model.CalibrationIntervalType.ToString())) };
            }

            // Resolution is shown in the XmitModel output unit when the model is a transmitter,
            // otherwise in the pressure unit. Transmitters also add output signal and transfer
            // function rows, each label paired with its value.
            if (asset != null)
            {
                propertyList.Add(CultureManager.Resources["AssetMgr_ModelInfo_Resolution"]);
                string unit = asset.Model.PressureUnit.FullName;
                if (asset.Model is XmitModel)
                {
                    unit = (asset.Model as XmitModel).XmitOutputUnit.Name;
                }
                valueList.Add(DataConverter.ToString(asset.Model.Resolution) + " " + unit);

                if (asset.Model is XmitModel)
                {
                    XmitModel xmitModel = asset.Model as XmitModel;
                    propertyList.Add(CultureManager.Resources["AssetMgr_ModelInfo_OutputSingal"]);
                    valueList.Add(string.Format("({0}~{1}){2}", xmitModel.XmitOutputLow, xmitModel.XmitOutputHigh, xmitModel.XmitOutputUnit.Name));
                    propertyList.Add(CultureManager.Resources["AssetMgr_ModelInfo_TransferFunction"]);
                    valueList.Add(EnumHelper.GetEnumDescriptionWithResx(typeof(TransferFunction), xmitModel.TransferFunction.ToString()));
                }
            }

            for (int i = 0; i < propertyList.Count; i++)
            {
                // Model rows go into assetInfoGroup, the same group as the asset rows, so they
                // appear under the asset header with no separate model heading.
                ListViewItem item = new ListViewItem(new string[] { "", propertyList[i], valueList[i] }, assetInfoGroup);
                lvBasic.Items.Add(item);
            }

            //Calibrate
            ListViewGroup calGroup = new ListViewGroup(CultureManager.Resources["Calibration_AsFoundInfomation"], HorizontalAlignment.Left);
            lvBasic.Groups.Add(calGroup);

            // These five labels serve both the as-found group and the as-left group. The as-left
            // block reuses this list unchanged, so both value lists must keep this order.
            propertyList = new List<string>() {CultureManager.Resources["Calibration_Status"],
               CultureManager.Resources["Calibration_Profile"],
               CultureManager.Resources["Calibration_ExecuteDate"],
               CultureManager.Resources["AssetMgr_GeneralInfo_Operator"],
               CultureManager.Resources["MyExerciseTimes"]};

            // Blanks when either the task or its as-found data is missing.
            if (task == null || task.AsFoundData == null)
            {
                valueList = new List<string>() { "", "", "", "", "" };
            }
            else
            {
                // Status is chosen from IsPass(): true maps to Passed and false to NoPassed, and
                // the enum name is then localized. A null profile shows blank. The exercise count
                // is followed by a space and the localized times word, so 3 gives "3 " plus that
                // word.
                valueList = new List<string>() { EnumHelper.GetEnumDescriptionWithResx(typeof(CalibrationTaskStatus), task.AsFoundData.IsPass()?CalibrationTaskStatus.Passed.ToString():CalibrationTaskStatus.NoPassed.ToString()),
            task.AsFoundData.CalProfile != null?task.AsFoundData.CalProfile.Name:"",
            task.AsFoundData.ExecuteDate.ToString(GlobalParam.DateTimeFormat),
            task.AsFoundData.Operator,
            task.AsFoundData.myExerciseCount.ToString()+" "+ CultureManager.Resources["Times"]};
            }

            for (int i = 0; i < propertyList.Count; i++)
            {
                ListViewItem item = new ListViewItem(new string[] { "", propertyList[i], valueList[i] }, calGroup);
                lvBasic.Items.Add(item);
            }



            ListViewGroup calGroup2 = new ListViewGroup(CultureManager.Resources["Calibration_AsLeftInfomation"], HorizontalAlignment.Left);
            lvBasic.Groups.Add(calGroup2);

            // Same five fields as the as-found group, read from AsLeftData. The labels still come
            // from the as-found propertyList.
            if (task == null || task.AsLeftData == null)
            {
                valueList = new List<string>() { "", "", "", "", "" };
            }
            else
            {
                valueList = new List<string>() { EnumHelper.GetEnumDescriptionWithResx(typeof(CalibrationTaskStatus), task.AsLeftData.IsPass()?CalibrationTaskStatus.Passed.ToString():CalibrationTaskStatus.NoPassed.ToString()),
                task.AsLeftData.CalProfile != null?task.AsLeftData.CalProfile.Name:"",
                task.AsLeftData.ExecuteDate.ToString(GlobalParam.DateTimeFormat),
                task.AsLeftData.Operator,
                task.AsLeftData.myExerciseCount.ToString()+" "+ CultureManager.Resources["Times"]};
            }

            for (int i = 0; i < propertyList.Count; i++)
            {
                // These rows use calGroup2, so they appear under the as-left header.
                ListViewItem item = new ListViewItem(new string[] { "", propertyList[i], valueList[i] }, calGroup2);
                lvBasic.Items.Add(item);
            }

            //Background
            for (int i = 0; i < lvBasic.Items.Count; i++)
            {
                // Striping follows insertion order across all three groups and does not restart
                // per group. Even indexes get ItemBackColor, odd ones AlternativeItemBackColor.
                ListViewItem lvi = lvBasic.Items[i];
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
    }
}
