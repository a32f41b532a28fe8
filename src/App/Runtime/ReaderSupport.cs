/*
 * Small helpers: the assembly's name and version, the current Unix time in seconds, a Base64 form
 * of a card code, a Yes/No question box titled with the product name, and an awaiter that resumes
 * code on a given synchronization context.
 */
using System;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace App.Runtime
{
    internal static class BuildInfo
    {
        internal static readonly string ProductName = typeof(BuildInfo).Assembly.GetName().Name;
        internal static readonly Version Version = typeof(BuildInfo).Assembly.GetName().Version;
    }

    internal static class EpochClock
    {
        internal static ulong Now() => (ulong)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
    }

    internal static class CardCodeEncoder
    {
        /// <summary>
        /// The code's UTF-8 bytes are Base64-encoded, so "C100" becomes "QzEwMA==". The server's
        /// find command decodes it back.
        /// </summary>
        internal static string Encode(string code) => Convert.ToBase64String(Encoding.UTF8.GetBytes(code));
    }

    internal static class Dialogs
    {
        internal static bool Confirm(string text) => MessageBox.Show(text, BuildInfo.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
    }

    // Lets `await context` go on in that synchronization context (the form's UI thread).
    internal static class SynchronizationContextAwaiter
    {
        internal static Awaiter GetAwaiter(this SynchronizationContext context) => new Awaiter(context);

        internal struct Awaiter : INotifyCompletion
        {
            private readonly SynchronizationContext _context;

            internal Awaiter(SynchronizationContext context)
            {
                _context = context;
            }

            /// <summary>
            /// When the code is already on that context, the await goes on inline. Otherwise
            /// OnCompleted queues the rest of the method on the context with Post, which does not
            /// wait.
            /// </summary>
            public bool IsCompleted => SynchronizationContext.Current == _context;

            public void OnCompleted(Action continuation) => _context.Post(state => continuation(), null);

            public void GetResult()
            {
            }
        }
    }
}
