/*
 * Runs frmADT681DLToolkit against a SimLink of kind "hpc". Connect lists the records, selecting
 * one fills the sample list and the info label, and the private DeleteSelected removes it. Private
 * controls are read by reflection through Field.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using Comm.Tests;
using Selbera.IO.USB;
using TalneRo.InsideModule;
using Xunit;

namespace Toolkit.Tests
{
    public class ToolkitTests
    {
        private static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        // Tools > 681 ToolKits against the device stand-in: connect lists its three records, choosing
        // one shows its samples, deleting it leaves two.
        [Fact]
        public void ConnectListsShowsAndDeletesRecords()
        {
            // The using blocks dispose the form before the link, so the form is gone before socat
            // is killed.
            using (SimLink link = new SimLink("hpc"))
            using (frmADT681DLToolkit form = new frmADT681DLToolkit())
            {
                Environment.SetEnvironmentVariable(USBDevice.PortVariable, link.Path_);
                form.Show();
                // PerformClick raises Click only when the button can be selected, which needs the
                // form to be shown.
                Field<Button>(form, "btnConnect").PerformClick();
                ListView records = Field<ListView>(form, "lvRecords");
                Assert.Equal(3, records.Items.Count);

                records.Items[1].Selected = true;
                ListView samples = Field<ListView>(form, "lvSamples");
                // A record's third column holds the sample count that the sample list must match.
                Assert.Equal(records.Items[1].SubItems[2].Text, samples.Items.Count.ToString());
                Assert.Contains("P1", Field<Label>(form, "lblInfo").Text);

                form.GetType().GetMethod("DeleteSelected", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, null);
                Assert.Equal(2, records.Items.Count);
                form.Close();
            }
        }
    }
}
