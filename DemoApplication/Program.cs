/*
 * Starts the demo's Windows Forms UI after writing a short startup log and routing Debug output to
 * that same file. Any exception while logging is swallowed, so a logging failure does not keep
 * Application.Run from showing MainForm.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Reflection;

namespace DemoApplication
{
    static class Program
    {
       public const string prgName = "IMS-Virtual Setup DemoApplication";
       [STAThread]
       static void Main()
       {           
           Application.EnableVisualStyles();
           Application.SetCompatibleTextRenderingDefault(false);

           try
           {
             // Opened with append false, so each start replaces the previous log instead of
             // growing it. Gardanor.AppHelper.Path is joined with "/" and no separator check.
             StreamWriter LogOut = new StreamWriter(Gardanor.AppHelper.Path + "/tvrcDebug.log", false, System.Text.Encoding.GetEncoding("iso-8859-1"));
             LogOut.WriteLine("Date (start): " + DateTime.Now.ToString() );
             LogOut.WriteLine("Assembly: " + Assembly.GetExecutingAssembly().ToString());
             LogOut.WriteLine("Location: " + Assembly.GetExecutingAssembly().Location);

             LogOut.Flush();
             // Closed before the trace listener is attached to the same path.
             LogOut.Close();
               
             // Debug calls reach this listener only in builds that define DEBUG.
             System.Diagnostics.Debug.Listeners.Add(new System.Diagnostics.TextWriterTraceListener(Gardanor.AppHelper.Path + "/tvrcDebug.log", "debuginfile"));
           }
           catch (System.Exception )
           {
           }
           
           Application.Run(new MainForm());
       }

       public static string getVersionFromAssembly()
       {
           Assembly asm=System.Reflection.Assembly.GetExecutingAssembly();
           if(asm!=null)
           {
              System.Diagnostics.FileVersionInfo ver=System.Diagnostics.FileVersionInfo.GetVersionInfo(asm.Location);
              return System.Convert.ToString(ver.ProductMajorPart)+"."+ver.ProductMinorPart+"."+ver.ProductBuildPart;
           }

           // Used only when no executing assembly is found.
           return Application.ProductVersion;
       } 
    }
}
