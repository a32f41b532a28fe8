using System.Collections.Generic;
namespace App.Runtime {
    using System;
    using System.Reflection;

    public enum Mode
    {
        First = 0,
        Second = 1,
        Third = 2
    }

    public enum Level
    {
        Phase0 = 0,
        Phase1 = 1,
        Phase2 = 2,
        Phase3 = 3,
        Phase4 = 4,
        Phase5 = 5,
        Phase6 = 6,
        Phase7 = 7,
        Phase8 = 8,
        Phase9 = 9,
        Phase10 = 10,
        Phase11 = 11,
        Phase12 = 12,
        Phase13 = 13,
        Phase14 = 14,
        Phase15 = 15,
        Phase16 = 16,
        Phase17 = 17,
        Phase18 = 18
    }

    /// <summary>
    /// One process-wide static field, with no locking; threads sharing it must order access
    /// themselves.
    /// </summary>
    internal sealed class PendingErrorHolder
    {
        internal static System.Exception PendingError;
    }

    internal sealed class BufferHolder
    {
        internal static System.IO.MemoryStream Buffer;
    }

    internal sealed class PayloadHolder
    {
        internal static byte[] Payload;
    }

    internal sealed class TargetTypeHolder
    {
        internal static System.Type TargetType;
    }

    internal sealed class LoadedAssemblyHolder
    {
        internal static Assembly LoadedAssembly;
    }

    internal sealed class PropertiesHolder
    {
        internal static Dictionary<string, object> Properties;
    }

    internal sealed class SingleInstanceLockHolder
    {
        /// <summary>
        /// LocalizedStrings copies this once, in its static constructor; a Mutex stored here later
        /// is not seen there.
        /// </summary>
        internal static System.Threading.Mutex SingleInstanceLock;
    }

    internal sealed class SyncRootHolder
    {
        internal static object SyncRoot;
    }

    internal sealed class PollTimerHolder
    {
        internal static System.Threading.Timer PollTimer;
    }

    internal sealed class PollCallbackHolder
    {
        internal static System.Threading.TimerCallback PollCallback;
    }

    internal sealed class SerializerOptionsHolder
    {
        internal static Jil.Options SerializerOptions;
    }

    internal sealed class RecordDataHolder
    {
        /// <summary>
        /// Set by the "record" hub handler off the UI thread and read by
        /// ReaderForm.TryGetRecordName.
        /// </summary>
        internal static WebIDWriter.SubRec RecordData;
    }
}
