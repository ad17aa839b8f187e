/*
 * Builds a calibration certificate for one asset by filling an Excel template. The finished
 * workbook is then saved, opened, printed or converted to PDF. BuildCertificate checks the
 * certificate folder, the printer and Excel, asks for confirmation, and finds the template before
 * it hands off to Export. Export gathers every value into one dictionary keyed by the field names
 * the template uses, with ShowCalibrationData adding per-cycle, per-point entries whose keys come
 * from BuildReportKey. The dictionary is applied to the "Cert" sheet first, then extended with
 * cycle labels and applied to the AsFound and AsLeft sheets after their row heights are adjusted;
 * the written .xls is then handled according to the flags and system settings.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using TalneRo.Base;
using TalneRo.BizModel;
using TalneRo.DataAccess;
using TalneRo.Culture;
using TalneRo.Print;

namespace TalneRo.InsideModule.Report
{
    /// <summary>
    /// Holds only static methods and no fields, so all state passes through parameters and the one
    /// dictionary that Export builds.
    /// </summary>
    public class CertificateReport
    {
        /// <summary>
        /// print asks for the exported file to be printed and excelFormat chooses .xls output over
        /// PDF. The checks run in this order and each failed check ends the call before any file is
        /// written: folder, printer, Excel, user confirmation, template.
        /// </summary>
        public static void BuildCertificate(CertificateData cert, bool print, bool excelFormat)
        {
            string exportFile = "";
            // When the certificate folder check fails, the method returns without showing any
            // message of its own.
            if (!TalneRoFolders.CheckCertificateDir())
            {
                return;
            }

            // A printer is needed when printing or when producing PDF; only the case print ==
            // false with excelFormat == true skips this check.
            if ((print || !excelFormat) && !Utilities.IsPrinterInstalled())
            {
                MessageBox.Show(CultureManager.Resources["NoPrinters"], CultureManager.Resources["Information"], MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            if (print)
            {
                // Excel is checked only on the print path, and the user can still cancel with No
                // in the confirmation prompt that follows.
                if (!Utilities.IsExcelInstalled())
                {
                    MessageBox.Show(CultureManager.Resources["NoSetupExcel"], CultureManager.Resources["Infomation"], MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                if (MyMessageBox.ShowInfo(CultureManager.Resources["PrintCertificatePrompt"]) == DialogResult.No) return;
            }

            // The template depends on the asset type, so gauges, transmitters and switches each
            // get their own layout and field names.
            string templateFile = TalneRoFolders.GetCertificateTemplate(cert.Asset.AssetType);
            if (!File.Exists(templateFile))
            {
                MessageBox.Show(CultureManager.Resources["TemplateFileNotExist"] + "\r\n"
                    + templateFile, CultureManager.Resources["Infomation"], MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // The workbook always gets an .xls name built from the certificate number, e.g. CertNo
            // "C001" gives CertificateDir\C001.xls; the PDF name is derived from this path later.
            exportFile = string.Format("{0}\\{1}.xls", TalneRoFolders.CertificateDir, cert.CertNo);
            Export(cert, templateFile, exportFile, print, excelFormat);
        }

        /// <summary>
        /// Fills the data dictionary, loads the template, writes the workbook and then opens,
        /// prints or converts it. Dictionary.Add throws ArgumentException on a repeated key, so
        /// every key below must be added only once. Everything before the try block is outside its
        /// error handling, and such an exception reaches the caller.
        /// </summary>
        private static void Export(CertificateData cert, string templateFile, string exportFile, bool print, bool excelFormat)
        {
            Dictionary<string, NPOIValue> data = new Dictionary<string, NPOIValue>();
            data.Add("Asset_No", new NPOIValue(cert.Asset.AssetNo));
            data.Add("Asset_SN", new NPOIValue(cert.Asset.SerialNumber));
            // Enum values are shown through their resource-backed descriptions rather than their
            // raw names, so the text follows the current culture.
            data.Add("Asset_Type", new NPOIValue(EnumHelper.GetEnumDescriptionWithResx(typeof(AssetType), cert.Asset.AssetType.ToString())));
            data.Add("Asset_Name", new NPOIValue(cert.Asset.AssetName));
            data.Add("Asset_DueDate", new NPOIValue(cert.Asset.DueDate));
            data.Add("Asset_Status", new NPOIValue(EnumHelper.GetEnumDescriptionWithResx(typeof(AssetStatus), cert.Asset.AssetStatus.ToString())));
            data.Add("Asset_CreateDate", new NPOIValue(cert.Asset.CreateDate));
            data.Add("Asset_UpdateDate", new NPOIValue(cert.Asset.UpdateDate));

            Model model = cert.Asset.Model;
            data.Add("Model", new NPOIValue(model.Name));
            // Pressure limits are rounded to 7 decimal places before they go into the template.
            data.Add("Model_PressureMin", new NPOIValue(Math.Round(model.PressureMin, 7)));
            data.Add("Model_PressureMax", new NPOIValue(Math.Round(model.PressureMax, 7)));
            data.Add("PressureUnit", new NPOIValue(model.PressureUnit.FullName));
            // Stays empty when the accuracy type matches none of the three branches, or when a
            // grade has no case in the switch.
            string accuracy = string.Empty;

            if (model.AccuracyType == AccuracyType.FullSpanPercent)
            {
                // A full-span accuracy of 0.25 becomes "0.25% FS".
                accuracy = string.Format("{0}% FS", model.Accuracy);
            }
            else if (model.AccuracyType == AccuracyType.Grade)
            {
                // Each grade reads its localized label and swaps the localized full-scale word for
                // the literal "%FS", so this text always carries the same marker whatever the
                // culture.
                switch (model.AccuracyGradeASME)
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
            else if (model.AccuracyType == AccuracyType.Custom)
            {
                // Appends one entry per segment. For example, a segment from 0 to 10 with reading
                // 0.1 and range 0.05 gives "(0~10)", then the unit object's ToString text, then
                // ":0.1/0.05%;  ". Every entry, the last included, ends with the separator, and an
                // empty segment list leaves the string empty.
                for (int i = 0; i < model.SegmentAccuracys.Count; i++)
                {
                    accuracy += "(" + model.SegmentAccuracys[i].RangeMin + "~" + model.SegmentAccuracys[i].RangeMax + ")" + model.PressureUnit + ":" + model.SegmentAccuracys[i].PercentReading + "/" + model.SegmentAccuracys[i].PercentRange + "%;  ";
                }
            }

            data.Add("Model_Accuracy", new NPOIValue(accuracy));
            data.Add("Model_CalibrationInterval", new NPOIValue(model.CalibrationInterval));
            data.Add("Model_CalibrationIntervalType", new NPOIValue(EnumHelper.GetEnumDescriptionWithResx(typeof(CalibrationIntervalType), model.CalibrationIntervalType.ToString())));
            // For example, limits 0 and 10 give "(0~10)" followed by the pressure unit's full
            // name, with the same 7-place rounding as the separate limits.
            data.Add("Model_Range", new NPOIValue(string.Format("({0}~{1}){2}", Math.Round(model.PressureMin, 7), Math.Round(model.PressureMax, 7), model.PressureUnit.FullName)));
            string unit = model.PressureUnit.FullName;
            // Transmitter models report resolution in their output unit, so that unit's name
            // replaces the pressure unit.
            if (model is XmitModel)
            {
                unit = (model as XmitModel).XmitOutputUnit.Name;
            }
            data.Add("Model_Resolution", new NPOIValue(string.Format("{0}{1}", model.Resolution, unit))); 
            // The test uses the asset type, but the fields come from the model cast to XmitModel,
            // so transmitter-type models are expected to be XmitModel instances.
            if (model.AssetType == AssetType.Transmitter)
            {
                XmitModel xmitModel = model as XmitModel;
                data.Add("Model_XmitOutputLow", new NPOIValue(xmitModel.XmitOutputLow));
                data.Add("Model_XmitOutputHigh", new NPOIValue(xmitModel.XmitOutputHigh));
                data.Add("XmitUnit", new NPOIValue(xmitModel.XmitOutputUnit.Name));
                data.Add("Model_TransferFunction", new NPOIValue(EnumHelper.GetEnumDescriptionWithResx(typeof(TransferFunction), xmitModel.TransferFunction.ToString())));
            }

            // A party that is null or carries the Unknown id adds none of its keys, so those
            // template fields get no value from this dictionary. The customer and location blocks
            // below follow the same rule.
            if (cert.Asset.Manufacturer != null && cert.Asset.Manufacturer.ManufacturerID != GlobalParam.Unknown)
            {
                Manufacturer manufacturer = cert.Asset.Manufacturer;
                data.Add("Asset_Manufacturer", new NPOIValue(manufacturer.ManufacturerName));
                data.Add("Asset_Manufacturer_Address", new NPOIValue(manufacturer.Address));
                data.Add("Asset_Manufacturer_Website", new NPOIValue(manufacturer.Website));
                data.Add("Asset_Manufacturer_Telephone", new NPOIValue(manufacturer.Telephone));
                data.Add("Asset_Manufacturer_Fax", new NPOIValue(manufacturer.Fax));
                data.Add("Asset_Manufacturer_ContactPerson", new NPOIValue(manufacturer.ContactPerson));
                data.Add("Asset_Manufacturer_Remark", new NPOIValue(manufacturer.Remark));
            }

            if (cert.Asset.Customer != null && cert.Asset.Customer.CustomerID != GlobalParam.Unknown)
            {
                Customer customer = cert.Asset.Customer;
                data.Add("Asset_Customer", new NPOIValue(customer.Name));
                data.Add("Asset_Customer_Address", new NPOIValue(customer.Address));
                data.Add("Asset_Customer_Email", new NPOIValue(customer.Email));
                data.Add("Asset_Customer_Teplephone", new NPOIValue(customer.Telephone));
                data.Add("Asset_Customer_Fax", new NPOIValue(customer.Fax));
                data.Add("Asset_Customer_ContactPerson", new NPOIValue(customer.ContactPerson));
                data.Add("Asset_Customer_Remark", new NPOIValue(customer.Remark));
            }

            if (cert.Asset.Location != null && cert.Asset.Location.ID != GlobalParam.Unknown)
            {
                Location location = cert.Asset.Location;
                data.Add("Asset_Location", new NPOIValue(location.Name));
                data.Add("Asset_Location_Address", new NPOIValue(location.Address));
                data.Add("Asset_Location_Email", new NPOIValue(location.Email));
                data.Add("Asset_Location_Telephone", new NPOIValue(location.Telephone));
                data.Add("Asset_Location_Fax", new NPOIValue(location.Fax));
                data.Add("Asset_Location_ContactPerson", new NPOIValue(location.ContactPerson));
                data.Add("Asset_Location_Remark", new NPOIValue(location.Remark));
            }

            data.Add("CalibrationDate", new NPOIValue(cert.CalibrationDate));
            // The print date is the moment the export runs, not a stored value.
            data.Add("PrintDate", new NPOIValue(DateTime.Now));
            // NaN marks a reading that was never supplied; NaN and infinity are both rendered as
            // "---" further down.
            float afTemperature = float.NaN;
            float alTemperature = float.NaN;
            float afHumidity = float.NaN;
            float alHumidity = float.NaN;
            float afAtmospheric = float.NaN;
            float alAtmospheric = float.NaN;
            // The two units are shared by as-found and as-left. The as-found strings are formatted
            // before the as-left block overwrites these variables, and this order keeps each set
            // with its own units.
            string temperatureUnit = "";
            string atmosphricUnit = "";

            if (cert.References != null)
            {
                // References are numbered from 1, so the first reference fills Reference1SN,
                // Reference1No and so on, in the collection's enumeration order.
                int referenceCounter = 1;
                foreach (Reference reference in cert.References)
                {
                    data.Add(string.Format("Reference{0}SN", referenceCounter), new NPOIValue(reference.SerialNumber));
                    data.Add(string.Format("Reference{0}No", referenceCounter), new NPOIValue(reference.ReferenceNo));
                    data.Add(string.Format("Reference{0}Model", referenceCounter), new NPOIValue(reference.Model));
                    data.Add(string.Format("Reference{0}Cert", referenceCounter), new NPOIValue(reference.CertificateSN));
                    data.Add(string.Format("Reference{0}Accuracy", referenceCounter), new NPOIValue(reference.Accuracy));
                    data.Add(string.Format("Reference{0}Resolution", referenceCounter), new NPOIValue(reference.Resolution));
                    data.Add(string.Format("Reference{0}Uncertainty", referenceCounter), new NPOIValue(reference.Uncertainty));
                    data.Add(string.Format("Reference{0}ExtendUncertainty", referenceCounter), new NPOIValue(reference.ExtendUncertainty));
                    data.Add(string.Format("Reference{0}CalibrationDate", referenceCounter), new NPOIValue(reference.CalibrationDate));
                    data.Add(string.Format("Reference{0}Due", referenceCounter), new NPOIValue(reference.DueDate));
                    data.Add(string.Format("Reference{0}Status", referenceCounter), new NPOIValue(EnumHelper.GetEnumDescriptionWithResx(typeof(AssetStatus), reference.AssetStatus.ToString())));
                    // A reference with no manufacturer adds no Mfr keys at all. One with the
                    // Unknown id shows "---" as its name but still adds address and contact
                    // fields.
                    if (reference.Manufacturer != null)
                    {
                        Manufacturer manufacturer = reference.Manufacturer;
                        string mfr = "---";
                        if (manufacturer.ManufacturerID != GlobalParam.Unknown)
                        {
                            mfr = manufacturer.ManufacturerName;
                        }
                        data.Add(string.Format("Reference{0}Mfr", referenceCounter), new NPOIValue(mfr));
                        data.Add(string.Format("Reference{0}Mfr_Address", referenceCounter), new NPOIValue(manufacturer.Address));
                        data.Add(string.Format("Reference{0}Mfr_Website", referenceCounter), new NPOIValue(manufacturer.Website));
                        data.Add(string.Format("Reference{0}Mfr_Telephone", referenceCounter), new NPOIValue(manufacturer.Telephone));
                        data.Add(string.Format("Reference{0}Mfr_Fax", referenceCounter), new NPOIValue(manufacturer.Fax));
                        data.Add(string.Format("Reference{0}Mfr_ContactPerson", referenceCounter), new NPOIValue(manufacturer.ContactPerson));
                        data.Add(string.Format("Reference{0}Mfr_Remark", referenceCounter), new NPOIValue(manufacturer.Remark));
                    }

                    referenceCounter++;
                }
            }

            if (cert.AsFoundData != null)
            {
                // The pass or fail flag becomes localized text through GetCalibrationResult.
                data.Add("AsFound_Result", new NPOIValue(GetCalibrationResult(cert.AsFoundData.IsPass())));
                afTemperature = cert.AsFoundData.Temperature;
                afHumidity = cert.AsFoundData.Humidity;
                temperatureUnit = cert.AsFoundData.TemperatureUnit;
                afAtmospheric = cert.AsFoundData.AtmosphericPressure;
                atmosphricUnit = cert.AsFoundData.AtmosphericPressureUnit;
                data.Add("AsFound_ExecuteDate", new NPOIValue(cert.AsFoundData.ExecuteDate));
                data.Add("AsFound_LastUpdateUser", new NPOIValue(cert.AsFoundData.Operator));
                // The count and the localized word are joined first, and the joined text is what
                // string.Format receives as its format string; a count of 3 gives "3 " followed by
                // that word.
                data.Add("AsFound_ExerciseTimes", new NPOIValue(string.Format(cert.AsFoundData.myExerciseCount + " " + CultureManager.Resources["Times"])));
                // Adds the AF-prefixed per-cycle and per-point keys for the as-found data.
                ShowCalibrationData(data, cert.AsFoundData, false);
            }

            if (float.IsNaN(afTemperature) || float.IsInfinity(afTemperature))
            {
                data.Add("AFTemperature", new NPOIValue("---"));
            }
            else
            {
                // float.ToString uses the current culture. A reading of 23.5 with unit "°C"
                // becomes "23.5°C", with no space, unlike the atmospheric line.
                data.Add("AFTemperature", new NPOIValue(string.Format("{0}{1}", afTemperature.ToString(), temperatureUnit)));
            }

            if (float.IsNaN(afHumidity) || float.IsInfinity(afHumidity))
            {
                data.Add("AFHumidity", new NPOIValue("---"));
            }
            else
            {
                // Humidity always carries a literal percent sign, e.g. 45 becomes "45%".
                data.Add("AFHumidity", new NPOIValue(string.Format("{0}%", afHumidity.ToString())));
            }

            if (float.IsNaN(afAtmospheric) || float.IsInfinity(afAtmospheric))
            {
                data.Add("AFAtmospheric", new NPOIValue("---"));
            }
            else
            {
                // Atmospheric pressure puts a space before its unit, e.g. 101.3 with unit "kPa"
                // gives "101.3 kPa".
                data.Add("AFAtmospheric", new NPOIValue(string.Format("{0} {1}", afAtmospheric.ToString(), atmosphricUnit)));
            }

            if (cert.AsLeftData != null)
            {
                data.Add("AsLeft_Result", new NPOIValue(GetCalibrationResult(cert.AsLeftData.IsPass())));
                alTemperature = cert.AsLeftData.Temperature;
                alHumidity = cert.AsLeftData.Humidity;
                alAtmospheric = cert.AsLeftData.AtmosphericPressure;
                temperatureUnit = cert.AsLeftData.TemperatureUnit;
                atmosphricUnit = cert.AsLeftData.AtmosphericPressureUnit;
                data.Add("AsLeft_ExecuteDate", new NPOIValue(cert.AsLeftData.ExecuteDate));
                data.Add("AsLeft_LastUpdateUser", new NPOIValue(cert.AsLeftData.Operator));
                data.Add("AsLeft_ExerciseTimes", new NPOIValue(string.Format(cert.AsLeftData.myExerciseCount + " " + CultureManager.Resources["Times"])));
                // The total adds both counts, and missing as-found data counts as 0, e.g. 2 plus 3
                // gives "5 " plus the localized word. The total key is added only when as-left
                // data exists.
                int exerciseCouneTotal = (cert.AsFoundData != null ? cert.AsFoundData.myExerciseCount : 0) + cert.AsLeftData.myExerciseCount;
                data.Add("AsTotal_ExerciseTimes", new NPOIValue(string.Format(exerciseCouneTotal + " " + CultureManager.Resources["Times"])));
                // Adds the AL-prefixed keys, the same way the as-found call does.
                ShowCalibrationData(data, cert.AsLeftData, true);
            }

            if (float.IsNaN(alTemperature) || float.IsInfinity(alTemperature))
            {
                data.Add("ALTemperature", new NPOIValue("---"));
            }
            else
            {
                data.Add("ALTemperature", new NPOIValue(string.Format("{0}{1}", alTemperature.ToString(), temperatureUnit)));
            }

            if (float.IsNaN(alHumidity) || float.IsInfinity(alHumidity))
            {
                data.Add("ALHumidity", new NPOIValue("---"));
            }
            else
            {
                data.Add("ALHumidity", new NPOIValue(string.Format("{0}%", alHumidity.ToString())));
            }

            if (float.IsNaN(alAtmospheric) || float.IsInfinity(alAtmospheric))
            {
                data.Add("ALAtmospheric", new NPOIValue("---"));
            }
            else
            {
                data.Add("ALAtmospheric", new NPOIValue(string.Format("{0} {1}", alAtmospheric.ToString(), atmosphricUnit)));
            }

            data.Add("Cert_No", new NPOIValue(cert.CertNo));
            data.Add("Cert_BuildDate", new NPOIValue(cert.CreateDate));
            data.Add("Cert_ExpireDate", new NPOIValue(cert.ExpireDate));
            data.Add("Cert_CreateUser", new NPOIValue(cert.Operator));

            //根据count设置row height
            int afCount = 0;
            int alCount = 0;

            if (cert.AsFoundData != null)
            {
                // For switches the cycle count is replaced by the number of test data groups,
                // which assumes switch data is a NewPressureSwitchCalibrationData.
                afCount = cert.AsFoundData.GetCycles();
                if (cert.Asset.AssetType == AssetType.Switch)
                {
                    afCount = (cert.AsFoundData as NewPressureSwitchCalibrationData).TestData.Count;
                }
            }
            if (cert.AsLeftData != null)
            {
                alCount = cert.AsLeftData.GetCycles();
                if (cert.Asset.AssetType == AssetType.Switch)
                {
                    alCount = (cert.AsLeftData as NewPressureSwitchCalibrationData).TestData.Count;
                }
            }

            // These parallel arrays are indexed alike: index 0 is the as-found sheet and index 1
            // is the as-left sheet. A missing data set gives count 0 and a null profile.
            string[] sheets = new string[] { "AsFound", "AsLeft" };
            string[] sheetPrefixs = new string[] { "AF", "AL" };
            int[] cycleCounts = new int[] { afCount, alCount };
            Profile[] profiles = new Profile[] { cert.AsFoundData != null ? cert.AsFoundData.CalProfile : null, cert.AsLeftData != null ? cert.AsLeftData.CalProfile : null };
            NPOIExcelReport excelreport = new NPOIExcelReport();
            excelreport.InitializeWorkbook(templateFile);
            // The Cert sheet is filled with the data collected so far, before the cycle label keys
            // below are added.
            excelreport.SetDictionaryData(data, "Cert");

            for (int i = 0; i < sheets.Length; i++)
            {
                // With more than one cycle each slot gets a label such as the localized cycle word
                // followed by "1/2" and then "2/2". With exactly one cycle the label is an empty
                // string, and with zero cycles no label is added.
                for (int cycleIndex = 1; cycleIndex <= cycleCounts[i]; cycleIndex++)
                {
                    if (cycleCounts[i] > 1)
                    {
                        if (cert.Asset.AssetType == AssetType.Switch)
                        {
                            // Switch assets use SV-suffixed label keys such as "AF1SV". The other
                            // asset types use keys such as "AF1Cycle".
                            data.Add(string.Format("{0}{1}SV", sheetPrefixs[i], cycleIndex), new NPOIValue(string.Format("{2} {0}/{1}", cycleIndex, cycleCounts[i], CultureManager.Resources["Calibration_PointInfo"])));
                        }
                        else
                            data.Add(string.Format("{0}{1}Cycle", sheetPrefixs[i], cycleIndex), new NPOIValue(string.Format("{2} {0}/{1}", cycleIndex, cycleCounts[i], CultureManager.Resources["Cycle"])));
                    }
                    else
                    {
                        if (cert.Asset.AssetType == AssetType.Switch)
                        {
                            data.Add(string.Format("{0}{1}SV", sheetPrefixs[i], cycleIndex), new NPOIValue(""));
                        }
                        else
                            data.Add(string.Format("{0}{1}Cycle", sheetPrefixs[i], cycleIndex), new NPOIValue(""));
                    }
                }
                // Only the first five switch slots are examined. A slot whose label key was never
                // added, because it lies beyond the test data count, has the range from its field
                // row to 14 rows below passed to SetRowHeight; with 2 groups, slots 3 to 5 are
                // adjusted.
                if (cert.Asset.AssetType == AssetType.Switch)
                {
                    for (int cycleIndex = 1; cycleIndex <= 5; cycleIndex++)
                    {
                        int rowIndex = excelreport.GetRowIndexByFieldName(sheets[i], string.Format("{0}{1}SV", sheetPrefixs[i], cycleIndex));
                        if (!data.ContainsKey(string.Format("{0}{1}SV", sheetPrefixs[i], cycleIndex)))
                        {
                            excelreport.SetRowHeight(sheets[i], rowIndex, rowIndex + 14);
                        }
                    }
                    // The sheet is filled only after its rows are adjusted, so the data goes into
                    // the final layout.
                    excelreport.SetDictionaryData(data, sheets[i]);

                }
                else
                {
                    // For each used cycle, the range from 3 rows past that cycle's set points to
                    // 44 rows below the label is adjusted. For example, a label row of 10 with 8
                    // points gives rows 21 to 54. A null profile is never read here, because its
                    // count is 0 and the loop does not run.
                    for (int cycleIndex = 1; cycleIndex <= cycleCounts[i]; cycleIndex++)
                    {
                        int maxPointCount = profiles[i].GetSetPoints(false)[cycleIndex - 1].Count;
                        int rowIndex = excelreport.GetRowIndexByFieldName(sheets[i], string.Format("{0}{1}Cycle", sheetPrefixs[i], cycleIndex));
                        excelreport.SetRowHeight(sheets[i], rowIndex + maxPointCount + 3, rowIndex + 44);
                    }

                    // Unused cycle slots up to the third are adjusted over the whole block, from
                    // the label row to 45 rows below, but only when the template contains that
                    // field (a row index of zero or more); one cycle means slots 2 and 3.
                    for (int cycleIndex = cycleCounts[i] + 1; cycleIndex <= 3; cycleIndex++)
                    {
                        int rowIndex = excelreport.GetRowIndexByFieldName(sheets[i], string.Format("{0}{1}Cycle", sheetPrefixs[i], cycleIndex));
                        if (rowIndex >= 0)
                        {
                            excelreport.SetRowHeight(sheets[i], rowIndex, rowIndex + 45);
                        }
                    }
                    excelreport.SetDictionaryData(data, sheets[i]);
                }
            }

            // The try covers only writing and the follow-up actions. A failure is logged and shown
            // with the exception message.
            try
            {
                excelreport.WriteToFile(exportFile);
                // When no file exists after writing, the method ends without a message.
                if (File.Exists(exportFile))
                {
                    // With Excel output and auto-open enabled, the file is either opened or
                    // printed. With Excel output and auto-open disabled, control falls to the
                    // final else, so even a print request only shows the success message.
                    if (excelFormat && SystemSetDAO.Instance.CanAutoOpenExportDocument)
                    {
                        if (!print)
                        {
                            TalneRoFile.OpenDocument(exportFile);
                        }
                        else
                        {
                            ExcelPrint excelPrint = new ExcelPrint();
                            excelPrint.Print(exportFile);
                        }
                    }
                    else if (!excelFormat)
                    {
                        // The PDF goes beside the workbook with the same base name, e.g. C001.xls
                        // gives C001.pdf, and the .xls stays on disk.
                        string pdfFile = Path.GetDirectoryName(exportFile) + "\\" + Path.GetFileNameWithoutExtension(exportFile) + ".pdf";
                        // convert xls to pdf and open it
                        if (!ExcelToPDF.XLSConvertToPDF(exportFile, pdfFile))
                        {
                            // A failed conversion returns here with no message from this method.
                            return;
                        }
                        //customer require: export successfully, auto open files
                        if (!SystemSetDAO.Instance["AutoOpenDocument"].Equals("0"))
                            TalneRoFile.OpenDocument(pdfFile);
                        else
                            MessageBox.Show(CultureManager.Resources["ExportSucceeded"], CultureManager.Resources["Infomation"], MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show(CultureManager.Resources["ExportSucceeded"], CultureManager.Resources["Infomation"], MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
            catch (Exception ex)
            {
                NLog.LogWrapper.Exception(ex);
                MessageBox.Show(CultureManager.Resources["ExportFail"] + "\r\n" + ex.Message, CultureManager.Resources["Error"], MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Maps the pass flag to the localized Passed or NoPassed certificate status text.
        /// </summary>
        private static string GetCalibrationResult(bool isPass)
        {
            return isPass ? CultureManager.Resources["CalSubTaskCertStatus_Passed"] : CultureManager.Resources["CalSubTaskCertStatus_NoPassed"];
        }

        /// <summary>
        /// Adds report keys for one calibration data set, chosen by its runtime type: gauge,
        /// transmitter or pressure switch. Any other type adds nothing. isAsLeftData picks the AL
        /// or AF key prefix, so each data set must be passed only once per prefix.
        /// </summary>
        private static void ShowCalibrationData(Dictionary<string, NPOIValue> data, NewCalibrationData calibrationData, bool isAsLeftData)
        {
            int uutDecimals = calibrationData.UUTDecimals;
            int refDecimals = calibrationData.RefDecimals;
            // These hold the overall extreme values across all cycles. They keep their sign and
            // compare by magnitude, in the same way as the per-cycle values.
            double finalMaxError = 0.0;
            double finalMaxDeadbandError = 0;
            if (calibrationData is NewGaugeCalibrationData)
            {
                NewGaugeCalibrationData gaugeData = calibrationData as NewGaugeCalibrationData;
                for (int circleIndex = 0; circleIndex < gaugeData.TestData.Count; circleIndex++)
                {
                    double maxError = 0.0;
                    for (int pointIndex = 0; pointIndex < gaugeData.TestData[circleIndex].Count; pointIndex++)
                    {
                        NewGaugeSetPointData gaugeSetPointData = gaugeData.TestData[circleIndex][pointIndex];
                        // Cycle and point numbers shown in the sheet are 1-based, while the loop
                        // indexes start at 0.
                        data.Add(BuildReportKey(isAsLeftData, circleIndex, pointIndex, "CI"), new NPOIValue(circleIndex + 1));
                        data.Add(BuildReportKey(isAsLeftData, circleIndex, pointIndex, "PI"), new NPOIValue(pointIndex + 1));
                        // Values are rounded before storage, and the digit count is passed as
                        // well; set points and UUT values use the UUT decimals and the reference
                        // reading uses the reference decimals.
                        data.Add(BuildReportKey(isAsLeftData, circleIndex, pointIndex, "SV"), new NPOIValue(DataConverter.RoundDouble(gaugeSetPointData.SetPoint, uutDecimals), uutDecimals));
                        data.Add(BuildReportKey(isAsLeftData, circleIndex, pointIndex, "Ref"), new NPOIValue(DataConverter.RoundDouble(gaugeSetPointData.RefValue, refDecimals), refDecimals));
                        data.Add(BuildReportKey(isAsLeftData, circleIndex, pointIndex, "UUT"), new NPOIValue(DataConverter.RoundDouble(gaugeSetPointData.UUTValue, uutDecimals), uutDecimals));
                        data.Add(BuildReportKey(isAsLeftData, circleIndex, pointIndex, "Tol"), new NPOIValue(DataConverter.RoundDouble(gaugeSetPointData.Tolerance, uutDecimals), refDecimals));
                        data.Add(BuildReportKey(isAsLeftData, circleIndex, pointIndex, "Dev"), new NPOIValue(DataConverter.RoundDouble(gaugeSetPointData.Deviation, uutDecimals), refDecimals));
                        // Percent errors use the system setting for error digits rather than
                        // either instrument's decimals.
                        data.Add(BuildReportKey(isAsLeftData, circleIndex, pointIndex, "Error"), new NPOIValue(DataConverter.RoundDouble(gaugeSetPointData.Error, SystemSetDAO.Instance.CalErrorPercentDigits), SystemSetDAO.Instance.CalErrorPercentDigits));
                        data.Add(BuildReportKey(isAsLeftData, circleIndex, pointIndex, "PF"), new NPOIValue(gaugeSetPointData.Passed ? CultureManager.Resources["Pass"] : CultureManager.Resources["Fail"]));
                        // Keeps the error with the largest magnitude and its sign, and a tie takes
                        // the newer value. Errors 0.3, -0.5, 0.5 give 0.3, then -0.5, then 0.5.
                        maxError = Math.Abs(maxError) > Math.Abs(gaugeSetPointData.Error) ? maxError : gaugeSetPointData.Error;

                    }
                    // The per-cycle key has no point number, e.g. "AF1MaxError", with text like
                    // the localized label followed by ": 0.5 %".
                    data.Add(BuildReportKey(isAsLeftData, circleIndex, -1, "MaxError"), new NPOIValue(string.Format("{0}: {1} %", CultureManager.Resources["MaxError"], DataConverter.Round(maxError, SystemSetDAO.Instance.CalErrorPercentDigits))));
                    finalMaxError = Math.Abs(finalMaxError) > Math.Abs(maxError) ? finalMaxError : maxError;
                }
                // Passing -1 for both indexes drops the numbers, giving the overall key
                // "AFMaxError" or "ALMaxError".
                data.Add(BuildReportKey(isAsLeftData, -1, -1, "MaxError"), new NPOIValue(string.Format("{0} %", DataConverter.Round(finalMaxError, SystemSetDAO.Instance.CalErrorPercentDigits))));
            }
            else if (calibrationData is NewTransmitterCalibrationData)
            {
                NewTransmitterCalibrationData transmitterData = calibrationData as NewTransmitterCalibrationData;
                for (int circleIndex = 0; circleIndex < transmitterData.TestData.Count; circleIndex++)
                {
                    double maxError = 0.0;
                    for (int pointIndex = 0; pointIndex < transmitterData.TestData[circleIndex].Count; pointIndex++)
                    {
                        NewTransmitterSetPointData xmitSetPointData = transmitterData.TestData[circleIndex][pointIndex];
                        data.Add(BuildReportKey(isAsLeftData, circleIndex, pointIndex, "CI"), new NPOIValue(circleIndex + 1));
                        data.Add(BuildReportKey(isAsLeftData, circleIndex, pointIndex, "PI"), new NPOIValue(pointIndex + 1));
                        data.Add(BuildReportKey(isAsLeftData, circleIndex, pointIndex, "SV"), new NPOIValue(DataConverter.RoundDouble(xmitSetPointData.SetPoint, uutDecimals), uutDecimals));
                        data.Add(BuildReportKey(isAsLeftData, circleIndex, pointIndex, "Ref"), new NPOIValue(DataConverter.RoundDouble(xmitSetPointData.RefValue, refDecimals), refDecimals));
                        // Transmitter rows add TV from TheoreticEMF and take UUT from UUTEMF.
                        // Unlike the gauge branch, tolerance and deviation use UUT decimals for
                        // both rounding and display.
                        data.Add(BuildReportKey(isAsLeftData, circleIndex, pointIndex, "TV"), new NPOIValue(DataConverter.RoundDouble(xmitSetPointData.TheoreticEMF, uutDecimals), uutDecimals));
                        data.Add(BuildReportKey(isAsLeftData, circleIndex, pointIndex, "UUT"), new NPOIValue(DataConverter.RoundDouble(xmitSetPointData.UUTEMF, uutDecimals), uutDecimals));
                        data.Add(BuildReportKey(isAsLeftData, circleIndex, pointIndex, "Tol"), new NPOIValue(DataConverter.RoundDouble(xmitSetPointData.Tolerance, uutDecimals), uutDecimals));
                        data.Add(BuildReportKey(isAsLeftData, circleIndex, pointIndex, "Dev"), new NPOIValue(DataConverter.RoundDouble(xmitSetPointData.Deviation, uutDecimals), uutDecimals));
                        data.Add(BuildReportKey(isAsLeftData, circleIndex, pointIndex, "Error"), new NPOIValue(DataConverter.RoundDouble(xmitSetPointData.Error, SystemSetDAO.Instance.CalErrorPercentDigits), SystemSetDAO.Instance.CalErrorPercentDigits));
                        data.Add(BuildReportKey(isAsLeftData, circleIndex, pointIndex, "PF"), new NPOIValue(xmitSetPointData.Passed ? CultureManager.Resources["Pass"] : CultureManager.Resources["Fail"]));
                        maxError = Math.Abs(maxError) > Math.Abs(xmitSetPointData.Error) ? maxError : xmitSetPointData.Error;

                    }
                    data.Add(BuildReportKey(isAsLeftData, circleIndex, -1, "MaxError"), new NPOIValue(string.Format("{0}: {1} %", CultureManager.Resources["MaxError"], DataConverter.Round(maxError, SystemSetDAO.Instance.CalErrorPercentDigits))));
                    finalMaxError = Math.Abs(finalMaxError) > Math.Abs(maxError) ? finalMaxError : maxError;
                }
                // The overall transmitter maximum uses the same unnumbered key as the gauge
                // branch.
                data.Add(BuildReportKey(isAsLeftData, -1, -1, "MaxError"), new NPOIValue(string.Format("{0} %", DataConverter.Round(finalMaxError, SystemSetDAO.Instance.CalErrorPercentDigits))));
            }
            else if (calibrationData is NewPressureSwitchCalibrationData)
            {
                // Switch rows have no CI or PI keys, and they track set-point error and deadband
                // error separately.
                NewPressureSwitchCalibrationData switchData = calibrationData as NewPressureSwitchCalibrationData;
                for (int circleIndex = 0; circleIndex < switchData.TestData.Count; circleIndex++)
                {
                    double maxSetPointError = 0.0;
                    double maxDeadbandError = 0.0;
                    for (int pointIndex = 0; pointIndex < switchData.TestData[circleIndex].Count; pointIndex++)
                    {
                        NewPressureSwitchSetPointData switchSetPointData = switchData.TestData[circleIndex][pointIndex];
                        data.Add(BuildReportKey(isAsLeftData, circleIndex, pointIndex, "SP"), new NPOIValue(DataConverter.RoundDouble(switchSetPointData.SetPoint, uutDecimals), uutDecimals));
                        data.Add(BuildReportKey(isAsLeftData, circleIndex, pointIndex, "TP"), new NPOIValue(EnumHelper.GetEnumDescriptionWithResx(typeof(SwitchPointType), switchSetPointData.Type)));
                        data.Add(BuildReportKey(isAsLeftData, circleIndex, pointIndex, "Toler"), new NPOIValue(DataConverter.RoundDouble(switchSetPointData.SwitchTolerance, uutDecimals), uutDecimals));

                        data.Add(BuildReportKey(isAsLeftData, circleIndex, pointIndex, "DMin"), new NPOIValue(DataConverter.RoundDouble(switchSetPointData.DeadbandMin, uutDecimals), uutDecimals));
                        data.Add(BuildReportKey(isAsLeftData, circleIndex, pointIndex, "DMax"), new NPOIValue(DataConverter.RoundDouble(switchSetPointData.DeadbandMax, uutDecimals), uutDecimals));
                        data.Add(BuildReportKey(isAsLeftData, circleIndex, pointIndex, "Set"), new NPOIValue(DataConverter.RoundDouble(switchSetPointData.SetValue, refDecimals), refDecimals));
                        data.Add(BuildReportKey(isAsLeftData, circleIndex, pointIndex, "SPError"), new NPOIValue(DataConverter.RoundDouble(switchSetPointData.SetPointError, uutDecimals), uutDecimals));
                        data.Add(BuildReportKey(isAsLeftData, circleIndex, pointIndex, "Reset"), new NPOIValue(DataConverter.RoundDouble(switchSetPointData.ResetValue, refDecimals), refDecimals));
                        // The deadband value and its error come from methods on the point data;
                        // each point compares its deadband error twice, on the key line and in the
                        // maximum below.
                        data.Add(BuildReportKey(isAsLeftData, circleIndex, pointIndex, "Deadband"), new NPOIValue(DataConverter.RoundDouble(switchSetPointData.GetDeadbandValue(), uutDecimals), uutDecimals));
                        data.Add(BuildReportKey(isAsLeftData, circleIndex, pointIndex, "DError"), new NPOIValue(DataConverter.RoundDouble(switchSetPointData.GetDeadbandError(), uutDecimals), uutDecimals));
                        data.Add(BuildReportKey(isAsLeftData, circleIndex, pointIndex, "PF"), new NPOIValue(switchSetPointData.Passed ? CultureManager.Resources["Pass"] : CultureManager.Resources["Fail"]));
                        maxSetPointError = Math.Abs(maxSetPointError) > Math.Abs(switchSetPointData.SetPointError) ? maxSetPointError : switchSetPointData.SetPointError;
                        maxDeadbandError = Math.Abs(maxDeadbandError) > Math.Abs(switchSetPointData.GetDeadbandError()) ? maxDeadbandError : switchSetPointData.GetDeadbandError();

                    }
                    // The set-point maximum is rounded to UUT decimals and the model's pressure
                    // unit name is appended. The deadband maximum on the next key is formatted
                    // without rounding.
                    data.Add(BuildReportKey(isAsLeftData, circleIndex, -1, "SPME"), new NPOIValue(
                        string.Format("{0} : {1}", CultureManager.Resources["MaxError_SetPoint"], DataConverter.Round(maxSetPointError, uutDecimals) + calibrationData.Asset.Model.PressureUnit.FullName)));
                    data.Add(BuildReportKey(isAsLeftData, circleIndex, -1, "DBME"),
                        new NPOIValue(string.Format("{0} : {1}", CultureManager.Resources["MaxError_DeadbandError"], maxDeadbandError)));
                    finalMaxError = Math.Abs(finalMaxError) > Math.Abs(maxSetPointError) ? finalMaxError : maxSetPointError;
                    finalMaxDeadbandError = Math.Abs(finalMaxDeadbandError) > Math.Abs(maxDeadbandError) ? finalMaxDeadbandError : maxDeadbandError;

                }

                // The overall keys are "AFSetPointMaxError" and "AFDeadbandMaxError", or their AL
                // forms. The set-point value is the rounded number joined with the unit name as
                // text.
                data.Add(BuildReportKey(isAsLeftData, -1, -1, "SetPointMaxError"), new NPOIValue(DataConverter.RoundDouble(finalMaxError, uutDecimals) + calibrationData.Asset.Model.PressureUnit.FullName, uutDecimals));
                data.Add(BuildReportKey(isAsLeftData, -1, -1, "DeadbandMaxError"), new NPOIValue(DataConverter.RoundDouble(finalMaxDeadbandError, uutDecimals), uutDecimals));
            }
        }

        /// <summary>
        /// Builds keys from a sheet prefix, a 1-based cycle, the name and a 1-based point; a
        /// negative index leaves that part out. For example, (false, 0, 2, "SV") gives "AF1SV3" and
        /// (true, -1, -1, "MaxError") gives "ALMaxError". Keys must not coincide with the cycle
        /// labels Export adds later, because Dictionary.Add throws on repeats.
        /// </summary>
        private static string BuildReportKey(bool isAsLeftData, int cycleIndex, int pointIndex, string name)
        {
            string sheet = isAsLeftData ? "AL" : "AF";
            string cycle = cycleIndex >= 0 ? (cycleIndex + 1).ToString() : "";
            string point = pointIndex >= 0 ? (pointIndex + 1).ToString() : "";
            return string.Format("{0}{1}{2}{3}", sheet, cycle, name, point);
        }
    }
}
