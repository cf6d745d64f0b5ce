using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using ServiceContracts;

namespace FENDETOSystem
{
	/// <summary>
	/// The folders the system keeps its files in, under the data folder: the folder of the
	/// attached database file, else a Slabsmith folder in the common application data.
	/// </summary>
	public class FileHelper
	{
		private string dataDirectory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Slabsmith");

		public void SetDatabaseFile(string databaseFile)
		{
			dataDirectory = Path.GetDirectoryName(Path.GetFullPath(databaseFile));
		}

		public string GetDataDirectory() { return dataDirectory; }
		public string GetJobsDirectory() { return Folder("Jobs"); }
		public string GetFormsDirectory() { return Folder("Forms"); }
		public string GetJobSheetsDirectory() { return Folder("JobSheets"); }
		public string GetCalibrationDirectory() { return Folder("Calibration"); }
		public string GetLabelsDirectory() { return Folder("Labels"); }
		public string GetLocationMarksDirectory() { return Folder("LocationMarks"); }
		public string GetGCodeDirectory() { return Folder("GCode"); }

		/// <summary>The job's own folder under Jobs; not created here.</summary>
		public string GetJobDirectory(Job job) { return Path.Combine(GetJobsDirectory(), job.JobID.ToString()); }

		/// <summary>The item's folder inside its job's folder; not created here.</summary>
		public string GetJobItemDirectory(JobItem jobItem) { return Path.Combine(GetJobsDirectory(), jobItem.JobUID.ToString(), jobItem.JobItemID.ToString()); }

		private string Folder(string name)
		{
			return Directory.CreateDirectory(Path.Combine(dataDirectory, name)).FullName;
		}
	}

	/// <summary>The owner window of the system's message boxes.</summary>
	public class MessageForm : Form
	{
	}
}

namespace SlabLib
{
	public static class ErrorHelper
	{
		/// <summary>Set by programs without a user (the task host): no dialog is shown, the text is traced.</summary>
		public static bool DisableUIInteraction { get; set; }
	}
}

namespace ServiceContracts
{
	/// <summary>A message box with optional details, owned by a MessageForm.</summary>
	public class MessageFormResponder
	{
		private readonly string text, caption, details;
		private readonly MessageBoxButtons buttons;

		public MessageFormResponder(string text, string caption, MessageBoxButtons buttons, string details = null)
		{
			this.text = text;
			this.caption = caption;
			this.buttons = buttons;
			this.details = details;
		}

		/// <summary>Shows the box; with SlabLib.ErrorHelper.DisableUIInteraction set it only traces the text and answers None.</summary>
		public DialogResult Show()
		{
			string message = string.IsNullOrEmpty(details) ? text : text + Environment.NewLine + Environment.NewLine + details;
			if (SlabLib.ErrorHelper.DisableUIInteraction)
			{
				Trace.WriteLine(caption + ": " + message);
				return DialogResult.None;
			}
			return MessageBox.Show(new FENDETOSystem.MessageForm(), message, caption, buttons);
		}

		public static void ShowError(string text)
		{
			new MessageFormResponder(text, "Error", MessageBoxButtons.OK).Show();
		}
	}

	/// <summary>A row of a query that returns one value, read as Item (or as the column Value).</summary>
	public class IProperty
	{
		public object Item { get; set; }
		public object Value { get { return Item; } set { Item = value; } }
	}

	/// <summary>Settings of background printing, stored as XML in a database property.</summary>
	public class BackgroundPrinterSettings
	{
	}

	public static class SlabsmithDBUpgrade
	{
		/// <summary>The database version this code expects.</summary>
		public static int LatestVersion = 5;

		/// <summary>The order upgrade steps are taken in.</summary>
		public class UpgradeHierarchy
		{
		}
	}
}

namespace Slabtribute.FENDETOObjects
{
	public static class FENDETODatabase
	{
		/// <summary>The extended property of a dbo table, or null when it has none.</summary>
		public static object CompatibleGetExtendedProperty(string connectionString, string property, string table)
		{
			using (SqlConnection connection = new SqlConnection(connectionString))
			using (SqlCommand command = new SqlCommand("SELECT value FROM fn_listextendedproperty(@property, 'SCHEMA', 'dbo', 'TABLE', @table, NULL, NULL)", connection))
			{
				command.Parameters.Add("@property", SqlDbType.NVarChar, 128).Value = property;
				command.Parameters.Add("@table", SqlDbType.NVarChar, 128).Value = table;
				connection.Open();
				object value = command.ExecuteScalar();
				return value == DBNull.Value ? null : value;
			}
		}
	}

	public class NWSettingsModel
	{
		public static NWSettingsModel Instance { get; } = new NWSettingsModel();

		/// <summary>Whether SQL conflict texts are sent on as status messages.</summary>
		public bool SQLLogging { get; set; }
	}
}

namespace Slabtribute.Satchel
{
	public static class Satchel
	{
		/// <summary>Sends a status text to the trace listeners.</summary>
		public static void SendStatus(string status)
		{
			Trace.WriteLine(status);
		}
	}
}

namespace Satchel
{
	/// <summary>Objects to and from Base64 text, keeping their types (binary serialization).</summary>
	public static class CoreUtils
	{
		public static string ToBase64String(object value)
		{
			if (value == null) return null;
			using (MemoryStream stream = new MemoryStream())
			{
				new BinaryFormatter().Serialize(stream, value);
				return Convert.ToBase64String(stream.ToArray());
			}
		}

		public static object FromBase64String(string text)
		{
			using (MemoryStream stream = new MemoryStream(Convert.FromBase64String(text)))
				return new BinaryFormatter().Deserialize(stream);
		}
	}
}
