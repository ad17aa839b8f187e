/*
 * Defines the serializable calibration model. A CalibrationTask holds one Asset, a calibration
 * date, an optional Certificate and two subtask slots, one for as-found and one for as-left, and
 * each subtask points back to its task. Building a task through its Asset constructor creates both
 * subtasks. Each subtask then starts its own Profile from the asset model's matching profile, so
 * the task's Asset and its Model must already be set. The subtask's back reference to its task is
 * left out of serialization, so it has to be assigned again after a task is deserialized. A
 * Certificate is a plain record tied to a task through TaskID.
 */
using System;
using TalneRo.Base;

namespace TalneRo.BizModel
{
    /// <summary>
    /// Object define a subtask.
    /// </summary>
    [Serializable]
    public class CalibrationSubTask
    {
        /// <summary>
        /// Being NonSerialized, this reference is skipped when a subtask is serialized and is null
        /// after deserialization until Task is assigned again.
        /// </summary>
        [NonSerialized]
        private CalibrationTask _Task;

        private string _SubTaskID;
        private SubTaskType _SubTaskType;
        private Profile _Profile;
        private Reference _Reference;
        private CalibrationData _CalibrationData;
        private DateTime _ExecuteDate;
        private CalibrationTaskStatus _TaskStatus;
        private int _STDDecimals;
        private int _UUTDecimals;

        /// <summary>
        /// The typed constructor starts these readings as NaN. NaN never compares equal to
        /// anything, itself included, so test for it with float.IsNaN rather than with ==.
        /// </summary>
        private float _Temperature;
        private string _TemperatureUnit;
        private float _Humidity;
        private float _AtmosphericPressure;
        private string _AtmosphericPressureUnit;

        private String _LastUpdateUser;

        /// <summary>
        /// 检定方式
        /// </summary>
        private string _DecodingClass;

        public String SubTaskID
        {
            get
            {
                return _SubTaskID;
            }
            set
            {
                _SubTaskID = value;
            }
        }

        public SubTaskType SubTaskType
        {
            get
            {
                return _SubTaskType;
            }
            set
            {
                _SubTaskType = value;
            }
        }

        /// <summary>
        /// This setter is the only way to restore the back reference after deserialization. Nothing
        /// here keeps it in step with the parent's AsFoundTask and AsLeftTask.
        /// </summary>
        public CalibrationTask Task
        {
            get
            {
                return _Task;
            }
            set
            {
                _Task = value;
            }
        }

        public Profile TaskProfile
        {
            get
            {
                return _Profile;
            }
            set
            {
                _Profile = value;
            }
        }

        public Reference TaskReference
        {
            get
            {
                return _Reference;
            }
            set
            {
                _Reference = value;
            }
        }

        public CalibrationData CalibrationData
        {
            get
            {
                return _CalibrationData;
            }
            set
            {
                _CalibrationData = value;
            }
        }

        public DateTime ExecuteDate
        {
            get
            {
                return _ExecuteDate;
            }
            set
            {
                _ExecuteDate = value;
            }
        }

        public CalibrationTaskStatus TaskStatus
        {
            get
            {
                return _TaskStatus;
            }
            set
            {
                _TaskStatus = value;
            }
        }

        public int STDDecimals
        {
            get
            {
                return _STDDecimals;
            }
            set
            {
                _STDDecimals = value;
            }
        }

        public int UUTDecimals
        {
            get
            {
                return _UUTDecimals;
            }
            set
            {
                _UUTDecimals = value;
            }
        }

        public float Temperature
        {
            get
            {
                return _Temperature;
            }
            set
            {
                _Temperature = value;
            }
        }

        public string TemperatureUnit
        {
            get
            {
                return _TemperatureUnit;
            }
            set
            {
                _TemperatureUnit = value;
            }
        }

        public float Humidity
        {
            get
            {
                return _Humidity;
            }
            set
            {
                _Humidity = value;
            }
        }

