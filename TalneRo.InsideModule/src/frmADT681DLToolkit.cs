/*
 * Finds a USB data logger, lists its stored records, shows one record's details and samples, and
 * deletes records. The connect handler opens the first device in the online list that accepts Open
 * and keeps it in hpc. Every later read and delete goes through hpc. LoadRecords rebuilds records
 * and the left list together, so a selected row index is also an index into records. ShowRecord
 * fills the info label and sample list for that record. The connection is released when another
 * connect starts and when the form closes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Selbera.Comm.Devices;
using Selbera.Comm.Devices.DataLogger;
using TalneRo.Base;
using TalneRo.Culture;

namespace TalneRo.InsideModule
{
    /// <summary>
    /// Tools > 681 ToolKits: connects to the first HPC-family USB device, lists its data-logger
    /// records, shows the chosen record's information and samples, and deletes a record.
    /// </summary>
    public class frmADT681DLToolkit : FormBase
    {
        /// <summary>
        /// The open connection, or null before any connect and after a connect that opened no
        /// device.
        /// </summary>
        private HPC hpc;
        /// <summary>
        /// Kept in the same order as the rows of lvRecords, because the selected row index is used
        /// directly as an index into this list.
        /// </summary>
        private List<LoggerSqliteBriefInfo> records = new List<LoggerSqliteBriefInfo>();
        private Button btnConnect = new Button();
        private Button btnDelete = new Button();
        private Button btnClose = new Button();
        private ListView lvRecords = new ListView();
        private Label lblInfo = new Label();
        private ListView lvSamples = new ListView();

        public frmADT681DLToolkit()
        {
            Text = CultureManager.Resources["DLToolkit_Title"];
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(760, 470);

            btnConnect.SetBounds(12, 12, 110, 30);
            btnConnect.Text = CultureManager.Resources["DLToolkit_Connect"];
            btnConnect.Click += btnConnect_Click;
            // Six columns in 500 pixels: each one is 500 / 6 - 4 = 79 pixels wide, using integer
            // division.
            SetupList(lvRecords, 12, 50, 500, 410, "DLToolkit_Name", "DLToolkit_StartTime", "DLToolkit_Samples", "DLToolkit_Interval", "DLToolkit_Operator", "DLToolkit_Notes");
            lvRecords.SelectedIndexChanged += lvRecords_SelectedIndexChanged;
            lblInfo.SetBounds(522, 50, 226, 110);
            // Two columns in 226 pixels, so each one is 226 / 2 - 4 = 109 pixels wide.
            SetupList(lvSamples, 522, 165, 226, 255, "DLToolkit_No", "DLToolkit_Value");
            btnDelete.SetBounds(522, 430, 110, 30);
            btnDelete.Text = CultureManager.Resources["Delete"];
            // ShowRecord enables it only while a record is shown, so a delete always has a
            // selected row to act on.
            btnDelete.Enabled = false;
            btnDelete.Click += btnDelete_Click;
            btnClose.SetBounds(638, 430, 110, 30);
            btnClose.Text = CultureManager.Resources["Close"];
            btnClose.DialogResult = DialogResult.Cancel;
            Controls.AddRange(new Control[] { btnConnect, lvRecords, lblInfo, lvSamples, btnDelete, btnClose });
            CancelButton = btnClose;
        }

        /// <summary>
        /// Splits the width evenly across the columns and takes 4 pixels off each one; the column
        /// headers are resource keys that are looked up here.
        /// </summary>
        private void SetupList(ListView list, int x, int y, int width, int height, params string[] columns)
        {
            list.SetBounds(x, y, width, height);
            list.View = View.Details;
            list.FullRowSelect = true;
            list.HideSelection = false;
            list.MultiSelect = false;
            foreach (string column in columns)
                list.Columns.Add(CultureManager.Resources[column], width / columns.Length - 4);
        }

        private void btnConnect_Click(object sender, EventArgs e)
        {
            // Closes any earlier connection before the search, so the form holds at most one
            // device open.
            if (hpc != null)
                hpc.Close();
            hpc = null;
            // A null device list is treated as empty, which leads to the no-device message.
            foreach (Selbera.IO.USB.DeviceProperties device in HPCBase.GetAllOnlineUSBDevices() ?? new List<Selbera.IO.USB.DeviceProperties>())
            {
                HPC candidate = new HPC((ushort)device.VID, (ushort)device.PID, device.DeviceLocation);
                // The first candidate that opens is used; the rest of the list is not tried.
                if (candidate.Open())
                {
                    hpc = candidate;
                    break;
                }
            }
            if (hpc == null)
            {
                MessageBox.Show(CultureManager.Resources["DLToolkit_NoDevice"], CultureManager.Resources["Error"], MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            LoadRecords();
        }

        /// <summary>Lists the device's records (the catalog of logger type 0, as many as the count).</summary>
        private void LoadRecords()
        {
            // Clears the lists and the detail panel before reading, so a failed count or brief
            // read leaves the form empty with Delete disabled.
            records.Clear();
            lvRecords.Items.Clear();
            ShowRecord(null);
            // Brief info is asked for only when the count call succeeds and is above zero, and the
            // count is passed on as the number of entries to read.
            var count = hpc.GetDataLoggerCount();
            if (count.IsCorrect && count.Result > 0)
            {
                var brief = hpc.GetDataLoggerBriefInfo(0, (uint)count.Result);
                if (brief.IsCorrect && brief.Result != null)
                    records = brief.Result;
            }
            foreach (LoggerSqliteBriefInfo record in records)
                lvRecords.Items.Add(new ListViewItem(new string[] { record.LoggerName, record.StartTime.ToString(), record.SetSamples.ToString(),
                    record.SetInterval.ToString(), record.LoggerOperator, record.Notes }));
        }

        private void lvRecords_SelectedIndexChanged(object sender, EventArgs e)
        {
            // MultiSelect is off, so the count is 0 or 1; a deselect passes null, which clears the
            // detail panel.
            ShowRecord(lvRecords.SelectedIndices.Count == 1 ? records[lvRecords.SelectedIndices[0]] : null);
        }

        /// <summary>Shows the record's information and samples; null clears them.</summary>
        private void ShowRecord(LoggerSqliteBriefInfo record)
        {
            // Clears first, so a failed read shows nothing left over from the record shown before.
            lblInfo.Text = "";
            lvSamples.Items.Clear();
            btnDelete.Enabled = record != null;
            if (record == null)
                return;
            Guid id = new Guid(record.Guid);
            var info = hpc.GetDataLoggerInfo(id);
            if (!info.IsCorrect)
            {
                MessageBox.Show(CultureManager.Resources["DLToolkit_ReadFailed"], CultureManager.Resources["Error"], MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Builds start time, samples and interval lines, then one line per channel; a channel
            // "P1" from 0 to 100 in bar gives "P1: 0 ~ 100 bar", and a missing unit leaves the end
            // blank.
            string text = CultureManager.Resources["DLToolkit_StartTime"] + ": " + info.Result.RecordTime + "\n"
                + CultureManager.Resources["DLToolkit_Samples"] + ": " + info.Result.SampleAmount + "\n"
                + CultureManager.Resources["DLToolkit_Interval"] + ": " + info.Result.Interval;
            foreach (ChannelInfo channel in info.Result.ChannelInfos)
                text += "\n" + channel.ChannelName + ": " + channel.Lrv + " ~ " + channel.Urv + " " + (channel.ChannelUnit != null ? channel.ChannelUnit.Name : "");
            lblInfo.Text = text;
            // The number of samples to read comes from the record's DataLength; if the read
            // returns null, the info text stays shown and the sample list stays empty.
            float[] samples = hpc.GetDataLoggerDatas(id, record.DataLength);
            if (samples == null)
            {
                MessageBox.Show(CultureManager.Resources["DLToolkit_ReadFailed"], CultureManager.Resources["Error"], MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Redrawing is paused while the rows are added; the rows are numbered from 1.
            lvSamples.BeginUpdate();
            for (int i = 0; i < samples.Length; i++)
                lvSamples.Items.Add(new ListViewItem(new string[] { (i + 1).ToString(), samples[i].ToString() }));
            lvSamples.EndUpdate();
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(CultureManager.Resources["Prompt_DeleteBefore"], CultureManager.Resources["Delete"], MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                DeleteSelected();
        }

        /// <summary>Deletes the selected record on the device and lists the records again.</summary>
        private void DeleteSelected()
        {
            if (lvRecords.SelectedIndices.Count != 1)
                return;
            // The list is reloaded whether or not the delete succeeded, so the rows match what the
            // device now holds.
            if (!hpc.DeleteDataLogger(new Guid(records[lvRecords.SelectedIndices[0]].Guid)).IsCorrect)
                MessageBox.Show(CultureManager.Resources["Prompt_Deletefail"], CultureManager.Resources["Error"], MessageBoxButtons.OK, MessageBoxIcon.Error);
            LoadRecords();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // Releases the device when the window closes.
            if (hpc != null)
                hpc.Close();
            base.OnFormClosed(e);
        }
    }
}
