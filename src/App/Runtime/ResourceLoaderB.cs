/*
 * Loads a second embedded resource into a byte array once and reads strings from it by offset for
 * the form's text.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text;

namespace App.Runtime
{
	internal sealed partial class ResourceLoaderB
	{
		internal static readonly byte[] ResourceData;

		static ResourceLoaderB()
		{
			if (ResourceData == null)
			{
				string resourceName = "V2ViSURXcml0ZXIk";
				byte[] nameBytes = Convert.FromBase64String(resourceName);
				resourceName = Encoding.UTF8.GetString(nameBytes, 0, nameBytes.Length);
				Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName);
				ResourceData = ResourceHolder.Load(97L, stream);
			}
		}

		/// <summary>
		/// Reads a BinaryReader length-prefixed string starting at offset, so each offset must
		/// point at a length prefix and not into the middle of a string.
		/// </summary>
		internal static string GetString(int offset)
		{
			using (BinaryReader reader = new BinaryReader(new MemoryStream(ResourceData, offset, ResourceData.Length - offset)))
			{
				return reader.ReadString();
			}
		}
	}
}
