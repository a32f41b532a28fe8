/*
 * Loads an embedded resource into a byte table once, in the static constructor, and reads 32-bit
 * integers from it by offset. The form takes its numeric settings and key codes from these reads.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text;

namespace App.Runtime
{
	internal sealed partial class ResourceLoaderA
	{
		internal static readonly byte[] EmbeddedBytes;
		internal readonly int Seed;

		static ResourceLoaderA()
		{
			if (EmbeddedBytes == null)
			{
				string resourceName = "V2ViSURXcml0ZXIl";
				byte[] nameBytes = Convert.FromBase64String(resourceName);
				resourceName = Encoding.UTF8.GetString(nameBytes, 0, nameBytes.Length);
				Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName);
				EmbeddedBytes = ResourceHolder.Load(97L, stream);
			}
		}

		/// <summary>
		/// Reads four bytes at offset in the machine's byte order, so at least four bytes must
		/// remain after the offset.
		/// </summary>
		internal static int ReadInt32(int offset)
		{
			return BitConverter.ToInt32(EmbeddedBytes, offset);
		}
	}
}
