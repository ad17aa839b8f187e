/*
 * These tests drive the calibration forms as a user would, using reflection to reach their private
 * controls and handlers: they fill text boxes or grid cells, invoke NextPoint or button handlers
 * and advance the wizard. They then check the task's set-point data and the AsFoundStatus saved in
 * T_CalibrationData. The static constructor prepares the database copy and pressure units once,
 * before any test runs. NewTask builds every asset. Switch runs go through a simulated link whose
 * shared line value is the applied pressure. CloseMessageBoxes dismisses modal prompts so that
 * nothing blocks. Certificate tests check the numbering, the due-date update and the content of
 * the exported .xls file.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using TalneRo.Base;
using TalneRo.BizModel;
using TalneRo.DataAccess;
using TalneRo.InsideModule;
using TalneRo.InsideModule.CalibrationV2;
using TalneRo.InsideModule.Report;
using TalneRo.Machine.Base;
using Comm.Tests;
using WizardBase;
using Xunit;

namespace Calibration.Tests
{
    /// <summary>
    /// Calibration jobs through the V2 forms on a copy of the built databases: points entered by hand,
    /// pass/fail, the saved T_CalibrationData row, certificate numbers and the filled .xls certificate.
    /// </summary>
    public class CalibrationTests
    {
        /// <summary>
        /// A static constructor runs once, before the first test uses the class, so every test sees
        /// the same prepared database and unit table.
        /// </summary>
        static CalibrationTests()
        {
            // The copy is laid out before SystemSetDAO.Instance opens the connection (C# evaluates the left side first).
            string root = DataAccess.Tests.TestDatabase.Use();
            // The export location is pointed at the root of the test copy, so settings-driven
            // output stays beside the copied databases.
            SystemSetDAO.Instance["DefaultExportLocation"] = root;
            // As the program's start does: the unit table the reference's decimals are worked out with.
            PressureCalculator.InitializeUnit(UnitDAO.Instance.GetPressureUnits());
        }

        /// <summary>
        /// Reads a private instance field by name. An unknown name makes GetField return null, so
        /// the call throws NullReferenceException, and a wrong T throws InvalidCastException.
        /// </summary>
        private static T Get<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        private static object Call(object o, string name, params object[] args)
        {
            // Finds a non-public instance or static method by name; Invoke ignores the target for
            // statics. An overloaded name throws AmbiguousMatchException. Event handlers are
            // called with a null sender and EventArgs.Empty.
            return o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static).Invoke(o, args);
        }

        /// <summary>A 0-10 kPa asset (1 %FS) whose profile has the points 0, 5, 10 (switch: the given points, or 5 kPa high).</summary>
        private static NewCalibrationTask NewTask(AssetType type, params SwitchCalibrationPoints[] switchPoints)
        {
            // Only transmitters get an XmitModel, with a linear 4–20 mA output. Gauges and
            // switches use the plain Model.
            Model model = type == AssetType.Transmitter
                ? new XmitModel { XmitOutputLow = 4, XmitOutputHigh = 20, TransferFunction = TransferFunction.Linear,
                                  XmitOutputUnit = new XmitOutputUnit { Name = "mA" } }
                : new Model();
            model.AssetType = type;
            model.Name = "M-" + type;
            model.PressureMin = 0;
            model.PressureMax = 10;
            model.PressureUnit = new PressureUnit { ID = 3, FullName = "kPa", SimpliedName = "kPa" };
            model.Resolution = 0.1;
            // Full-span percent with accuracy 1 on a 0–10 kPa span gives a tolerance of ±0.1 kPa.
            // The tests rely on this: a 5.3 reading at 5 kPa is 0.3 off and fails.
            model.AccuracyType = AccuracyType.FullSpanPercent;
            model.Accuracy = 1;
            model.CalibrationInterval = 1;
            model.CalibrationIntervalType = CalibrationIntervalType.Years;
            // Three up points in one cycle over 0–10 give the set points 0, 5 and 10. The switch
            // list defaults to a single 5 kPa High point when none are passed.
            model.AsFoundProfile = new Profile { Name = "P", AssetType = type, PressureMin = 0, PressureMax = 10, UpPoints = 3, UpCycles = 1,
                SwitchCalibrationPoints = switchPoints.Length > 0 ? new List<SwitchCalibrationPoints>(switchPoints)
                    : new List<SwitchCalibrationPoints> { new SwitchCalibrationPoints(5, 0, 1, SwitchPointType.High.ToString()) } };
            Asset asset = new Asset { AssetID = TalneRoGuid.NewGuid(), AssetType = type, AssetNo = type + "-1", AssetName = "UUT", SerialNumber = "SN1", AssetStatus = AssetStatus.InService, Model = model };
            NewCalibrationTask task = new NewCalibrationTask(asset) { TaskID = TalneRoGuid.NewGuid(), CalDate = DateTime.Now };
            // The wizard's own step: data from the model's profile.
            task.AsFoundData = (NewCalibrationData)typeof(frmCalibrationWizard).GetMethod("CreateCalibrationData", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { asset, false });
            // An empty reference list and a fixed temperature leave nothing for the forms to fill
            // in before saving.
            task.AsFoundData.CalReferences = new List<Reference>();
            task.AsFoundData.Temperature = 23;
            return task;
        }

        /// <summary>
        /// Reads the status saved for one task. If no row exists, ExecuteScalar returns null and
        /// Convert.ToInt64 turns it into 0 instead of throwing.
        /// </summary>
        private static long SavedStatus(string taskID)
        {
            using (SQLiteCommand cmd = new SQLiteCommand("SELECT AsFoundStatus FROM T_CalibrationData WHERE TaskID=@id", TalneRoSQLiteDatabase.Instance.Connection))
            {
                cmd.Parameters.AddWithValue("@id", taskID);
                return Convert.ToInt64(cmd.ExecuteScalar());
            }
        }

        [Fact]
        public void GaugeByHandSavesPointsAndFailsOutOfTolerance()
        {
            NewCalibrationTask task = NewTask(AssetType.Gauge);
            using (frmGaugeCalibration form = new frmGaugeCalibration(task, null, null, PressureRange.Empty))
            {
                form.Show();
                // Only the middle reading is out of tolerance: 5.3 − 5 = 0.3 kPa > 0.1.
                double[] gauge = { 0, 5.3, 10 };
                for (int i = 0; i < 3; i++)
                {
                    Get<TextBox>(form, "txtReference").Text = (i * 5).ToString();
                    Get<TextBox>(form, "txtGauge").Text = gauge[i].ToString();
                    // Each NextPoint takes the current reference/gauge pair for the point at
                    // calibrationPointIndex and moves on.
                    Call(form, "NextPoint");
                }
                // Next on the last page finishes the run; the form is expected to set
                // DialogResult.OK and save the row.
                Get<WizardControl>(form, "wizardControl1").Next();
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }
            // TestData is indexed by cycle and then by point; cycle 0 is the only cycle here.
            List<NewGaugeSetPointData> points = ((NewGaugeCalibrationData)task.AsFoundData).TestData[0];
            Assert.Equal(new[] { 0d, 5d, 10d }, points.ConvertAll(p => p.SetPoint));
            Assert.Equal(5.3, points[1].UUTValue, 6);
            Assert.True(points[0].Passed && points[2].Passed);
            Assert.False(points[1].Passed);
            // One failed point is enough to save the whole run as Failed.
            Assert.Equal((long)TaskExecStatus.Failed, SavedStatus(task.TaskID));
        }

        [Fact]
        public void GaugeBatchByHandSavesEachGaugesResult()
        {
            // Both gauges share one form and one reference entry per point, but each is judged and
            // saved separately.
            List<NewCalibrationTask> tasks = new List<NewCalibrationTask> { NewTask(AssetType.Gauge), NewTask(AssetType.Gauge) };
            using (frmGaugeBatchCalibration form = new frmGaugeBatchCalibration(tasks, null, null, PressureRange.Empty))
            {
                form.Show();
                for (int i = 0; i < 3; i++)
                {
                    Get<TextBox>(form, "txtReference").Text = (i * 5).ToString();
                    ((TextBox)Call(form, "GetGaugeValueControl", 0)).Text = (i * 5).ToString();
                    ((TextBox)Call(form, "GetGaugeValueControl", 1)).Text = (i == 2 ? 10.3 : i * 5).ToString();
                    Call(form, "NextPoint");
                }
                Get<WizardControl>(form, "wizardControl1").Next();
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }
            Assert.Equal(10.3, ((NewGaugeCalibrationData)tasks[1].AsFoundData).TestData[0][2].UUTValue, 6);
            Assert.Equal((long)TaskExecStatus.Passed, SavedStatus(tasks[0].TaskID));
            Assert.Equal((long)TaskExecStatus.Failed, SavedStatus(tasks[1].TaskID));
        }

        [Fact]
        public void GaugeRefusesAnEmptyGaugeValue()
        {
            NewCalibrationTask task = NewTask(AssetType.Gauge);
            using (frmGaugeCalibration form = new frmGaugeCalibration(task, null, null, PressureRange.Empty))
            {
                form.Show();
                Get<TextBox>(form, "txtReference").Text = "0";
                Get<TextBox>(form, "txtGauge").Text = "";
                Call(form, "NextPoint");
                // The index still at 0 shows that the empty gauge text was refused and the form
                // did not advance.
                Assert.Equal(0, Get<int>(form, "calibrationPointIndex"));
                Assert.False(((NewGaugeCalibrationData)task.AsFoundData).TestData[0][0].IsValidData);
            }
        }

        [Fact]
        public void TransmitterByHandComputesExpectedOutputAndSaves()
        {
            NewCalibrationTask task = NewTask(AssetType.Transmitter);
            using (frmTransmitterCalibration form = new frmTransmitterCalibration(task, null, null, PressureRange.Empty))
            {
                form.Show();
                // At 5 kPa on a linear 0–10 kPa to 4–20 mA scale, the expected output is 4 + 16 ×
                // 5/10 = 12 mA. The entered 12.05 is expected to fall within tolerance.
                double[] output = { 4, 12.05, 20 };
                for (int i = 0; i < 3; i++)
                {
                    Get<TextBox>(form, "txtReferencePressure").Text = (i * 5).ToString();
                    Get<TextBox>(form, "txtTransmitterValue").Text = output[i].ToString();
                    Call(form, "NextPoint");
                }
                Get<WizardControl>(form, "wizardControl1").Next();
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }
            NewTransmitterSetPointData mid = ((NewTransmitterCalibrationData)task.AsFoundData).TestData[0][1];
            // TheoreticEMF holds that worked expected value, 12 mA.
            Assert.Equal(12, mid.TheoreticEMF, 6);
            Assert.True(task.AsFoundData.IsPass());
            Assert.Equal((long)TaskExecStatus.Passed, SavedStatus(task.TaskID));
        }

        [Fact]
        public void SwitchByHandSavesSetAndResetValues()
        {
            NewCalibrationTask task = NewTask(AssetType.Switch);
            using (frmManualInputSwitchData form = new frmManualInputSwitchData(task))
            {
                form.Show();
                DataGridView grid = Get<DataGridView>(form, "dgvData");
                // Columns 3 and 4 of row 0 take the set and reset text for the single 5 kPa point.
                grid.Rows[0].Cells[3].Value = "5.0";
                grid.Rows[0].Cells[4].Value = "4.5";
                Call(form, "btnOK_Click", null, EventArgs.Empty);
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }
            NewPressureSwitchSetPointData point = ((NewPressureSwitchCalibrationData)task.AsFoundData).TestData[0][0];
            Assert.Equal(5.0, point.SetValue, 6);
            Assert.Equal(4.5, point.ResetValue, 6);
            // The expected status follows IsPass, so the test checks consistency rather than a
            // fixed verdict.
            Assert.Equal(task.AsFoundData.IsPass() ? (long)TaskExecStatus.Passed : (long)TaskExecStatus.Failed, SavedStatus(task.TaskID));
            Assert.True(point.IsValidData);
        }

        /// <summary>Pumps the form's messages until the condition holds (the reference thread reports through Invoke).</summary>
        private static void WaitFor(Func<bool> condition)
        {
            // A 10-second deadline. DoEvents runs the Invoke callbacks queued by the reference
            // thread, and the final assert fails the test if the deadline passes first.
            DateTime end = DateTime.Now.AddSeconds(10);
            while (!condition() && DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            Assert.True(condition());
        }

        /// <summary>
        /// Runs frmSwitchCalibration on the 273 stand-in (its contact closes at 450 kPa). The action's pressure(kPa, state)
        /// sets the pressure and waits until the form has taken its first reading and shows that contact state.
        /// </summary>
        private static void SwitchThroughReference(NewCalibrationTask task, Action<frmSwitchCalibration, Action<double, string>> run)
        {
            // The link outlives the form and the reference, which are both created and used inside
            // it.
            using (SimLink link = new SimLink("273"))
            {
                DigitalPressureCalibrator reference = new DigitalPressureCalibrator();
                // The reference talks over the link's path at address 255, and Open must succeed
                // before the form can read from it.
                reference.SetMachinePort(link.Path_);
                reference.SetMachineAddress(255);
                Assert.True(reference.Open());
                // The form runs inside CloseMessageBoxes, so any modal prompt it raises is closed
                // instead of blocking the test.
                CloseMessageBoxes(() =>
                {
                    using (frmSwitchCalibration form = new frmSwitchCalibration(task, new Reference { SerialNumber = "R1" }, reference, reference.ReadRange()))
                    {
                        form.Show();
                        TextBox contact = Get<TextBox>(form, "txtSwitch");
                        run(form, (kPa, state) =>
                        {
                            // The simulator's thread reads Line too, so the write is locked;
                            // element 0 is the pressure in kPa.
                            lock (DeviceSim.Instrument.Line) DeviceSim.Instrument.Line[0] = kPa;
                            WaitFor(() => !Get<bool>(form, "statusRecord") && contact.Text == state);
                        });
                    }
                });
            }
        }

        [Fact]
        public void SwitchThroughReferenceSetsHighOnRisingAndLowOnFallingPressure()
        {
            // Each point starts from vent, the pressure is raised past the contact and lowered.
            NewCalibrationTask task = NewTask(AssetType.Switch, new SwitchCalibrationPoints(5, 0, 1, SwitchPointType.High.ToString()),
                new SwitchCalibrationPoints(5, 0, 1, SwitchPointType.Low.ToString()));
            SwitchThroughReference(task, (form, pressure) =>
            {
                // Each point goes vent → 470 kPa (past the 450 kPa contact) → 440 kPa. Only the
                // second point needs btnNextPoint_Click to move on.
                for (int point = 0; point < 2; point++)
                {
                    if (point == 1) Call(form, "btnNextPoint_Click", null, EventArgs.Empty);
                    pressure(0, "0");
                    pressure(470, "1");
                    pressure(440, "0");
                }
                Get<WizardControl>(form, "wizardControl1").Next();
                Assert.Equal(DialogResult.OK, form.DialogResult);
            });
            List<List<NewPressureSwitchSetPointData>> points = ((NewPressureSwitchCalibrationData)task.AsFoundData).TestData;
            // For the High point, the rising pressure that closes the contact (470) is the set
            // value and the falling one (440) is the reset. The Low point records the reverse: set
            // 440, reset 470.
            Assert.Equal(new[] { 470d, 440d }, new[] { points[0][0].SetValue, points[0][0].ResetValue });
            Assert.Equal(new[] { 440d, 470d }, new[] { points[1][0].SetValue, points[1][0].ResetValue });
        }

        [Fact]
        public void SwitchMeasuresACycleSteppedBackToAgain()
        {
            NewCalibrationTask task = NewTask(AssetType.Switch);
            // The profile is switched to two cycles after NewTask has built one-cycle data.
            // InitializeSetPoints rebuilds the set points so that a second cycle exists.
            task.Asset.Model.AsFoundProfile.UpCycles = 2;
            NewPressureSwitchCalibrationData data = (NewPressureSwitchCalibrationData)task.AsFoundData;
            data.InitializeSetPoints(task.Asset.Model.AsFoundProfile.GetSwitchSetPoint(false));
            SwitchThroughReference(task, (form, pressure) =>
            {
                pressure(0, "0");
                pressure(470, "1");
                pressure(440, "0");
                // After a full set and reset, the form has moved on to cycle 1.
                Assert.Equal(1, Get<int>(form, "calibrationCycleIndex"));
                // Stepping back reopens cycle 0. Its new readings, 480 and 430, must replace the
                // earlier 470 and 440.
                Call(form, "btnPreviousCycle_Click", null, EventArgs.Empty);
                pressure(480, "1");
                Assert.Equal(0, Get<int>(form, "calibrationCycleIndex"));   // the first cycle waits for its new Reset
                pressure(430, "0");
            });
            Assert.Equal(new[] { 480d, 430d }, new[] { data.TestData[0][0].SetValue, data.TestData[0][0].ResetValue });
        }

        [Fact]
        public void BatchCertificateNumbersFollowTheCounterAndAssetType()
        {
            // Prefix C, zero-padded to four digits, counter at 7, with the asset type appended.
            // The two tasks should get C0007-Gauge and C0008-Gauge.
            SystemSetDAO.Instance["Cert-Prefix"] = "C";
            SystemSetDAO.Instance["Cert-CertLength"] = "4";
            SystemSetDAO.Instance["Cert-NextCertificateNo"] = "7";
            SystemSetDAO.Instance["DistinguishAssetType"] = "1";
            List<NewCalibrationTask> tasks = new List<NewCalibrationTask> { NewTask(AssetType.Gauge), NewTask(AssetType.Gauge) };
            // The dialog is given as-left data by reusing each task's as-found data.
            tasks.ForEach(t => t.AsLeftData = t.AsFoundData);
            try
            {
                using (frmBuildBatchCertificate form = new frmBuildBatchCertificate(tasks))
                {
                    DataGridView grid = Get<DataGridView>(form, "dgvCert");
                    Assert.Equal("C0007-Gauge", grid.Rows[0].Cells["colCertNo"].Value);
                    Assert.Equal("C0008-Gauge", grid.Rows[1].Cells["colCertNo"].Value);
                }
                // A fresh single-task dialog shows C0007 again, so showing the batch dialog did
                // not advance the stored counter.
                using (frmBuildBatchCertificate form = new frmBuildBatchCertificate(tasks[0]))
                    Assert.Equal("C0007-Gauge", Get<DataGridView>(form, "dgvCert").Rows[0].Cells["colCertNo"].Value);
            }
            finally
            {
                // The asset-type suffix is switched off again even if an assert fails, so later
                // tests see plain numbers.
                SystemSetDAO.Instance["DistinguishAssetType"] = "0";
            }
        }

        /// <summary>
        /// A passing as-left run without a reference list or profile: the asset view shows it, and
        /// the certificate dialog moves the asset's due date only when the certificate is saved.
        /// </summary>
        [Fact]
        public void AsLeftRunIsShownAndItsCertificateMovesTheDueDate()
        {
            NewCalibrationTask task = NewTask(AssetType.Gauge);
            NewGaugeCalibrationData asLeft = (NewGaugeCalibrationData)NewTask(AssetType.Gauge).AsFoundData;
            // Reference and gauge values are equal at every point, so the as-left run passes.
            for (int i = 0; i < 3; i++)
                asLeft.TestData[0][i].RefValue = asLeft.TestData[0][i].UUTValue = i * 5;
            asLeft.Asset = task.Asset;
            // Null references and profile check that the viewer copes without them; the call only
            // needs to return without throwing.
            asLeft.CalReferences = null;
            asLeft.CalProfile = null;
            task.AsLeftData = asLeft;
            CalibrationBasicListViewer.Show(new ListView(), task);

            DateTime due = new DateTime(2001, 1, 1);
            // A known past due date makes any change by the certificate dialog visible.
            task.Asset.DueDate = due;
            task.Asset.Model.ModelID = "M1";
            // Model, manufacturer, customer and location IDs are filled so that AssetDAO.Update
            // has values to write; it must return true.
            task.Asset.Manufacturer = new Manufacturer { ManufacturerID = GlobalParam.Unknown };
            task.Asset.Customer = new Customer { CustomerID = GlobalParam.Unknown };
            task.Asset.Location = new Location { ID = GlobalParam.Unknown };
            Assert.True(new AssetDAO().Update(task.Asset));
            // Opening and disposing the dialog without building a certificate must leave the
            // stored due date untouched.
            using (frmBuildCertificate form = new frmBuildCertificate(task)) { }
            Assert.Equal(due, new AssetDAO().GetAsset(task.Asset.AssetID).DueDate);
            using (frmBuildCertificate form = new frmBuildCertificate(task))
            {
                // Building the certificate closes the dialog with OK and moves the asset's due
                // date to the certificate's expiry date.
                Call(form, "BuildCertificate");
                Assert.Equal(DialogResult.OK, form.DialogResult);
                Assert.Equal(form.Certificate.ExpireDate.Date, new AssetDAO().GetAsset(task.Asset.AssetID).DueDate.Date);
            }
        }

        [Fact]
        public void CertificateXlsHoldsTheEnteredValues()
        {
            NewCalibrationTask task = NewTask(AssetType.Gauge);
            NewGaugeCalibrationData data = (NewGaugeCalibrationData)task.AsFoundData;
            for (int i = 0; i < 3; i++)
            {
                data.TestData[0][i].RefValue = i * 5;
                // Only the middle point differs, at 5.04, which two UUT decimals keep intact in
                // the sheet.
                data.TestData[0][i].UUTValue = i == 1 ? 5.04 : i * 5;
            }
            data.UUTDecimals = data.RefDecimals = 2;
            CertificateData cert = new CertificateData { CertID = TalneRoGuid.NewGuid(), CertNo = "T-1", Asset = task.Asset, AsFoundData = data, AsLeftData = data,
                References = new List<Reference>(), CalibrationDate = DateTime.Today, ExpireDate = DateTime.Today.AddYears(1), CreateDate = DateTime.Today, Operator = "tester" };
            DirectoryInfo dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!Directory.Exists(Path.Combine(dir.FullName, "TalneRo"))) dir = dir.Parent;
            string template = Path.Combine(dir.FullName, "TalneRo", "Install", "Templates", "en-US", "GaugeTemplate.xls");
            // A GUID in the name keeps repeated runs from colliding in the temp folder.
            string file = Path.Combine(Path.GetTempPath(), "T-1-" + Guid.NewGuid().ToString("N") + ".xls");
            // AutoOpenDocument is switched off so the export does not open the finished file.
            SystemSetDAO.Instance["AutoOpenDocument"] = "0";
            // Export is private and static, so it is invoked through reflection with a null
            // target, inside CloseMessageBoxes so that any prompt is dismissed.
            CloseMessageBoxes(() => typeof(CertificateReport).GetMethod("Export", BindingFlags.NonPublic | BindingFlags.Static)
                .Invoke(null, new object[] { cert, template, file, false, true }));

            using (FileStream stream = File.OpenRead(file))
            {
                HSSFWorkbook book = new HSSFWorkbook(stream);
                // The certificate number is found by its label in column 0 of the Cert sheet and
                // read from column 1.
                Assert.Equal("T-1", Find(book.GetSheet("Cert"), "Certificate No.").GetCell(1).StringCellValue);
                IRow row = book.GetSheet("AsFound").GetRow(2 + 2 + 2); // block label at row 2, point 2
                // Column 4 of that row is expected to hold the gauge value 5.04 as a number.
                Assert.Equal(5.04, row.GetCell(4).NumericCellValue, 6);
                // A row further down the AsFound block, past the three used points, is expected to
                // be hidden.
                Assert.True(book.GetSheet("AsFound").GetRow(2 + 45).ZeroHeight);
            }
        }

        private static IRow Find(ISheet sheet, string label)
        {
            // Scans every row up to LastRowNum. GetRow returns null for rows never written, hence
            // the null checks. A missing label returns null, and the caller then throws on
            // GetCell.
            for (int r = 0; r <= sheet.LastRowNum; r++)
            {
                IRow row = sheet.GetRow(r);
                if (row != null && row.GetCell(0) != null && row.GetCell(0).ToString() == label) return row;
            }
            return null;
        }

        /// <summary>Runs the action, closing any message box it shows.</summary>
        private static void CloseMessageBoxes(Action action)
        {
            // A WinForms Timer ticks on the UI thread, so it only fires while the action pumps
            // messages, as a modal dialog's own loop does.
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += delegate
            {
                // Closes at most one modal form per tick; the break ends the loop before closing
                // changes OpenForms during enumeration.
                foreach (Form form in Application.OpenForms)
                    if (form.Modal) { form.Close(); break; }
            };
            timer.Start();
            // The timer is stopped even when the action throws, so it cannot close forms belonging
            // to later tests.
            try { action(); }
            finally { timer.Stop(); }
        }
    }
}
