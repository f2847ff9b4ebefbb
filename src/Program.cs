using AutoUpdaterDotNET;
using ExcelLibrary.SpreadSheet;
using Ionic.Zip;
using MySql.Data.MySqlClient;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using OfficeOpenXml;
using PdfSharp;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using QRCoder;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq.Expressions;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Mail;
using System.Net.NetworkInformation;
using System.Runtime.Serialization.Json;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Windows.Forms;
namespace Szamlazo {
	static class Program {
		public static Mutex mutex;
		#region Main
		/// <summary>
		/// Windows Forms needs a single-threaded apartment on the UI thread.
		/// </summary>
		[STAThread]
		static void Main() {
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			foreach( DriveInfo drive in DriveInfo.GetDrives() )
				if( drive.Name == Path.GetPathRoot( Application.StartupPath ) ) {
					if( drive.DriveType == DriveType.CDRom ) {
						MessageBox.Show( "Ez a program optikai meghajtóról nem futtatható.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Error );
						return;
					}
					if( drive.DriveType == DriveType.Network ) {
						MessageBox.Show( "Ez a program hálózati meghajtóról nem futtatható.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Error );
						return;
					}
				}
			bool createdNew = false;
			// Creates the named mutex already owned; createdNew is false when another process
			// holds that name, which means a copy is already running.
			mutex = new Mutex( true, "CreativeSzamla", out createdNew );
			if( !createdNew ) {
				MessageBox.Show( "A program már fut.", "Creative Számla", MessageBoxButtons.OK, MessageBoxIcon.Information );
				return;
			}
			Application.Run( new mainForm() );
			// Keeps the mutex reachable until the form closes, so it cannot be collected early and
			// release the single-instance lock while the program still runs.
			GC.KeepAlive( mutex );
		}
		#endregion
	}
}
