using System.Collections.Generic;
using System.Windows.Forms;
using TalneRo.BizModel;

namespace TalneRo.InsideModule
{
    /// <summary>
    /// Fills a details ListView with references: No, Manufacturer (blank if "Unknown"), Model, SN,
    /// CertificateSN, CalibrationDate, Accuracy; each item's Tag is its Reference.
    /// </summary>
    public static class ReferenceListViewer
    {
        public static void Show(ListView listView, List<Reference> references)
        {
            listView.Items.Clear();
            if (references == null)
                return;
            int i = 1;
            foreach (Reference aReference in references)
            {
                string manufacturerName = "";
                if (aReference.Manufacturer != null && aReference.Manufacturer.ManufacturerID != "Unknown")
                    manufacturerName = aReference.Manufacturer.ManufacturerName;
                string[] arr = new string[] { i++.ToString(), manufacturerName, aReference.Model, aReference.SerialNumber, aReference.CertificateSN, aReference.CalibrationDate.ToShortDateString(), aReference.Accuracy };
                ListViewItem item = listView.Items.Add(new ListViewItem(arr));
                item.Tag = aReference;
            }
        }
    }
}