        public float AtmosphericPressure
        {
            get
            {
                return _AtmosphericPressure;
            }
            set
            {
                _AtmosphericPressure = value;
            }
        }

        public string AtmosphericPressureUnit
        {
            get
            {
                return _AtmosphericPressureUnit;
            }
            set
            {
                _AtmosphericPressureUnit = value;
            }
        }

        public String LastUpdateUser
        {
            get
            {
                return _LastUpdateUser;
            }
            set
            {
                _LastUpdateUser = value;
            }
        }

        public String DecodingClass
        {
            get
            {
                return _DecodingClass;
            }
            set
            {
                _DecodingClass = value;
            }
        }

        /// <summary>
        /// 默认构造函数
        /// </summary>
        public CalibrationSubTask()
        {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="task">校准任务</param>
        public CalibrationSubTask(CalibrationTask task)
        {
            // Only the back reference is set here. ID, type, profile, status and the environment
            // values keep their default values, so callers of this overload must fill them in.
            Task = task;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="task">校准任务</param>
        /// <param name="type">子任务类型</param>
        public CalibrationSubTask(CalibrationTask task, SubTaskType type)
            : this(task)
        {
            // 初始化
            SubTaskID = TalneRoGuid.NewGuid();
            SubTaskType = type;
            // A new Profile is created as the target of the copy below, so the subtask's profile
            // is a separate object from the asset model's profile.
            TaskProfile = new Profile();
            
            // 如果是AsFound,用as found profile初始化
            if (type == SubTaskType.AsFound)
            {
                // This reads task.Asset.Model, so a null task, Asset or Model throws a
                // NullReferenceException at this point.
                global::TalneRo.Base.SerializerFactory.Copy(task.Asset.Model.AsFoundProfile, TaskProfile);
            }
            // 否则,用as left profile初始化
            else
            {
                // Every type other than AsFound takes this branch, AsLeft included, and is seeded
                // from the as-left profile.
                global::TalneRo.Base.SerializerFactory.Copy(task.Asset.Model.AsLeftProfile, TaskProfile);
            }

            // A new subtask starts with no reference and no calibration data, so code reading
            // these properties must handle null.
            TaskReference = null;
            CalibrationData = null;

            // 校准状态为None
            TaskStatus = CalibrationTaskStatus.None;

            // 设置默认环境参数
            Humidity = Single.NaN;
            Temperature = Temperature = Single.NaN;
            AtmosphericPressure = Single.NaN;

            // 显示单位
            TemperatureUnit = GlobalParam.TemperatureUnit;
            // The unit strings are read from GlobalParam once, at construction. A later change to
            // the global setting leaves existing subtasks with the old unit.
            AtmosphericPressureUnit = GlobalParam.AtmosphericPressureUnit;

            // 检定方式
            DecodingClass = "";
        }

    }  // CalibrationSubTask

    /// <summary>
    /// 校准任务
    /// </summary>
    [Serializable]
    public class CalibrationTask
    {
        private String _TaskID;
        private Asset _Asset;
        private DateTime _CalDate;
        /// <summary>
        /// These are two fixed slots rather than a collection. Only the Asset constructor fills
        /// them, and the parameterless constructor leaves both null.
        /// </summary>
        private CalibrationSubTask _AsFoundTask;
        private CalibrationSubTask _AsLeftTask;
        private Certificate _Cert;
        private String _Remark;

        /// <summary>
        /// 最后更新账号
        /// </summary>
        private String _LastUpdateUser;

        /// <summary>
        /// 校准任务ID
        /// </summary>
        public String TaskID
        {
            get
            {
                return _TaskID;
            }
            set
            {
                _TaskID = value;
            }
        }

        /// <summary>
        /// 设备
        /// </summary>
        public Asset Asset
        {
            get
            {
                return _Asset;
            }
            set
            {
                _Asset = value;
            }
        }

        /// <summary>
        /// 校准日期
        /// </summary>
        public DateTime CalDate
        {
            get
            {
                return _CalDate;
            }
            set
            {
                _CalDate = value;
            }
        }

        /// <summary>
        /// As Found子任务
        /// </summary>
        /// <remarks>此子任务的校准类型总是<c>SubTaskType.AsFound</c></remarks>
        public CalibrationSubTask AsFoundTask
        {
            get
            {
                return _AsFoundTask;
            }
            set
            {
                _AsFoundTask = value;
            }
        }

        /// <summary>
        /// As Left子任务
        /// </summary>
        /// <remarks>此子任务的校准类型总是<c>SubTaskType.AsLeft</c></remarks>
        public CalibrationSubTask AsLeftTask
        {
            get
            {
                return _AsLeftTask;
            }
            set
            {
                _AsLeftTask = value;
            }
        }

        /// <summary>
        /// 校准证书
        /// </summary>
        public Certificate Cert
        {
            get
            {
                return _Cert;
            }
            set
            {
                _Cert = value;
            }
        }

        /// <summary>
        /// 校准任务备注
        /// </summary>
        public String Remark
        {
            get
            {
                return _Remark;
            }
            set
            {
                _Remark = value;
            }
        }

        /// <summary>
        /// 最后更新账号
        /// </summary>
        public String LastUpdateUser
        {
            get
            {
                return _LastUpdateUser;
            }
            set
            {
                _LastUpdateUser = value;
            }
        }

        /// <summary>
        /// 默认构造函数
        /// </summary>
        public CalibrationTask()
        {
        }

        /// <summary>
        /// 带参的构造函数
        /// </summary>
        /// <param name="asset">设备</param>
        public CalibrationTask(Asset asset)
        {
            // Asset must be assigned before the subtasks are created below, because each subtask
            // constructor reads Asset.Model through this task.
            this.Asset = asset;
            Remark = "";
            // Records the user who is logged in when the task is created.
            LastUpdateUser = GlobalParam.CurrentLoginUser;

            // 初始化子任务
            TaskID = TalneRoGuid.NewGuid();
            // Uses the local clock time at creation, not UTC.
            CalDate = DateTime.Now;
            // AsFound子任务
            AsFoundTask = new CalibrationSubTask(this, SubTaskType.AsFound);
            // AsLeft子任务
            AsLeftTask = new CalibrationSubTask(this, SubTaskType.AsLeft);
        }
    }

    /// <summary>
    /// 校准证书
    /// </summary>
    [Serializable]
    public class Certificate
    {
        /// <summary>
        /// Leaves the strings null and both dates at DateTime.MinValue. CertStatus gets the enum's
        /// zero value.
        /// </summary>
        public Certificate() { }

        /// <summary>
        /// Assigns each argument to its property. TaskID is the value that ties this certificate to
        /// CalibrationTask.TaskID.
        /// </summary>
        public Certificate(string certID, string taskID, string certNo, DateTime builddate, DateTime expireDate, int status, string remark, string createUser)
        {
            CertID = certID;
            TaskID = taskID;
            CertNo = certNo;

            BuildDate = builddate;
            ExpireDate = expireDate;
            // The int is cast without a range check, so a number not defined in CertStatus is kept
            // as that raw value.
            CertStatus = (CertStatus)status;
            Remark = remark;
            CreateUser = createUser;
        }

        /// <summary>
        /// 校准证书ID
        /// </summary>
        public string CertID { get; set; }

        /// <summary>
        /// 校准任务ID
        /// </summary>
        public string TaskID { get; set; }

        /// <summary>
        /// 编号
        /// </summary>
        public string CertNo { get; set; }

        /// <summary>
        /// 签发日期
        /// </summary>
        public DateTime BuildDate { get; set; }

        /// <summary>
        /// 到期日期
        /// </summary>
        public DateTime ExpireDate { get; set; }

        /// <summary>
        /// 证书状态
        /// </summary>
        public CertStatus CertStatus { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }

        /// <summary>
        /// 创建此证书的操作员
        /// </summary>
        public string CreateUser { get; set; }
    }
}
