/*
 * Declares a concrete serializable device class that adds no members of its own. Each constructor
 * passes its arguments unchanged to the matching HPCBase constructor, so an instance can be built
 * over a network address and port, a serial port, a vid, pid and location, a settings object, or
 * an existing comm client.
 */
using System;
using System.IO.Ports;
using System.Net;
using Selbera.Comm.Core;

namespace Selbera.Comm.Devices
{
    /// <summary>
    /// Represents a HPC Device.
    /// </summary>
    [Serializable]
    public class HPC : HPCBase
    {
        #region Constructors

        /// <param name="isConnectionOriented">Indicates whether the comm with HPC is connection-oriented.</param>
        public HPC(IPAddress ipAddress, Int32 port, Boolean isConnectionOriented) :
            base(ipAddress, port, isConnectionOriented)
        { }

        /// <summary>
        /// Leaves out the connection-oriented flag, so the HPCBase constructor decides how that is
        /// set.
        /// </summary>
        public HPC(IPAddress ipAddress, Int32 port) :
            base(ipAddress, port)
        { }

        public HPC(String serialPortName, Int32 baudrate, Int32 databits, StopBits stopBits, Parity parity) :
            base(serialPortName, baudrate, databits, stopBits, parity)
        { }

        /// <summary>
        /// Only the port name is given; the other serial settings are left to the HPCBase
        /// constructor.
        /// </summary>
        public HPC(String serialPortName) :
            base(serialPortName)
        { }

        public HPC(UInt16 vid, UInt16 pid, String location) :
            base(vid, pid, location)
        { }

        public HPC(CommSettings settings) :
            base(settings)
        { }

        public HPC(ICommClient commInstance) :
            base(commInstance)
        { }

        #endregion
    }
}
