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

    internal sealed class Holder050
    {
        internal static System.Exception PendingError;
    }

    internal sealed class Holder079
    {
        internal static System.IO.MemoryStream Buffer;
    }

    internal sealed class Holder101
    {
        internal static byte[] Payload;
    }

    internal sealed class Holder144
    {
        internal static System.Type TargetType;
    }

    internal sealed class Holder152
    {
        internal static Assembly LoadedAssembly;
    }

    internal sealed class Holder186
    {
        internal static Dictionary<string, object> Properties;
    }

    internal sealed class Holder229
    {
        internal static System.Threading.Mutex SingleInstanceLock;
    }

    internal sealed class Holder230
    {
        internal static object SyncRoot;
    }

    internal sealed class Holder232
    {
        internal static System.Threading.Timer PollTimer;
    }

    internal sealed class Holder236
    {
        internal static System.Threading.TimerCallback PollCallback;
    }

    internal sealed class Holder237
    {
        internal static Jil.Options SerializerOptions;
    }

    internal sealed class Holder238
    {
        internal static WebIDWriter.SubRec RecordData;
    }
}
