/*
 * Checks and manages product registration through three functions of a native library. Before
 * asking the library whether the product is registered, IsRegistered hashes the library file with
 * SHA-256. It accepts the file only if the digest equals one of seven fixed digests. A success is
 * cached in a static flag shared by all instances, while a failure is recomputed on every call.
 * Each native query receives the product settings as one option string, built from the stored
 * fields or from explicit arguments. DemoLayer supplies scene text for a demo overlay.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
//Needed Namespaces for Hash-Function SHA
using System.IO;
using System.Security.Cryptography;


namespace Gardanor {
	public class RegTool 
	{
		/// <summary>
		/// we are calling the "claire.dll" to have
		/// 1. a function to check if the program is registered
		/// </summary>

		[DllImport("claire.dll")]
		private static extern int Status([MarshalAs(UnmanagedType.AnsiBStr)] string product);
		/// <summary>
		/// The native side receives the option string and writes its result into the string passed
		/// by reference.
		/// </summary>
		[DllImport("claire.dll")]
		private static extern int GetRegistrationCode([MarshalAs(UnmanagedType.AnsiBStr)] string code, ref string hash);
		/// <summary>
		/// Receives the user's code and the option string; its int result becomes the long returned
		/// by Register(string).
		/// </summary>
		[DllImport("claire.dll")]
		private static extern int Register([MarshalAs(UnmanagedType.AnsiBStr)] string code, [MarshalAs(UnmanagedType.AnsiBStr)] string product);

		/// <summary>
		/// we use longs here for backward compatibility
		/// </summary>
		protected long mLibrary;
		/// <summary>
		/// if customized, not possible for users to modify
		/// </summary>
		protected long mCustomized;
		/// <summary>
		/// if lite, no teacher versions...
		/// </summary>
		protected long mScale;
		/// <summary>
		/// professional, enterprise, ...
		/// </summary>
		protected string mProduct = "";
		/// <summary>
		/// the version of the application
		/// </summary>
		protected string mVersion = "";

        /// <summary>
        /// Being static, one successful check covers every RegTool in the process. Only FileIsOK
        /// sets it, and nothing here resets it.
        /// </summary>
        protected static bool TestedFileIsOK = false;

		/// <summary>
		/// Leaves the product and version empty and the numeric fields at zero, so the
		/// parameterless queries send those defaults.
		/// </summary>
		public RegTool()
		{
		}

		
		/// <summary>
		/// Stores the settings that the parameterless IsRegistered, GetRegistrationCode and
		/// Register later turn into the option string.
		/// </summary>
		public RegTool(string product, long library, long customized, long scale, string version)
		{
			mProduct = product;
			mLibrary = library;
			mCustomized = customized;
			mScale = scale;
			mVersion = version;
		}

		/// <summary>
		/// Compares a digest byte by byte with a fixed 32-byte value and returns false at the first
		/// difference, or true only when all 32 match. The array must hold at least 32 bytes, which
		/// any SHA-256 digest does.
		/// </summary>
		protected bool TestClaireFileV01(byte[] b)
		{
			if (b[0] != 36) return false;
			if (b[1] != 163) return false;
			if (b[2] != 2) return false;
			if (b[3] != 101) return false;
			if (b[4] != 219) return false;
			if (b[5] != 166) return false;
			if (b[6] != 96) return false;
			if (b[7] != 21) return false;
			if (b[8] != 116) return false;
			if (b[9] != 98) return false;
			if (b[10] != 145) return false;
			if (b[11] != 33) return false;
			if (b[12] != 69) return false;
			if (b[13] != 32) return false;
			if (b[14] != 139) return false;
			if (b[15] != 167) return false;
			if (b[16] != 242) return false;
			if (b[17] != 10) return false;
			if (b[18] != 147) return false;
			if (b[19] != 21) return false;
			if (b[20] != 23) return false;
			if (b[21] != 220) return false;
			if (b[22] != 73) return false;
			if (b[23] != 237) return false;
			if (b[24] != 154) return false;
			if (b[25] != 231) return false;
			if (b[26] != 99) return false;
			if (b[27] != 108) return false;
			if (b[28] != 62) return false;
			if (b[29] != 243) return false;
			if (b[30] != 77) return false;
			if (b[31] != 70) return false;
			// File is Version 01 - "verifyed"
			return true;
		}
		/// <summary>
		/// Same check as TestClaireFileV01, against a different fixed digest.
		/// </summary>
		protected bool TestClaireFileV02(byte[] b)
		{
			if (b[0] != 124) return false;
			if (b[1] != 46) return false;
			if (b[2] != 183) return false;
			if (b[3] != 110) return false;
			if (b[4] != 185) return false;
			if (b[5] != 225) return false;
			if (b[6] != 229) return false;
			if (b[7] != 180) return false;
			if (b[8] != 225) return false;
			if (b[9] != 174) return false;
			if (b[10] != 151) return false;
			if (b[11] != 194) return false;
			if (b[12] != 107) return false;
			if (b[13] != 242) return false;
			if (b[14] != 140) return false;
			if (b[15] != 58) return false;
			if (b[16] != 112) return false;
			if (b[17] != 79) return false;
			if (b[18] != 243) return false;
			if (b[19] != 133) return false;
			if (b[20] != 41) return false;
			if (b[21] != 143) return false;
			if (b[22] != 156) return false;
			if (b[23] != 77) return false;
			if (b[24] != 244) return false;
			if (b[25] != 8) return false;
			if (b[26] != 157) return false;
			if (b[27] != 246) return false;
			if (b[28] != 129) return false;
			if (b[29] != 248) return false;
			if (b[30] != 167) return false;
			if (b[31] != 112) return false;
			// File is Version 02 - "verifyed"
			return true;
		}
		/// <summary>
		/// Same byte-by-byte comparison, with its own fixed digest.
		/// </summary>
		protected bool TestClaireFileV03(byte[] b)
		{
			if (b[0] != 70) return false;
			if (b[1] != 46) return false;
			if (b[2] != 177) return false;
			if (b[3] != 62) return false;
			if (b[4] != 79) return false;
			if (b[5] != 165) return false;
			if (b[6] != 12) return false;
			if (b[7] != 61) return false;
			if (b[8] != 18) return false;
			if (b[9] != 67) return false;
			if (b[10] != 223) return false;
			if (b[11] != 56) return false;
			if (b[12] != 250) return false;
			if (b[13] != 168) return false;
			if (b[14] != 79) return false;
			if (b[15] != 163) return false;
			if (b[16] != 87) return false;
			if (b[17] != 51) return false;
			if (b[18] != 50) return false;
			if (b[19] != 125) return false;
			if (b[20] != 80) return false;
			if (b[21] != 241) return false;
			if (b[22] != 212) return false;
			if (b[23] != 38) return false;
			if (b[24] != 245) return false;
			if (b[25] != 14) return false;
			if (b[26] != 38) return false;
			if (b[27] != 93) return false;
			if (b[28] != 125) return false;
			if (b[29] != 3) return false;
			if (b[30] != 27) return false;
			if (b[31] != 57) return false;
			// File is Version 03 - "verifyed"
			return true;
		}
		/// <summary>
		/// Same byte-by-byte comparison, with its own fixed digest.
		/// </summary>
		protected bool TestClaireFileV04(byte[] b)
		{
			if (b[0] != 177) return false;
			if (b[1] != 49) return false;
			if (b[2] != 38) return false;
			if (b[3] != 30) return false;
			if (b[4] != 14) return false;
			if (b[5] != 116) return false;
			if (b[6] != 213) return false;
			if (b[7] != 253) return false;
			if (b[8] != 36) return false;
			if (b[9] != 227) return false;
			if (b[10] != 228) return false;
			if (b[11] != 102) return false;
			if (b[12] != 64) return false;
			if (b[13] != 222) return false;
			if (b[14] != 21) return false;
			if (b[15] != 19) return false;
			if (b[16] != 114) return false;
			if (b[17] != 223) return false;
			if (b[18] != 20) return false;
			if (b[19] != 125) return false;
			if (b[20] != 27) return false;
			if (b[21] != 171) return false;
			if (b[22] != 31) return false;
			if (b[23] != 37) return false;
			if (b[24] != 46) return false;
			if (b[25] != 200) return false;
			if (b[26] != 21) return false;
			if (b[27] != 213) return false;
			if (b[28] != 84) return false;
			if (b[29] != 64) return false;
			if (b[30] != 26) return false;
			if (b[31] != 38) return false;
			// File is Version 04 - "verifyed"
			return true;
		}
		/// <summary>
		/// Same byte-by-byte comparison, with its own fixed digest.
		/// </summary>
		protected bool TestClaireFileV05(byte[] b)
		{
			if (b[0] != 246) return false;
			if (b[1] != 0) return false;
			if (b[2] != 201) return false;
			if (b[3] != 39) return false;
			if (b[4] != 67) return false;
			if (b[5] != 163) return false;
			if (b[6] != 180) return false;
			if (b[7] != 177) return false;
			if (b[8] != 195) return false;
			if (b[9] != 84) return false;
			if (b[10] != 171) return false;
			if (b[11] != 178) return false;
			if (b[12] != 237) return false;
			if (b[13] != 10) return false;
			if (b[14] != 106) return false;
			if (b[15] != 66) return false;
			if (b[16] != 64) return false;
			if (b[17] != 37) return false;
			if (b[18] != 39) return false;
			if (b[19] != 212) return false;
			if (b[20] != 128) return false;
			if (b[21] != 89) return false;
			if (b[22] != 10) return false;
			if (b[23] != 114) return false;
			if (b[24] != 14) return false;
			if (b[25] != 176) return false;
			if (b[26] != 120) return false;
			if (b[27] != 233) return false;
			if (b[28] != 67) return false;
			if (b[29] != 9) return false;
			if (b[30] != 123) return false;
			if (b[31] != 249) return false;
			// File is Version 05 - "verifyed"
			return true;
		}
		/// <summary>
		/// Same byte-by-byte comparison, with its own fixed digest.
		/// </summary>
		protected bool TestClaireFileV06(byte[] b)
		{
			if (b[0] != 203) return false;
			if (b[1] != 135) return false;
			if (b[2] != 116) return false;
			if (b[3] != 56) return false;
			if (b[4] != 72) return false;
			if (b[5] != 52) return false;
			if (b[6] != 143) return false;
			if (b[7] != 182) return false;
			if (b[8] != 94) return false;
			if (b[9] != 120) return false;
			if (b[10] != 142) return false;
			if (b[11] != 24) return false;
			if (b[12] != 106) return false;
			if (b[13] != 64) return false;
			if (b[14] != 178) return false;
			if (b[15] != 199) return false;
			if (b[16] != 232) return false;
			if (b[17] != 15) return false;
			if (b[18] != 111) return false;
			if (b[19] != 128) return false;
			if (b[20] != 13) return false;
			if (b[21] != 53) return false;
			if (b[22] != 19) return false;
			if (b[23] != 211) return false;
			if (b[24] != 8) return false;
			if (b[25] != 179) return false;
			if (b[26] != 222) return false;
			if (b[27] != 87) return false;
			if (b[28] != 8) return false;
			if (b[29] != 248) return false;
			if (b[30] != 10) return false;
			if (b[31] != 228) return false;
			// File is Version 06 - self-provided Claire.dll
			return true;
		}
		/// <summary>
		/// Same byte-by-byte comparison, with its own fixed digest.
		/// </summary>
		protected bool TestClaireFileV07(byte[] b)
		{
			if (b[0] != 38) return false;
			if (b[1] != 167) return false;
			if (b[2] != 173) return false;
			if (b[3] != 126) return false;
			if (b[4] != 177) return false;
			if (b[5] != 151) return false;
			if (b[6] != 16) return false;
			if (b[7] != 212) return false;
			if (b[8] != 125) return false;
			if (b[9] != 99) return false;
			if (b[10] != 177) return false;
			if (b[11] != 36) return false;
			if (b[12] != 128) return false;
			if (b[13] != 221) return false;
			if (b[14] != 253) return false;
			if (b[15] != 17) return false;
			if (b[16] != 249) return false;
			if (b[17] != 142) return false;
			if (b[18] != 204) return false;
			if (b[19] != 224) return false;
			if (b[20] != 144) return false;
			if (b[21] != 199) return false;
			if (b[22] != 10) return false;
			if (b[23] != 87) return false;
			if (b[24] != 63) return false;
			if (b[25] != 69) return false;
			if (b[26] != 63) return false;
			if (b[27] != 16) return false;
			if (b[28] != 129) return false;
			if (b[29] != 63) return false;
			if (b[30] != 166) return false;
			if (b[31] != 32) return false;
			// File is Version 07 - self-provided Claire.dll 2011-10-19
			return true;
		}

		/// <summary>
		/// Integrity-Check by comparing the SHA256 hash
		/// of claire.dll with the known versions
		/// </summary>
		protected bool FileIsOK()
        {
            // A cached success skips reading and hashing the file again.
            if (TestedFileIsOK)
                return true;
			try
            {
                SHA256 sha256 = SHA256.Create();
                // The file is read from the folder given by AppHelper.Path. If it is missing or
                // unreadable, the exception lands in the catch below and the check fails.
                Stream fs = System.IO.File.OpenRead(AppHelper.Path + "/Claire.dll");
                // ComputeHash reads the stream to its end and yields a 32-byte digest.
                byte[] hashValue = sha256.ComputeHash(fs);
                long i = 0;
                // for debugging
                // Building the HashOutput List
                foreach (byte b in hashValue)
                {
                    i++;
                }
                // Each later test runs only while OK is still false, so checking stops at the
                // first matching digest. The order of the tests does not change the result.
                bool OK = false;

                // Verify wit all implemented Records
                if (TestClaireFileV01(hashValue) == true)
                {
                    OK = true;
                }
                if (OK == false && TestClaireFileV02(hashValue) == true)
                {
                    OK = true;
                }
                if (OK == false && TestClaireFileV03(hashValue) == true)
                {
                    OK = true;
                }
                if (OK == false && TestClaireFileV04(hashValue) == true)
                {
                    OK = true;
                }
                if (OK == false && TestClaireFileV05(hashValue) == true)
                {
                    OK = true;
                }
                if (OK == false && TestClaireFileV06(hashValue) == true)
                {
                    OK = true;
                }
                if (OK == false && TestClaireFileV07(hashValue) == true)
                {
                    OK = true;
                }
                // Return verify status
                if (OK == false)
                    return false;
                // This is reached only after a match, so a failed check never sets the static
                // cache.
                TestedFileIsOK = true; ;
            }
            catch (System.Exception e)
            {
                
                // Any exception, from opening the file through hashing, counts as a failed check
                // and is not cached, so the next call tries again.
                return false;
            }
            // Return verify status
            return true;
        }

		/// <summary>
		/// a function to check if the TestApp is registered, if the claire.dll has changed the function don't work
		/// </summary>

		public bool IsRegistered(string product, long library, long customized, long scale, string version)
		{
			// The native Status call is made only after the file check passes; otherwise the
			// method returns false without asking the library.
			if (FileIsOK())
			{
				// Example: product "Pro", library 1, customized 0, scale 2 and version "3.1" give
				// "-product Pro -library 1 -customized 0 -scale 2 -version 3.1". A status of zero
				// or more counts as registered, and a negative status does not.
				if(Status("-product "+product+" -library "+library+" -customized "+customized+" -scale "+scale+" -version "+version)>=0) 
						return true;
			}
			return false;
		}

		public bool IsRegistered()
		{
			// Uses the stored fields, which are empty strings and zeros when the parameterless
			// constructor was used.
			return IsRegistered(mProduct, mLibrary, mCustomized, mScale, mVersion);
		}

		public string GetRegistrationCode()
		{
			// Parameterless form that builds the option string from the stored fields.
			return this.GetRegistrationCode (mProduct, mLibrary, mCustomized, mScale, mVersion);
		}

		public string GetRegistrationCode(string product, long library, long customized, long scale, string version)
		{
			// The native call writes into this preset string through the ref parameter, and the
			// string as it stands afterwards is returned. Unlike IsRegistered, this path runs no
			// file check first.
			string hash="x ff f  f  xxxxxxxxxxxxxxxxxxxx                                              ";
			int tmp = GetRegistrationCode("-product "+product+" -library "+library+" -customized "+customized+" -scale "+scale+" -version "+version, ref hash);
		
			return hash;
		}

		/// <summary>
		/// Builds the same option string from the stored fields and passes it with the user's code
		/// to the native Register; no file check runs first.
		/// </summary>
		public long Register(string pCode)
		{
			string s = "-product "+mProduct+" -library "+mLibrary+" -customized "+mCustomized+" -scale "+mScale+" -version "+mVersion;
			return Register(pCode, s);
		}

		/// <summary>
		/// Returns a fixed scene description for a 2D layer with three parts: a reddish headline
		/// text, a grey line asking the user to make contact, and a blue link text inside an Anchor
		/// whose url field holds the target address. Doubled quotes in the verbatim string become
		/// single quotes in the returned text.
		/// </summary>
		public static string DemoLayer
        {
            get
            {
                // The headline sits at translation -0.9 0.1 with scale 2, the contact line at -0.9
                // -0.65, and the link at 0.49 -0.65, to its right on the same row. A fully
                // transparent box, 0.35 by 0.1 and shifted 0.16 to the right, gives the Anchor a
                // larger box-shaped target behind the link text.
                return
@" Layer2D 
 { 
	size 1 1.5	
	translation	0 0 
	children [
		Transform { 
			translation	-0.9 0.1 0
			scale	2 2 0
			children [

				Shape {
					appearance  DEF app Appearance {
   					material DEF mat Material {
							transparency 0
							emissiveColor 0.9 0.6 0.6
						}
					}
					geometry Text {
						fontStyle FontStyle	{
							family ""VERDANA""
							justify	""BEGIN""
							size .08
						}
						string [""Unregistered Demoversion!""]
					}
				}
			]
		}

		Transform { 
			translation	-0.9 -0.65 0
			children [

				Shape {
					appearance  DEF app Appearance {
   					material DEF mat Material {
							transparency 0
							emissiveColor 0.6 0.6 0.6
						}
					}
					geometry Text {
						fontStyle FontStyle	{
							family ""VERDANA""
							justify	""BEGIN""
							size .06
						}
						string [""To access full version - please contact gardanor GmbH:""]
					}
				}
			]
		}

		Transform {
			translation	0.49 -0.65 0
			children [
				Anchor {
					children [
						Transform {
							translation	.16 0 0
							children [
								Shape {
									geometry Box {
										size .35 .1 0
									}
									appearance Appearance {
										material Material {
											transparency 1
										}
									}
								}
							]
						}
						Shape {
							appearance  Appearance {
    							material Material {
									transparency 0
									emissiveColor 0 0 1
								}
							}
							geometry Text {
								fontStyle FontStyle	{
									family ""VERDANA""
									justify	""BEGIN""
									size .06
								}
								string [""<www.gardanor.example>""]
							}
						}
					]
					url	[""http://www.gardanor.example""]
				}
			]
		}
	]
} ";
            }
        }
    }
}
