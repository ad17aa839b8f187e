/*
 * Holds one reference standard record: its identity numbers, certificate serial, manufacturer,
 * accuracy figures, calibration and due dates, status, remark and audit fields. Accuracy,
 * resolution and both uncertainties are kept as free text rather than numbers, so no arithmetic or
 * unit handling happens here. The long constructor copies stored column values into the
 * properties, while the parameterless one leaves everything at defaults so callers can fill
 * properties one by one.
 */
using System;

namespace TalneRo.BizModel
{
    [Serializable]
    public class Reference
    {
        #region fields
        private string referenceID;
        private string model;
        private string serialNumber;
        private string referenceNo;
        private string certificateSN;
        private Manufacturer manufacturer;
        private string accuracy;
        private string resolution;
        private string uncertainty;
        private string extendUncertainty;
        /// <summary>
        /// Stored as given; nothing here checks that dueDate falls after calibrationDate or flags
        /// an overdue reference.
        /// </summary>
        private DateTime calibrationDate;
        private DateTime dueDate;
        private AssetStatus assetStatus;
        private string remark;
        /// <summary>
        /// Audit fields are copied in like the rest; this class never updates them itself.
        /// </summary>
        private DateTime createDate;
        private DateTime updateDate;
        private string lastUpdateUser;
        #endregion

        #region properties
        public string ReferenceID
        {
            get { return referenceID; }
            set { referenceID = value; }
        }

        public string Model
        {
            get { return model; }
            set { model = value; }
        }

        public string SerialNumber
        {
            get { return serialNumber; }
            set { serialNumber = value; }
        }

        public string ReferenceNo
        {
            get { return referenceNo; }
            set { referenceNo = value; }
        }

        public string CertificateSN
        {
            get { return certificateSN; }
            set { certificateSN = value; }
        }

        public Manufacturer Manufacturer
        {
            get { return manufacturer; }
            set { manufacturer = value; }
        }

        public string Accuracy
        {
            get { return accuracy; }
            set { accuracy = value; }
        }

        public string Resolution
        {
            get { return resolution; }
            set { resolution = value; }
        }

        public string Uncertainty
        {
            get { return uncertainty; }
            set { uncertainty = value; }
        }

        public string ExtendUncertainty
        {
            get { return extendUncertainty; }
            set { extendUncertainty = value; }
        }

        public DateTime CalibrationDate
        {
            get { return calibrationDate; }
            set { calibrationDate = value; }
        }

        public DateTime DueDate
        {
            get { return dueDate; }
            set { dueDate = value; }
        }

        public AssetStatus AssetStatus
        {
            get { return assetStatus; }
            set { assetStatus = value; }
        }

        public string Remark
        {
            get { return remark; }
            set { remark = value; }
        }

        public DateTime CreateDate
        {
            get { return createDate; }
            set { createDate = value; }
        }

        public DateTime UpdateDate
        {
            get { return updateDate; }
            set { updateDate = value; }
        }

        public string LastUpdateUser
        {
            get { return lastUpdateUser; }
            set { lastUpdateUser = value; }
        }
        #endregion

        #region methods

        /// <summary>
        /// Leaves string fields null and dates at DateTime.MinValue.
        /// </summary>
        public Reference()
        { }

        /// <summary>
        /// Some parameter names differ from the properties they fill: certSN fills CertificateSN,
        /// mfr fills Manufacturer and duedate fills DueDate. Arguments are positional, so callers
        /// must keep this exact order.
        /// </summary>
        public Reference(string referenceID, string model, string serialNumber, string referenceNo, string certSN,
            Manufacturer mfr, string accuracy, string resolution, string uncertainty,
            string extendUncertainty, DateTime calibrationDate, DateTime duedate,
            int nAssetStatus, string remark, DateTime createDate, DateTime updateDate, string lastUpdateUser)
        {
            this.ReferenceID = referenceID;
            this.Model = model;
            this.SerialNumber = serialNumber;
            this.ReferenceNo = referenceNo;
            this.CertificateSN = certSN;
            this.Manufacturer = mfr;
            this.Accuracy = accuracy;
            this.Resolution = resolution;
            this.Uncertainty = uncertainty;
            this.ExtendUncertainty = extendUncertainty;
            this.CalibrationDate = calibrationDate;
            this.DueDate = duedate;
            // The integer is cast straight to AssetStatus, so any value is accepted without error,
            // including values with no named member.
            this.AssetStatus = (AssetStatus)nAssetStatus;
            this.Remark = remark;
            this.CreateDate = createDate;
            this.UpdateDate = updateDate;
            this.LastUpdateUser = lastUpdateUser;
        }
        #endregion
    }
}
