/*
 * Adds file-oriented exports to Exporter that write the whole scene without touch wrappers.
 * WriteVrml checks the target directory with the user, opens the file (optionally
 * gzip-compressed), writes the VRML header and runs the traversal with inlines kept and
 * non-temporary filtering on. WriteResolvedInlines does the same but expands each Inline into its
 * content.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Gardanor.X3d;
using System.IO.Compression;

namespace Gardanor.X3d {
	public class SceneExporter:Exporter {
		public SceneExporter(SceneGraph scene):base(scene) {
			// Touch wrappers are for other uses; scene files are written without them.
			this.WithTouch=false;
		}

		public void WriteVrml(string filename, bool compressed) {
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-us");
            System.GC.Collect();

            string dirname = System.IO.Path.GetDirectoryName(filename);
            // GetDirectoryName gives "" for a bare file name, which means the current directory
            // and needs no check.
            if (dirname != "" && !System.IO.Directory.Exists(dirname))
            {
                if (MessageBox.Show(Dict.Get("Das angebene Verzeichnis existiert nicht. Soll es erstellt werden?"),
                                    Dict.Get( "Warnung"), MessageBoxButtons.YesNo,
                                    MessageBoxIcon.Asterisk) == DialogResult.Yes)
                {
                    System.IO.Directory.CreateDirectory(dirname);
                }
                else
                {
                    MessageBox.Show(Dict.Get("Die Datei konnte nicht gespeichert werden. ")+filename,
                        Dict.Get( "Warnung"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

            };

            FileStream fs = null;
            try
            {
                fs = new FileStream(filename, FileMode.Create, FileAccess.Write);
            }
            catch (System.Exception exe)
            {
                MessageBox.Show(Dict.Get("Die Datei konnte nicht gespeichert werden. ") + exe.Message,
                       Dict.Get("Warnung"),
                       MessageBoxButtons.OK,
                       MessageBoxIcon.Error);
                return;
            }
            // With compression, text goes through a GZipStream into the file, so the output is a
            // gzip-compressed VRML file.
            if (compressed)
            {
                GZipStream compStream = new GZipStream(fs, CompressionMode.Compress);           

                sw = new StreamWriter(compStream);
            }
            else
            {
                sw = new StreamWriter(fs);
            }
            
            sw.Write("#VRML V2.0 utf8\r\n"); 
            if (filename == "tvrcTemp.wrl" && !scene.ExternProtos.ContainsKey("Layer2D"))
            {//nur fr spter hinzugelegte externe prototypen
                sw.WriteLine(BlaxxiNodes.GetNodeDef("Layer2D"));

            };

			// Inlines stay references, nodes keep only their own DEF names, and the used-only
			// prototype filters apply.
			this.ResolveInlines=false;
			this.DefsForAllNodes=false;
			this.TemporaryFile = false;

			this.Start();
		  	
			// Closing sw disposes the GZipStream as well, which writes the remaining compressed
			// data before the file is closed.
			sw.Flush();
			sw.Close();
            fs.Close();
            fs.Dispose();
		}

		public void WriteResolvedInlines(string filename) {
             System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-us");
			FileStream fs = new FileStream(filename,FileMode.Create,FileAccess.Write);
			
			sw = new StreamWriter(fs);
			sw.Write("#VRML V2.0 utf8\r\n");
			
			// Each Inline is replaced by a Group with its loaded content, so the file holds the
			// referenced geometry itself.
			this.ResolveInlines=true;
			this.DefsForAllNodes=false;
			this.TemporaryFile = false;

			this.Start();

			sw.Flush();
			sw.Close();
		}

	}
}
