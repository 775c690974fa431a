using System.IO;

namespace Gardanor.X3d {
	/// <summary>
	/// File helpers for the VRML readers.
	/// </summary>
	public class FileUtil {
		/// <summary>
		/// True if the file is gzip compressed, i.e. starts with the bytes 1F 8B, whatever its
		/// extension. A missing or shorter file gives false.
		/// </summary>
		public static bool TestZip(string file) {
			if (!File.Exists(file))
				return false;
			FileStream fs = new FileStream(file, FileMode.Open, FileAccess.Read);
			try {
				return fs.ReadByte() == 0x1F && fs.ReadByte() == 0x8B;
			} finally {
				fs.Close();
			}
		}
	}
}
