using WebIDWriter.Properties;

using System;
using System.IO.Ports;
using System.Windows.Forms;

using TGrFinger;
using TContactless;

using Microsoft.AspNet.SignalR.Client;

using App.Runtime;

using Jil;

namespace WebIDWriter
{
    #region Declare
    /// <summary>
    /// Plain mutable record; numeric fields start at zero and string fields stay null until
    /// assigned.
    /// </summary>
    public class SubRec
    {
        public uint Id = 0;
        public string Code;
        public string Name;

        public uint SerialNo = 0;
        public UInt64 RandNo = 0;
        public Byte CardType = 0;
        public UInt32 Photo = 0;
        public string Filename;
    }
    #endregion
}
