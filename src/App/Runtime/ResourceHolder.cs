/*
 * Copies whatever remains of the stream into a new byte array and returns it.
 */
using System.IO;

namespace App.Runtime
{
	internal sealed class ResourceHolder
	{
		internal static byte[] Load(long key, Stream stream)
		{
			using (MemoryStream buffer = new MemoryStream())
			{
				stream.CopyTo(buffer);
				return buffer.ToArray();
			}
		}
	}
}
