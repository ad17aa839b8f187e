/*
 * Carries the data of one calibration certificate as a plain serializable record: identifiers, the
 * asset, two NewCalibrationData sets exposed as AsFoundData and AsLeftData, the reference items,
 * three dates and the operator. It has no logic of its own, and each property only reads or writes
 * its backing field, so callers can fill it in any order.
 */
using System;
using System.Collections.Generic;


namespace TalneRo.BizModel
{
    [Serializable]
    public class CertificateData
    {
        #region Fields
        string _certID;
        string _certNo;
        Asset _asset;
        /// <summary>
        /// Backing field for AsFoundData.
        /// </summary>
        NewCalibrationData _aliasVariable;
        /// <summary>
        /// Backing field for AsLeftData.
        /// </summary>
        NewCalibrationData _pwmVariable;
        /// <summary>
        /// Starts as null, because the constructor does not create the list, so callers must assign
        /// a list before adding references.
        /// </summary>
        List<Reference> _references;
        /// <summary>
        /// Each of the three dates holds DateTime.MinValue until it is set.
        /// </summary>
        DateTime _calibrationDate;
        DateTime _expireDate;
        DateTime _createDate;
        string _operator;
        #endregion


        #region Constructors
        public CertificateData()
        {}
        #endregion


        #region Properties
        public string CertID
        {
        	get { return _certID; }
        	set { _certID = value; }
        }

        public string CertNo
        {
        	get { return _certNo; }
        	set { _certNo = value; }
        }
        
        public Asset Asset
        {
        	get { return _asset; }
        	set { _asset = value; }
        }

        public NewCalibrationData AsFoundData
        {
        	get { return _aliasVariable; }
        	set { _aliasVariable = value; }
        }

        public NewCalibrationData AsLeftData
        {
        	get { return _pwmVariable; }
        	set { _pwmVariable = value; }
        }

        public List<Reference> References
        {
        	get { return _references; }
        	set { _references = value; }
        }

        public DateTime CalibrationDate
        {
        	get { return _calibrationDate; }
        	set { _calibrationDate = value; }
        }

        public DateTime ExpireDate
        {
        	get { return _expireDate; }
        	set { _expireDate = value; }
        }

        public DateTime CreateDate
        {
        	get { return _createDate; }
        	set { _createDate = value; }
        }
        public string Operator
        {
            get { return _operator; }
            set { _operator = value; }
        }
        #endregion
    }
}
